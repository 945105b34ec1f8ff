/// <summary>
/// Holds two tree nodes together as one value.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode First;
    
    internal TreeNode Second;
}
