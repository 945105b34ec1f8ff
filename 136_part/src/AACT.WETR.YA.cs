/// <summary>
/// Binary tree node: leaves carry a 16-bit Symbol; other nodes link Left and Right children.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;
}
