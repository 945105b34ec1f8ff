/*
 * A field-only binary tree node with a leaf flag, a ushort value and two child links, plus a
 * holder pairing two nodes.
 */
namespace IxneTec
{
    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;

        public TreeNode()
        {
        }
    }

    internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;

        public TreeNodePair()
        {
        }
    }
}
