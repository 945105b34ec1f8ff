/// <summary>
/// Holds two tree node references, First and Second, and has no behavior of its own.
/// </summary>
internal sealed class TreePair
{
    internal TreeNode First;
    internal TreeNode Second;

    public TreePair()
    {
    }
}
