/*
 * Binary tree node with a leaf flag, a ushort value and left and right child links, all set
 * directly by callers.
 */
using System;

namespace LantariaConfigurator
{
    sealed class TreeNode
    {
        internal Boolean IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }
}
