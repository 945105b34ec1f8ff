/// <summary>
/// Carries two tree nodes together as a single object.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
