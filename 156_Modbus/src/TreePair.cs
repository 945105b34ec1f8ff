/// <summary>
/// Holds two independent decoding trees.
/// </summary>
internal sealed class TreePair {
    internal TreeNode FirstRoot;
    internal TreeNode SecondRoot;
}
