/// <summary>
/// Holds two tree node references as a pair, with no behaviour.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode First;
    internal TreeNode Second;

    public NodePair()
    {
    }
}
