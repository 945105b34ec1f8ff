/*
 * Groups two integers as one mutable value-type pair, usable only within this assembly.
 */
namespace Lantaria.Common.DataProviders
{
	internal struct IntPair
	{
		public int First;
		public int Second;
	}
}
