/// <summary>
/// Holds two tree node references side by side, with no logic of its own.
/// </summary>
internal sealed class NodePair
{
    internal BinaryNode First;
    internal BinaryNode Second;
}
