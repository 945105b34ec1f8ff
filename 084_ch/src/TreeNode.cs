/// <summary>
/// A binary tree node; Left and Right stay null until children are assigned.
/// </summary>
internal sealed class TreeNode
{
    /// <summary>
    /// 已经附加
    /// </summary>
    internal bool IsAttached;
    
    /// <summary>
    /// 矩阵字节值
    /// </summary>
    internal ushort Value;

    /// <summary>
    /// 左子树
    /// </summary>
    internal TreeNode Left;

    /// <summary>
    /// 右子树
    /// </summary>
    internal TreeNode Right;
    
    public TreeNode() { }
}
