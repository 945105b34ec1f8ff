/*
 * Groups two integers as one mutable value type; each field starts at zero.
 */
using System.Security.Principal;

namespace Lantaria.DataManagement.CommandLine
{
	internal struct IntegerPair
	{
		public int First;

		public int Second;
	}
}
