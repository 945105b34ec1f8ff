internal struct HuffmanCode
{
    internal int Code;

    internal int Length;
}
