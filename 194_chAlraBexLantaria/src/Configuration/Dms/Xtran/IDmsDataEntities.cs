/*
 * Declares read-only contracts that Xtran configuration parents expose to the extractions,
 * processed waveforms and data entities that depend on them. Three extraction parents extend
 * IDmsXtranExtractionParent and add a physical quantity with a default display range; the
 * frequency-domain parent also supplies band limits, a tacho input channel and a sampling mode,
 * and the position parent supplies transmission mode and sensitivity. The spectrum and waveform
 * data entity parents extend IConfigurationNode and give a point, sampling settings, a size, a
 * typed processing-block lookup and a speed reference. Every member here is a getter or a method,
 * so nothing in these contracts lets a child change its parent.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    #region IDmsXtranFrequencyDomainExtractionParent

    /// <summary>
    /// Represents the parent of a frequency domain extraction.
    /// </summary>
    public interface IDmsXtranFrequencyDomainExtractionParent : IDmsXtranExtractionParent
    {
        PhysicalQuantity PhysicalQuantity { get; }
        /// <summary>
        /// The default maximum and minimum full display values come in a pair, and the same pair
        /// recurs in every parent contract in this file.
        /// </summary>
        PhysicalValue DefaultMaxFullDisplayValue { get; }
        PhysicalValue DefaultMinFullDisplayValue { get; }
        /// <summary>
        /// The band limits are two separate values, and the contract does not require the minimum
        /// to be below the maximum.
        /// </summary>
        PhysicalValue MinInclusiveBandLimit { get; }
        PhysicalValue MaxInclusiveBandLimit { get; }
        /// <summary>
        /// A frequency-domain parent names the concrete tacho channel, whereas the data entity
        /// parents below expose speed through GetSpeedReference.
        /// </summary>
        IDmsRealTimeNetworkTachoChannel TachoInputChannel { get; }
        SamplingMode SamplingMode { get; }
    }

    #endregion IDmsXtranFrequencyDomainExtractionParent

    #region IDmsXtranIntegratedTimeDomainExtractionParent

    /// <summary>
    /// Represents the parent of an integrated time domain extraction.
    /// </summary>
    public interface IDmsXtranIntegratedTimeDomainExtractionParent : IDmsXtranExtractionParent
    {
        PhysicalQuantity PhysicalQuantity { get; }
        PhysicalValue DefaultMaxFullDisplayValue { get; }
        PhysicalValue DefaultMinFullDisplayValue { get; }
    }

    #endregion IDmsXtranIntegratedTimeDomainExtractionParent

    #region IDmsXtranPositionExtractionParent

    /// <summary>
    /// Represents the parent of a position extraction.
    /// </summary>
    public interface IDmsXtranPositionExtractionParent : IDmsXtranExtractionParent
    {
        PhysicalQuantity PhysicalQuantity { get; }
        PhysicalValue DefaultMinFullDisplayValue { get; }
        PhysicalValue DefaultMaxFullDisplayValue { get; }
        /// <summary>
        /// The position parent declares its minimum before its maximum, which is the reverse of the
        /// other parents; declaration order has no effect.
        /// </summary>
        SignalTransmissionMode SignalTransmissionMode { get; }
        /// <summary>
        /// Sensitivity is split into an electrical PhysicalValue and a separate physical Unit, so a
        /// caller needs both members to express the sensitivity.
        /// </summary>
        PhysicalValue SensitivityElectricalValue { get; }
        Unit SensitivityPhysicalUnit { get; }
    }

    #endregion IDmsXtranPositionExtractionParent

    #region IDmsXtranProcessedWaveform

    /// <summary>
    /// Represents a waveform processed by a processing block.
    /// </summary>
    public interface IDmsXtranProcessedWaveform : ILantariaCloneable, ICloneable, IConfigurationSerializationReferenceable, IEquatable<IDmsXtranProcessedWaveform>, IProvidedObject, IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// This is typed as the concrete DmsXtranProcessingBlock, not the generic ProcessingBlock
        /// lookup used by the data entity parents.
        /// </summary>
        DmsXtranProcessingBlock ProcessingBlock { get; }
        /// <summary>
        /// No range for Index is defined by this contract.
        /// </summary>
        int Index { get; }
        string Name { get; }
        PhysicalQuantity PhysicalQuantity { get; }
        bool IsActive { get; }
        PhysicalValue MaxFullDisplayValue { get; }
        PhysicalValue MinFullDisplayValue { get; }
    }

    #endregion IDmsXtranProcessedWaveform

    #region IDmsXtranSpectrumDataEntityParent

    /// <summary>
    /// Represents the parent of a spectrum data entity.
    /// </summary>
    public interface IDmsXtranSpectrumDataEntityParent : IConfigurationNode
    {
        IPoint Point { get; }
        PhysicalQuantity PhysicalQuantity { get; }
        DmsSamplingSettings Sampling { get; }
        /// <summary>
        /// The spectrum parent sizes its data in lines, where the waveform parent uses PointCount.
        /// </summary>
        int LineCount { get; }
        PhysicalValue DefaultMaxFullDisplayValue { get; }
        PhysicalValue DefaultMinFullDisplayValue { get; }

        /// <summary>
        /// The caller chooses the block type, constrained to ProcessingBlock or a subclass of it.
        /// </summary>
        T GetProcessingBlock<T>()
            where T : ProcessingBlock;

        IDmsScalarDataEntity GetSpeedReference();

        /// <summary>
        /// Only the spectrum parent carries a window type.
        /// </summary>
        DmsXtranWindowType WindowType { get; }
    }

    #endregion IDmsXtranSpectrumDataEntityParent

    #region IDmsXtranTimeDomainExtractionParent

    /// <summary>
    /// Represents the parent of a time domain extraction.
    /// </summary>
    public interface IDmsXtranTimeDomainExtractionParent : IDmsXtranExtractionParent
    {
        PhysicalQuantity PhysicalQuantity { get; }
        PhysicalValue DefaultMaxFullDisplayValue { get; }
        PhysicalValue DefaultMinFullDisplayValue { get; }
    }

    #endregion IDmsXtranTimeDomainExtractionParent

    #region IDmsXtranWaveformDataEntityParent

    /// <summary>
    /// Represents the parent of a waveform data entity.
    /// </summary>
    public interface IDmsXtranWaveformDataEntityParent : IConfigurationNode
    {
        IPoint Point { get; }
        PhysicalQuantity PhysicalQuantity { get; }
        DmsSamplingSettings Sampling { get; }
        /// <summary>
        /// The waveform parent sizes its data in points, where the spectrum parent uses LineCount.
        /// </summary>
        int PointCount { get; }
        PhysicalValue DefaultMaxFullDisplayValue { get; }
        PhysicalValue DefaultMinFullDisplayValue { get; }

        T GetProcessingBlock<T>()
            where T : ProcessingBlock;

        IDmsScalarDataEntity GetSpeedReference();
    }

    #endregion IDmsXtranWaveformDataEntityParent
}
