/*
 * An ISinglePoint for shaft absolute vibration on one XMX input channel, giving its device, input
 * channel, physical quantity and monitoring section.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock : ISinglePoint
{
    XmxDevice Device { get; }

    IXmxInputChannel InputChannel { get; }

    PhysicalQuantity PhysicalQuantity { get; }

    /// <summary>Monitoring</summary>
    IXmxShaftAbsoluteVibrationSingleChannelMonitoringSection Monitoring { get; }
}
