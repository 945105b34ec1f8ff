/*
 * Pairs two Binary_Tree node references in one object.
 */
namespace QuadTrees
{
    internal sealed class Tree
    {
        internal Binary_Tree BinaryNode1;
        internal Binary_Tree BinaryNode2;
    }
}
