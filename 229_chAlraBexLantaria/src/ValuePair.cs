/// <summary>
/// Plain mutable pair of two integers held in public fields.
/// </summary>
internal struct ValuePair
{
	public int First;
	public int Second;
}
