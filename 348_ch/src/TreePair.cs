/// <summary>
/// Groups two tree node references as one pair.
/// </summary>
internal sealed class TreePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
