using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Readers;

internal abstract class MccDataParser : XmxDataParserBase
{
	private readonly IDevice _device;
	private XnpDataTimestampSetter _dataTimestampSetter;

	public IEnumerable<IDataEntityController> DataEntityControllers => Array.Empty<IDataEntityController>();

	protected MccDataParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
	{
		_device = device ?? throw new ArgumentNullException(nameof(device));
		if (dataProviderEntityControllersProvider == null)
		{
			throw new ArgumentNullException(nameof(dataProviderEntityControllersProvider));
		}
	}

	public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
	{
		_dataTimestampSetter = dataTimestampSetter;
		base.Initialize(packetDescription);
	}

	public IEnumerable<XmxDataItem> CreateItems(bool allData, XnpSectionCollection sectionCollection, TimeSpan timestampConversionOffset, out DateTime deviceTimestamp)
	{
		CheckDataConfigId(sectionCollection);
		deviceTimestamp = GetTimestamp(sectionCollection);
		_dataTimestampSetter.GetTimestamp(deviceTimestamp, timestampConversionOffset);
		return new List<XmxDataItem>();
	}
}
