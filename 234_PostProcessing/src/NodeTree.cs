/// <summary>
/// Plain field holders for binary tree nodes and two root references, with no behaviour of their
/// own.
/// </summary>
internal sealed class Node
{
    internal bool IsBranch;
    internal ushort Value;
    internal Node Left;
    internal Node Right;
}
internal sealed class NodeTree
{
    internal Node Head;
    internal Node MergedHead;
}
