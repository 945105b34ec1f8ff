/// <summary>
/// Binary tree node holding a leaf flag, a 16-bit symbol and two child links.
/// </summary>
internal sealed class CompressionNode {
    internal bool IsLeaf;
    internal ushort Symbol;
    internal CompressionNode Left;
    internal CompressionNode Right;
}
