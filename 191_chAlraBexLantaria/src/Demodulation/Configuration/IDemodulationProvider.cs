using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
    /// <summary>
    /// Base interface for demodulation provider objects
    /// </summary>
    public interface IDemodulationProvider :
        IConfigurationNode,
        ILantariaCloneable,
        ICloneable,
        ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable,
        ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable,
        IConfigurationSerializationReferenceable,
        ISupportAutoNaming,
        IElementDescriptor,
        INotifyPropertyChanged,
        IConfigurationNodeChild,
        ICopyableObject,
        IIdentifiableDefinedObject,
        IDefinedObject,
        IDefinitionCapableObject,
        IRenewIdAble
    {
        /// <summary> Gets or sets a value indicating whether demodulation is enabled or not? </summary>
        bool IsEnabled { get; set; }

        /// <summary> Gets or sets the demodulation method. </summary>
        DemodulationMethod DemodulationMethod { get; set; }

        /// <summary> Gets or sets the demodulation method parameters. </summary>
        IDemodulationMethodParameters DemodulationMethodParameters { get; set; }

        /// <summary> Gets the cutoff frequencies low pass and high pass filter parameters. </summary>
        CutoffFrequenciesParameters CutoffFrequencies { get; }

        /// <summary> Gets the demodulation waveform data entity. </summary>
        DemodulationWaveformDataEntity Waveform { get; }

        /// <summary> Gets the demodulation spectrum data entity. </summary>
        DemodulationSpectrumDataEntity Spectrum { get; }

        /// <summary> Gets the demodulation extraction scalar data entities. </summary>
        IEnumerable<DemodulationExtractionScalarDataEntity> ExtractedDataEntities { get; }

        /// <summary> Gets the (internal) demodulation data entities.  </summary>
        IEnumerable<IDataEntity> DemodulationDataEntities { get; }

        /// <summary>
        /// Observable collection of condition indicator scalar data entities producing by this demodulator
        /// </summary>
        ItemCollection<IDemodulationConditionIndicatorDataEntity> ConditionIndicatorDataEntities { get; set; }

        /// <summary> Gets all demodulation data entities of this object </summary>
        IEnumerable<IDataEntity> AllDataEntities { get; }

        /// <summary> Gets the Waveform update rate </summary>
        TimeSpan UpdateRate { get; }

        /// <summary> Gets the demodulation source waveform data entity. </summary>
        IWaveformDataEntity SourceWaveform { get; }

        /// <summary> Gets the processing block. </summary>
        ProcessingBlock ProcessingBlock { get; }

        /// <summary> Gets the speed reference scalar data entity. </summary>
        IScalarDataEntity SpeedReference { get; }

        /// <summary>Gets the maximum full display value (Unit Dependent).</summary>
        PhysicalValue MaxFullDisplayValue { get; }

        /// <summary> Gets the physical quantity. </summary>
        PhysicalQuantity PhysicalQuantity { get; }
    }
}
