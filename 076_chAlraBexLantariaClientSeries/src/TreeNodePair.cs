/// <summary>
/// Holds two tree node references together, named First and Second.
/// </summary>
internal sealed class TreeNodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
