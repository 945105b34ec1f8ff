/// <summary>
/// Plain mutable pair of two integers held in public fields.
/// </summary>
internal struct IntPair
{
	public int First;

	public int Second;
}
