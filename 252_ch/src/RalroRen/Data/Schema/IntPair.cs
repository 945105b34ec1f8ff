/*
 * Holds two integers in a mutable value type, so assignment copies both fields.
 */
namespace RalroRen.Data.Schema
{
	internal struct IntPair
	{
		public int First;
		public int Second;
	}
}
