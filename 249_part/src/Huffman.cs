/// <summary>
/// Binary tree nodes carrying a symbol and leaf flag, plus a root/last node pair.
/// </summary>
sealed class HNode {
    public ushort Symbol;
    public HNode Left;
    public HNode Right;
    public bool IsLeaf;
}
sealed class Heap {
    public HNode Root;
    public HNode Last;
}
