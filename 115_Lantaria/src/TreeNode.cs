/// <summary>
/// 二叉树节点
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;

    /// <summary>
    /// Sets nothing, so a new node starts with IsLeaf false, Value 0 and both children null.
    /// </summary>
    public TreeNode()
    {
    }
}
