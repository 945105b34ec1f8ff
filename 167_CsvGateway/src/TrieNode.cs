/// <summary>
/// Which fields hold meaning depends on IsBranch; a node is either a leaf with a code point or a
/// branch with two subtries.
/// </summary>
internal sealed class TrieNode {

	/// <summary>
	/// The Branch value.
	/// </summary>
	internal bool IsBranch;

	/// <summary>
	/// The 16-bit CodePoint (Value) only if (!Branch).
	/// </summary>
	internal ushort CodePoint;

	/// <summary>
	/// The ByteMappings subtrie only if (Branch).
	/// </summary>
	internal TrieNode ByteMappings;

	/// <summary>
	/// The default subtrie only if (Branch).
	/// </summary>
	internal TrieNode DefaultSubtrie;
}
