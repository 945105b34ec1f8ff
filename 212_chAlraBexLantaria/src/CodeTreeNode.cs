/// <summary>
/// Binary tree node with Left and Right children, a ushort Value and an IsLeaf flag.
/// </summary>
internal sealed class CodeTreeNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal CodeTreeNode Left;

    internal CodeTreeNode Right;
}
