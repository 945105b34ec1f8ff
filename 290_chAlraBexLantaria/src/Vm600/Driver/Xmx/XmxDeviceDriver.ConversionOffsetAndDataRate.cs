using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
{
	private readonly List<ILantariaDataItem> _dataItems = new List<ILantariaDataItem>();

	private TimeSpan _conversionOffset => _xmxClockConverter.GetConversionOffset();

	private TimeSpan _dataRate => _xmxDevice.StandardUpdateRate;
}
