/// <summary>
/// Holds a 16-bit value, a Marked flag, and Left and Right references to other nodes.
/// </summary>
internal sealed class Node
{
    internal bool Marked;
    internal ushort Value;
    internal Node Left;
    internal Node Right;
    public Node()
    {
    }
}
