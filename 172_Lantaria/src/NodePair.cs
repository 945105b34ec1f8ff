/// <summary>
/// Groups two tree node references into one object.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode FirstNode;
    internal TreeNode SecondNode;
}
