/// <summary>
/// Binary tree node with a ushort Value, an IsLeaf flag, and Left and Right children.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
