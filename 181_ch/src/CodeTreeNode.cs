/// <summary>
/// Binary tree node with a leaf flag, a 16-bit value, and left and right child links.
/// </summary>
internal sealed class CodeTreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal CodeTreeNode Left;
    internal CodeTreeNode Right;
}
