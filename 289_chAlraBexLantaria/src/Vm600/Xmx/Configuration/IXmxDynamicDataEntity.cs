/*
 * A dynamic XMX data entity that also exposes its read-only XmxSamplingSettings.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxDynamicDataEntity : IXmxDataEntity, IDynamicDataEntity
{
    XmxSamplingSettings Sampling { get; }
}
