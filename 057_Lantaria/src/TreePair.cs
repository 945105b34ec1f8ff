/// <summary>
/// Groups two tree node references, First and Second, as one value.
/// </summary>
internal sealed class TreePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
