/// <summary>
/// Groups two public mutable integers in a struct, so assignment copies both values.
/// </summary>
internal struct Int32Pair
{
    public int First;

    public int Second;
}
