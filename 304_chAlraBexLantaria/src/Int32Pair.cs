/// <summary>
/// A plain mutable pair of two int fields, First and Second.
/// </summary>
struct Int32Pair
{
    public int First;
    public int Second;
}
