/// <summary>
/// A binary tree node with a leaf flag, a ushort value and left and right child links.
/// </summary>
internal sealed class TreeNode
{
#pragma warning disable 1591
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
#pragma warning restore 1591
}
