using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcFrequencyDomainProcessingBlock : IConfigurationNode
	{
		XmcSamplingSettings SamplingSettings { get; }

		int Resolution { get; }

		IXmcCard Card { get; }

		PhysicalValue GetAmplitudeMaxFullDisplayValue(XmcMeasurementMode measurementMode);

		PhysicalQuantity GetFrequencyDomainPhysicalQuantity(XmcMeasurementMode measurementMode);
	}
}
