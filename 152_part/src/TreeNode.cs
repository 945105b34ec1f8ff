internal sealed class TreeNode
{
    /// <summary>
    /// When IsLeaf is true, Value is meaningful; otherwise Left and Right hold the branches.
    /// </summary>
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class TreePair
{
    internal TreeNode FirstRoot;
    internal TreeNode SecondRoot;
}
