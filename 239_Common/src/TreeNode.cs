/// <summary>
/// When IsLeaf is set, Value carries the payload; otherwise Left and Right hold the two branches.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}
