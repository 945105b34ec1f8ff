    internal sealed class TreeNode
    {
        /// <summary>
        /// When set, Symbol holds the decoded value and the children are unused.
        /// </summary>
        internal bool IsLeaf;
        internal ushort Symbol;
        internal TreeNode Left, Right;
    }
