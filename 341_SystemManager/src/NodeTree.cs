/// <summary>
/// Holds a TreeNode tree's Root together with a second node reference, Current.
/// </summary>
internal sealed class NodeTree
{
    internal TreeNode Root, Current;
}
