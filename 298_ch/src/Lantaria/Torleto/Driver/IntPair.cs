/*
 * Holds two public mutable integers in a struct, so assignment copies both.
 */
namespace Lantaria.Torleto.Driver
{
	internal struct IntPair
	{
		public int First;
		public int Second;
	}
}
