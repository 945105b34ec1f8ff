/*
 * Binary tree node holding a leaf flag, a ushort value and two child links.
 */
namespace QuadTrees
{
    internal sealed class Binary_Tree
    {
        internal bool IsLeaf;
        internal ushort value;
        internal Binary_Tree ssol;
        internal Binary_Tree sag;
    }
}
