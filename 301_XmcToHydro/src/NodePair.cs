/// <summary>
/// Pairs two TreeNode references, First and Second, with no behavior of its own.
/// </summary>
internal sealed class NodePair
{
    // Fields
    internal TreeNode First;
    internal TreeNode Second;
}
