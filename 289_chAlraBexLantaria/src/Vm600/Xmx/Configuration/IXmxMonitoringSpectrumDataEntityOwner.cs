/*
 * Static monitoring spectrum owner that exposes its XMX spectrum entity, two flags for whether
 * line count and window type are available, and the data entity domains it covers.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxMonitoringSpectrumDataEntityOwner : IXmxSpectrumDataEntityOwner, IStaticDataEntityOwner, IMonitoringSpectrumDataEntityOwner
{
    IXmxSpectrumDataEntity Spectrum { get; }

    bool LineCountAvailable { get; }

    bool WindowTypeAvailable { get; }

    IEnumerable<DataEntityDomain> Domains { get; }
}
