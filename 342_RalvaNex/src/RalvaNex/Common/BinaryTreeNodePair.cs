namespace RalvaNex.Common
{
    /// <summary>
    /// Holds two nodes together; either field may be null.
    /// </summary>
    internal sealed class BinaryTreeNodePair
    {
        internal BinaryTreeNode First;

        internal BinaryTreeNode Second;
    }

}
