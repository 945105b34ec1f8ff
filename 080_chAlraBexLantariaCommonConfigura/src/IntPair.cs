/// <summary>
/// Value type holding two public, mutable integers, First and Second.
/// </summary>
internal struct IntPair
{
	public int First;
	public int Second;
}
