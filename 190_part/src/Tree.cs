/// <summary>
/// If IsLeaf is false, Symbol is ignored; decoding follows Left or Right.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Symbol;

    internal TreeNode Left;

    internal TreeNode Right;
}
internal sealed class TreeNodePair
{
    internal TreeNode First;

    internal TreeNode Second;
}
