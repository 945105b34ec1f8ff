/// <summary>
/// Pairs a tree's Root node with a separately settable Current node.
/// </summary>
internal sealed class CodeTree
{
    internal CodeTreeNode Root;

    internal CodeTreeNode Current;
}
