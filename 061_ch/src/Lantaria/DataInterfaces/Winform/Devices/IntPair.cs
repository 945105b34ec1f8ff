/*
 * Holds two integers as one mutable value, copied whenever assigned or passed.
 */
namespace Lantaria.DataInterfaces.Winform.Devices
{
	internal struct IntPair
	{
		public int First;
		public int Second;
	}
}
