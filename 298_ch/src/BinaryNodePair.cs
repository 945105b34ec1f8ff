/// <summary>
/// Groups two binary tree node references, First and Second, in one object.
/// </summary>
internal sealed class BinaryNodePair
{
    internal BinaryNode First;

    internal BinaryNode Second;
}
