/// <summary>
/// Holds a tree's root and a current-node cursor, both null until assigned.
/// </summary>
internal sealed class Tree
{
    internal TreeNode Root;
    internal TreeNode Current;

    public Tree()
    {
    }
}
