/*
 * Pairs two QuadTree node references, one held as root and one as leaf.
 */
namespace Tinfour
{
    internal sealed class QuadTreeLimit
    {
        internal QuadTree Root;
        internal QuadTree Leaf;
    }

}
