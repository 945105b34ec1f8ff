/// <summary>
/// A binary tree node with two child links, a leaf flag and a 16-bit value.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;
}
