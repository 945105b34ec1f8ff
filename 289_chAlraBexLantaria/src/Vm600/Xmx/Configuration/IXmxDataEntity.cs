/*
 * Adds an XmxProcessingBlock and an XmxMeasurementMode to a data entity. Callers can read both but
 * not set them.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxDataEntity : IDataEntity
{
    XmxProcessingBlock ProcessingBlock { get; }

    XmxMeasurementMode MeasurementMode { get; }
}
