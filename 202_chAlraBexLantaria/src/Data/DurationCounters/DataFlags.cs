using System;

namespace ch.AlraBex.Lantaria.Data.DurationCounters
{
	[Flags]
	public enum DataFlags : uint
	{
		None = 0x00U
	}
}
