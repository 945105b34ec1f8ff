/*
 * Holds a binary node with a leaf flag, a 16-bit weight and two child links.
 */
namespace Lantaria.Melnotec
{
    sealed class Node
    {
        internal bool IsLeaf;
        internal ushort Weight;
        internal Node Left;
        internal Node Right;
    }
}
