using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

internal partial class Mpc4g2DirectTachoDataParser
{
	private IEnumerable<DateTime> GetTimestamps(XnpSectionCollection sectionCollection, ulong ptpTsOffset)
	{
		ValueElement sizeElement = _configurationMapping[_tachoTsElement.SizeRef];
		ValueElement offsetElement = _configurationMapping[_tachoTsElement.OffsetRef];
		uint count = BitConverter.ToUInt32(sectionCollection[sizeElement.Section].Data, sizeElement.DataSizeOffset);
		long offset = (long)BitConverter.ToUInt32(sectionCollection[offsetElement.Section].Data, offsetElement.DataSizeOffset) * 4;
		byte[] data = sectionCollection[offsetElement.Section].Data;
		if (offset + (long)count * 8 > data.Length)
		{
			throw new ArgumentException($"Source byte array is too small: available:{data.Length - offset} expected:{(long)count * 8}", nameof(sectionCollection));
		}
		List<DateTime> timestamps = new List<DateTime>((int)count);
		for (int i = 0; i < count; i++)
		{
			ulong nanoseconds = BitConverter.ToUInt64(data, (int)(offset + (long)i * 8));
			timestamps.Add(DateTimeExtensions.Create(ptpTsOffset + nanoseconds));
		}
		return timestamps;
	}
}
