/// <summary>
/// Holds two nodes together; either field may be null.
/// </summary>
internal sealed class TreeNodePair {

    internal TreeNode First;

    internal TreeNode Second;
}
