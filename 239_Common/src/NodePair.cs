/// <summary>
/// Holds two tree nodes together so a walk can carry both as one item.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
