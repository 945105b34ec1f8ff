/// <summary>
/// Bundles two TreeNode references into a single object.
/// </summary>
internal sealed class TreeNodePair {
    internal TreeNode First;
    internal TreeNode Second;
}
