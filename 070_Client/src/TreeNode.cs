/// <summary>
/// A binary tree node: a leaf flag, an unsigned 16-bit value and two child links.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
