/*
 * A dynamic XMX spectrum entity that adds an integer IntegrationCount.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxSpectrumDataEntity : IXmxDynamicDataEntity, ISpectrumDataEntity
{
    int IntegrationCount { get; }
}
