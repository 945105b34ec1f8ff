namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class ProcessingISO7919_AbsoluteShaftVibration
	{
	}
}
