/// <summary>
/// Holds two TreeNode references, First and Second, with no behaviour.
/// </summary>
internal sealed class TreeNodePair
{
    public TreeNodePair()
    {
    }

    internal TreeNode First;

    internal TreeNode Second;
}
