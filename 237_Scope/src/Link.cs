/// <summary>
/// Pairs two nodes as Source and Target and has no behavior of its own.
/// </summary>
internal sealed class Link
{
    internal Node Source;
    internal Node Target;
    public Link()
    {
    }
}
