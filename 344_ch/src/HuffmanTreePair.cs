/// <summary>
/// Groups two binary tree roots, both null until a caller assigns them.
/// </summary>
internal sealed class HuffmanTreePair
{
    public HuffmanTreePair()
    { }

    internal HuffmanNode FirstTree;
    internal HuffmanNode SecondTree;
}
