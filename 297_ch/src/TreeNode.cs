internal sealed class TreeNode
{
    /// <summary>
    /// Leaf flag decides whether Value or the children matter.
    /// </summary>
    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;

    public TreeNode()
    {
    }
}
