/// <summary>
/// Holds two integers side by side as public mutable fields.
/// </summary>
internal struct IntPair {
	public int First, Second;
}
