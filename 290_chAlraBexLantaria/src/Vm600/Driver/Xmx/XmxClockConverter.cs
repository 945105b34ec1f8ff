using System;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

public partial class XmxClockConverter : XnpDeviceClockConverter
{
	private IStatusReader _statusReader;

	public XmxClockConverter(string deviceNameOrIpAddress)
		: base(deviceNameOrIpAddress)
	{
	}

	public IStatusReader StatusReader
	{
		get => _statusReader;
		set
		{
			_statusReader = value;
			InitializeDeviceTimeGap();
		}
	}

	protected override TimeSpan GetDifferenceBetweenDeviceAndHost()
	{
		if (StatusReader is { HasTimeInformation: true })
		{
			TimeSuccessfullyRetrieved = true;
			return StatusReader.DifferenceBetweenDeviceAndHost;
		}
		return base.GetDifferenceBetweenDeviceAndHost();
	}
}
