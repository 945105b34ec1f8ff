/// <summary>
/// Binary tree node with a leaf flag, 16-bit value and two child links.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
