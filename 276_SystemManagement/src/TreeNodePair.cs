/// <summary>
/// Holds two TreeNode references, First and Second, with no behaviour of its own.
/// </summary>
internal sealed class TreeNodePair
{
    internal TreeNode First;

    internal TreeNode Second;

    public TreeNodePair()
    {
    }
}
