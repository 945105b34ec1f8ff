/// <summary>
/// Binary tree nodes where IsLeaf marks a node carrying a 16-bit Symbol, with Left and Right child
/// links.
/// </summary>
internal sealed class HuffmanNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
}

/// <summary>
/// Groups two node references into one object.
/// </summary>
internal sealed class HuffmanTreePair
{
    internal HuffmanNode First;
    internal HuffmanNode Second;
}
