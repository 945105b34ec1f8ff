/// <summary>
/// 二叉树节点
/// </summary>
internal sealed class TreeNode
{
    /// <summary>
    /// Plain flag set by callers; nothing here derives it from Left or Right.
    /// </summary>
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;

    public TreeNode()
    {
    }
}
