/// <summary>
/// Holds two tree node references as plain fields, with no logic.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}
