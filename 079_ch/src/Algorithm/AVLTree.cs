/*
 * Holds references to a tree's root node and one current node.
 */
namespace Algorithm
{
    internal sealed class AVLTree
    {
        internal AVLNode root;    //根节点
        internal AVLNode currentNode;
    }
}
