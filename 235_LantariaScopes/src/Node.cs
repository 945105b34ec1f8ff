/// <summary>
/// Binary tree node with a leaf flag, a ushort value and two child links.
/// </summary>
sealed class Node
{
    internal bool IsLeaf;
    internal ushort Value;

    internal Node Left;
    internal Node Right;
}
