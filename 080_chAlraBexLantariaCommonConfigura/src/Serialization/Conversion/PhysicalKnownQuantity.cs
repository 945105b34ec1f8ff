namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

public enum PhysicalKnownQuantity
{
	MilliVoltPerMilliMeterPeakPeak
}
