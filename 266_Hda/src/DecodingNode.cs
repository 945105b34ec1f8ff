/// <summary>
/// Binary tree node holding a leaf flag, a 16-bit symbol and two child links.
/// </summary>
internal sealed class DecodingNode {
    internal bool IsLeaf;
    internal ushort Symbol;
    internal DecodingNode Left;
    internal DecodingNode Right;
    public DecodingNode() {
    }
}
