/// <summary>
/// Holds two Node references, Head and Tail, together as one value.
/// </summary>
sealed class NodePair
{
    internal Node Head;
    internal Node Tail;
}
