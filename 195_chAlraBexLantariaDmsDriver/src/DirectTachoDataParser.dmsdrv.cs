using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal partial class DirectTachoDataParser
{
	private IEnumerable<DateTime> GetTimestamps(XnpSectionCollection sectionCollection, ulong ptpTsOffset)
	{
		var sizeElement = _configurationMapping[_tachoTsElement.SizeRef];
		var offsetElement = _configurationMapping[_tachoTsElement.OffsetRef];
		var size = BitConverter.ToUInt32(sectionCollection[sizeElement.Section].Data, sizeElement.DataSizeOffset);
		var offset = (int)BitConverter.ToUInt32(sectionCollection[offsetElement.Section].Data, offsetElement.DataSizeOffset) * 4;
		var data = sectionCollection[offsetElement.Section].Data;
		var timestamps = new List<DateTime>((int)size);
		for (var i = 0; i < size; i++)
		{
			timestamps.Add(DateTimeExtensions.Create(BitConverter.ToUInt64(data, offset) + ptpTsOffset));
			offset += 8;
		}

		return timestamps;
	}
}
