/// <summary>
/// Mutable value type holding two public integer fields; assignment copies both values.
/// </summary>
internal struct IntPair
{
	public int First;
	public int Second;
}
