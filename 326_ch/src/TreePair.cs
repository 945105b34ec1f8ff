/// <summary>
/// Holds two TreeNode roots, FirstTree and SecondTree, together as one object.
/// </summary>
internal sealed class TreePair {
    internal TreeNode FirstTree;
    internal TreeNode SecondTree;
    
    public TreePair() {}
}
