/// <summary>
/// Mutable value type with two public integer fields, copied whole on each assignment.
/// </summary>
internal struct IntPair {
	public int First;
	public int Second;
}
