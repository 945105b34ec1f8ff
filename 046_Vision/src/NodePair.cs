/// <summary>
/// Groups two BinaryNode references into one object with no behaviour of its own.
/// </summary>
internal sealed class NodePair
{
    internal BinaryNode First;
    internal BinaryNode Second;
}
