/// <summary>
/// Groups two TreeNode references, both null until assigned.
/// </summary>
sealed class NodePair
{
    internal TreeNode First;
    internal TreeNode Second;
    
    public NodePair()
    {
    }
}
