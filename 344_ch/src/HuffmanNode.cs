/// <summary>
/// Binary tree node holding a leaf flag, a ushort symbol and two child links.
/// </summary>
internal sealed class HuffmanNode
{
    // Methods
    public HuffmanNode()
    { }

    // Fields
    internal bool IsLeaf;
    internal ushort Symbol;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
}
