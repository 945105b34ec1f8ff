/// <summary>
/// Holds a binary tree of TreeNode objects: its Root and a separate Current node.
/// </summary>
internal sealed class Tree
{
    internal TreeNode Root;
    
    internal TreeNode Current;
}
