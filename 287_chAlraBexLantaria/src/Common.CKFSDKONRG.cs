/// <summary>
/// Two TreeNode references grouped so they travel as one object.
/// </summary>
internal sealed class TreeNodePair {
    internal TreeNode First;

    internal TreeNode Second;
}
