/*
 * Node holding a populated flag, a 16-bit pattern, and two child node links.
 */
namespace Tinfour
{
    internal sealed class QuadTree
    {
        internal bool IsPopulated;
        internal ushort Pattern;
        internal QuadTree North;
        internal QuadTree South;
    }
}
