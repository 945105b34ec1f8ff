/// <summary>
/// 二叉树
/// </summary>
internal sealed class Tree
{
    /// <summary>
    /// Both Root and Current are null until assigned.
    /// </summary>
    internal TreeNode Root;
    internal TreeNode Current;

    public Tree()
    {
    }
}
