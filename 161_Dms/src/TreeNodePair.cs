/// <summary>
/// Groups two tree nodes; the code imposes no relation between First and Second.
/// </summary>
internal sealed class TreeNodePair
{
    internal TreeNode First;

    internal TreeNode Second;
}
