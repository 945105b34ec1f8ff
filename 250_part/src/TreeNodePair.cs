/// <summary>
/// Both fields may be null; nothing here requires them to be set.
/// </summary>
internal sealed class TreeNodePair
{
    internal TreeNode First;

    internal TreeNode Second;
}
