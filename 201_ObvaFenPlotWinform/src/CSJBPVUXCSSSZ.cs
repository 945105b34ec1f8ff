/*
 * Plain binary tree data: each node holds a leaf flag, a ushort value and two children.
 */
namespace ObvaFen.Plot.Winform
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

    internal sealed class Tree
    {
        internal TreeNode Root;
        /// <summary>
        /// Starts null like Root; nothing shown here moves it.
        /// </summary>
        internal TreeNode Current;

        public Tree()
        {
        }
    }
}
