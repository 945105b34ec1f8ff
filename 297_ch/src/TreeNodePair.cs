internal sealed class TreeNodePair
{
    /// <summary>
    /// Holds two independent node references; either may be null.
    /// </summary>
    internal TreeNode First;

    internal TreeNode Second;

    public TreeNodePair()
    {
    }
}
