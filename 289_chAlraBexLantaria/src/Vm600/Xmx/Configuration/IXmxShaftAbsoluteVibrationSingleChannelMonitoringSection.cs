/*
 * Monitoring configuration section for single-channel shaft absolute vibration. It combines
 * frequency span parameters, a custom full display range and XMX data entity ownership with
 * standard processing, speed reference and sampling, all of which callers can set.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

/// <summary>
/// IXmxSamplingSettingsOwner and IXmxDynamicDataEntity expose Sampling read-only, but this section
/// lets callers replace it.
/// </summary>
public interface IXmxShaftAbsoluteVibrationSingleChannelMonitoringSection : IMonitoringFrequencySpanParametersOwner, IXmxMonitoringConfigurationSection, IMonitoringConfigurationSection, ICustomFullDisplayRangeDataEntityOwner, IXmxDataEntityOwner
{
    /// <summary>Standard Processing</summary>
    XmxStandardDynamicProcessing StandardProcessing { get; set; }

    /// <summary>SpeedRefrence</summary>
    IXmxScalarDataEntity SpeedReference { get; set; }

    /// <summary>SAMPLING</summary>
    XmxSamplingSettings Sampling { get; set; }
}
