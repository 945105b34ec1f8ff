/// <summary>
/// Holds two tree nodes together in one object.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
