/*
 * A mutable value type pairing two integers; both fields default to zero.
 */
namespace ZalsaNex.Common
{
	internal struct IntPair
	{
		public int First;

		public int Second;
	}
}
