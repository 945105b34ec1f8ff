/// <summary>
/// Groups two CompressionNode references into one object, as First and Second.
/// </summary>
internal sealed class CompressionNodePair {
    internal CompressionNode First;
    internal CompressionNode Second;
}
