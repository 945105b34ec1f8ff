/// <summary>
/// Holds one node of a binary tree: a leaf flag, a 16-bit value and links to two children.
/// </summary>
internal sealed class BinaryNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal BinaryNode Left;

    internal BinaryNode Right;
}
