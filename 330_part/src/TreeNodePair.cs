    internal sealed class TreeNodePair
    {
        /// <summary>
        /// Holds two nodes together so both can travel as one value.
        /// </summary>
        internal TreeNode First, Second;
    }
