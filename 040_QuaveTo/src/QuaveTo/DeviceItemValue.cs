using System;

namespace QuaveTo;

public class DeviceItemValue
{
	public int AppItemHandle { get; set; }

	public object Value { get; set; }

	public short Quality { get; set; }

	public DateTime Timestamp { get; set; }
}
