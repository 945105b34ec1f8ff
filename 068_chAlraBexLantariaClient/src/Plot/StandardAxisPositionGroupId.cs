using System;

namespace ch.AlraBex.Lantaria.Client.Plot;

public static class StandardAxisPositionGroupId
{
	public static readonly Guid OrbitWaveformsXAxisPositionGroupId = new Guid("{CEB3F220-485E-4459-8BA1-3032BE12CC64}");

	public static readonly Guid OrbitMainXAxisPositionGroupId = new Guid("{87F1EB00-B544-476E-968B-D9F7E0D1D58D}");

	public static readonly Guid OrbitMainYAxisPositionGroupId = new Guid("{636B9373-561C-4800-881D-EC2AAC8DB181}");

	public static readonly Guid OrbitXWaveformYAxisPositionGroupId = new Guid("{62550745-EA68-41F5-91F6-0F12B3C3CC4A}");

	public static readonly Guid OrbitYWaveformYAxisPositionGroupId = new Guid("{8EADEB15-CA2C-44F4-ABDF-EEE959F191CC}");
}
