/*
 * Binary tree node with two child links, a ushort value and a leaf flag, all default-initialized.
 */
using RalvaNex.Common;

namespace RalvaNex.OpcServer.Core.Helpers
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
}
