namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class ProcessingPeak2PeakDC
	{
	}
}
