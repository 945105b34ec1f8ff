using System;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public partial class XmxTachoInputChannelReference
{
	private XmxTachoInputChannel XmxTachoInputChannel => Vm600TachoInputChannel as XmxTachoInputChannel;

	public bool IsDebounceFilterEnabled
	{
		get => XmxTachoInputChannel?.IsDebounceFilterEnabled ?? false;
		set => throw new NotSupportedException();
	}

	public PhysicalValue ShaftCircumference
	{
		get => XmxTachoInputChannel?.ShaftCircumference;
		set => throw new NotSupportedException();
	}

	public PhysicalValue ShaftProjectionOrNotchLength
	{
		get => XmxTachoInputChannel?.ShaftProjectionOrNotchLength;
		set => throw new NotSupportedException();
	}

	public PhysicalValue FastestMeasurableSpeed
	{
		get => XmxTachoInputChannel?.FastestMeasurableSpeed;
		set => throw new NotSupportedException();
	}

	public PhysicalValue DebounceTime => XmxTachoInputChannel?.DebounceTime;
}
