/// <summary>
/// Holds two tree node references together as one object.
/// </summary>
internal sealed class TreeNodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
