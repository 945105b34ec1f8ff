/// <summary>
/// 二叉树
/// </summary>
internal sealed class Tree
{
    internal TreeNode Root;
    /// <summary>
    /// Current is never set here; it starts null like Root.
    /// </summary>
    internal TreeNode Current;

    public Tree()
    {
    }
}
