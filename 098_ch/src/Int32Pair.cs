/// <summary>
/// Groups two integers, First and Second, as public mutable fields of one value type.
/// </summary>
internal struct Int32Pair
{
	public int First;
	public int Second;
}
