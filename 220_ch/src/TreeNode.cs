/// <summary>
/// Binary tree node with a leaf flag, a ushort value and two children; TreePair groups two nodes.
/// </summary>
internal sealed class TreeNode
{
    internal bool   IsLeaf;
    internal ushort Value;

    internal TreeNode Left;
    internal TreeNode Right;
}

internal sealed class TreePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
