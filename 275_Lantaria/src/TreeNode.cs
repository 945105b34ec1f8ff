/// <summary>
/// Binary tree node that marks a leaf and carries a symbol.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    
    internal ushort Symbol;
    
    internal TreeNode Left;
    
    internal TreeNode Right;
}
