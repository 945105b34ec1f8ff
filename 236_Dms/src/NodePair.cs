/// <summary>
/// Holds two binary tree node references together as one object.
/// </summary>
internal sealed class NodePair
{
    internal BinaryNode First;
    internal BinaryNode Second;
}
