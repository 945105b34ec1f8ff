/// <summary>
/// Tree node that carries a leaf flag, a 16-bit value, and left and right child links.
/// </summary>
internal sealed class BinaryNode
{
    internal bool  IsLeaf;
    internal ushort Value;
    internal BinaryNode Left;
    internal BinaryNode Right;
}
