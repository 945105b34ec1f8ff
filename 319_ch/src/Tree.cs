/// <summary>
/// Holds a tree's root node and a separate Current node reference.
/// </summary>
internal sealed class Tree
{
    internal TreeNode Root;

    internal TreeNode Current;

	public Tree()
	{
	}
}
