/*
 * Binary tree node holding child links, a ushort Value and a leaf flag.
 */
namespace CL
{
    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }

}
