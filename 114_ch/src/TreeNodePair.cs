/// <summary>
/// Holds two TreeNode references, First and Second, together.
/// </summary>
sealed class TreeNodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
