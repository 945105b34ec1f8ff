/// <summary>
/// Holds a binary tree's root and a separate Current node reference.
/// </summary>
internal sealed class Tree {
    internal TreeNode Root;
    internal TreeNode Current;
    public Tree() {
    }
}
