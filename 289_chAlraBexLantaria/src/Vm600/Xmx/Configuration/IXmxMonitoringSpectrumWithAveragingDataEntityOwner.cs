/*
 * Adds a spectrum averaging method and an integer average count to a monitoring spectrum owner.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxMonitoringSpectrumWithAveragingDataEntityOwner : IXmxMonitoringSpectrumDataEntityOwner
{
    XmxSpectrumAveragingMethod SpectrumAveragingMethod { get; }

    int SpectrumAverageNumber { get; }
}
