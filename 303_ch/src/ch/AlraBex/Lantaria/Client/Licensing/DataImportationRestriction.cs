/*
 * Byte-sized flags for restricted import kinds; All is its own bit, 0x10, not the union of the
 * others.
 */
using System;
namespace ch.AlraBex.Lantaria.Client.Licensing
{
	[Flags]
	public enum DataImportationRestriction : byte
	{
		None = 0,
		StaticData = 1,
		DynamicData = 2,
		DataLive = 4,
		DataDbRead = 8,
		All = 0x10
	}
}
