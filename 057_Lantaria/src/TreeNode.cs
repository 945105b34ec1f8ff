/// <summary>
/// Binary tree node holding a leaf flag, a 16-bit Symbol and two child links.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
}
