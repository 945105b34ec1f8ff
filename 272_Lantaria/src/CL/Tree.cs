/*
 * Holds a binary tree's root plus a separate Current node reference.
 */
namespace CL
{
    internal sealed class Tree
    {
        internal TreeNode Root;
        internal TreeNode Current;
    }
}
