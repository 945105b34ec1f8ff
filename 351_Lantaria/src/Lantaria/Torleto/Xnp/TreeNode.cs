/*
 * Binary tree node with a leaf flag, ushort value and two children; TreePair groups two nodes.
 */
namespace Lantaria.Torleto.Xnp
{
    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left, Right;
        public TreeNode() { }
    }

    internal sealed class TreePair
    {
        internal TreeNode First, Second;
        public TreePair() { }
    }
}
