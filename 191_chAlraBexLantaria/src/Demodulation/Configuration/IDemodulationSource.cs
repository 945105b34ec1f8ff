using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.ComponentModel;
using System;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
    /// <summary>
    /// IDemodulationSource interface
    /// </summary>
    public interface IDemodulationSource :
        IInputChannelOwner,
        ISamplingSettingsOwner,
        INotifyPropertyChanged
    {
        /// <summary> Gets the update rate. </summary>
        TimeSpan UpdateRate { get; }
        /// <summary> Gets the source waveform data entity. </summary>
        IWaveformDataEntity Waveform { get; }
        
        /// <summary> Gets the speed reference scalar data entity. </summary>
        IScalarDataEntity SpeedReference { get; }
        /// <summary> Gets the processing block. </summary>
        ProcessingBlock ProcessingBlock { get; }

        /// <summary> Gets the physical quantity. </summary>
        PhysicalQuantity PhysicalQuantity { get; }

        /// <summary> Gets the monitoring frequency span parameters. </summary>
        MonitoringFrequencySpanParameters FrequencySpanParameters { get; }
    }
}
