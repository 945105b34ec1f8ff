/// <summary>
/// Holds two tree node references, First and Second, together.
/// </summary>
internal sealed class TreeNodePair
{
#pragma warning disable 1591
    internal TreeNode First;
    internal TreeNode Second;
#pragma warning restore 1591
}
