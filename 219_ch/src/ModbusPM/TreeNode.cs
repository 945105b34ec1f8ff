/*
 * Binary tree node holding a leaf flag, a 16-bit value and two child links.
 */
using ModbusPM;
using System;

namespace ModbusPM
{
    sealed class TreeNode
    {
        internal Boolean IsLeaf;
        internal UInt16 Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }
}
