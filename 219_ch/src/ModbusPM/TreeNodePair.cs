/*
 * Groups two TreeNode references, First and Second, into one object.
 */
using ModbusPM;

namespace ModbusPM
{
    sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
