/*
 * A tree node holding a leaf flag, a ushort value and two child links.
 */
namespace RalroRen.Generic
{
    sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }
}
