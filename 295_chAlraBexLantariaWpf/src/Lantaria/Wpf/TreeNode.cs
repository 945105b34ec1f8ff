/*
 * Binary tree node with a leaf flag, a ushort value and two children.
 */
namespace Lantaria.Wpf
{
    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }
}
