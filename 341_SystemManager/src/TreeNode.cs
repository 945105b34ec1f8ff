/// <summary>
/// Binary tree node with Left and Right children, a leaf flag and a 16-bit value.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
