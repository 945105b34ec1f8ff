/// <summary>
/// First and Second stay null until assigned.
/// </summary>
internal sealed class TreePair {
    internal TreeNode First;
    internal TreeNode Second;
}
