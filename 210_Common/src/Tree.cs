internal sealed class Tree {
    internal TreeNode Root;
    internal TreeNode Current;
    /// <summary>
    /// Root and Current stay null until assigned.
    /// </summary>
    public Tree() {
    }
}
