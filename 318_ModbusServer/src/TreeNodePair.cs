/// <summary>
/// Pairs a root node with a second, current node reference.
/// </summary>
sealed class TreeNodePair
{
    internal TreeNode Root;
    internal TreeNode Current;
}
