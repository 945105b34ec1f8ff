/// <summary>
/// Holds two tree node references, First and Second, together as one object.
/// </summary>
internal sealed class TreePair
{
    internal TreeNode First;

    internal TreeNode Second;
}
