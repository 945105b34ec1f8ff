/// <summary>
/// Holds two integers as public mutable fields, copied by value as a struct.
/// </summary>
internal struct IntPair
{
	public int Value1;
	public int Value2;
}
