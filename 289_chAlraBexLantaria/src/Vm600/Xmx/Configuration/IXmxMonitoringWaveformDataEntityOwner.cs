/*
 * Static monitoring waveform owner that also carries a speed reference and a point count callers
 * can set.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxMonitoringWaveformDataEntityOwner : IXmxWaveformDataEntityOwner, IStaticDataEntityOwner, IMonitoringWaveformDataEntityOwner, IXmxSpeedReferenceOwner
{
    int PointCount { get; set; }
}
