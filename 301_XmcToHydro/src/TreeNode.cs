/// <summary>
/// Binary tree node with left and right children, a leaf flag and a 16-bit value.
/// </summary>
internal sealed class TreeNode
{
    // Fields
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
