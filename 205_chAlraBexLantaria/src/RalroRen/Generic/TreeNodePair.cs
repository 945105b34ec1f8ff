/*
 * Holds two TreeNode references, First and Second, together as one object.
 */
namespace RalroRen.Generic
{
    sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
