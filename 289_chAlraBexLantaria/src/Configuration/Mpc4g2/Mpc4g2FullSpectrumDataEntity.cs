/*
 * Exposes a full spectrum built from the two single-channel spectra of a dual channel, labelled X
 * and Y. It reaches each side by walking from its owner to the processing block, the dual channel,
 * the slot's single channel and that channel's monitoring spectrum, where any missing or
 * mismatched link gives null. Most measurement properties read from the X spectrum and fall back
 * to Y when X is absent. The only value it stores itself is the preferred rectifier; everything
 * else is computed on each read, and phase members are not supported.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2FullSpectrumDataEntity : Mpc4g2DataEntity, IMpc4g2FullSpectrumDataEntity
    {
        public static readonly PersistedElementDefinition<Mpc4g2FullSpectrumDataEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2FullSpectrumDataEntity>(
            nameof(Mpc4g2FullSpectrumDataEntity),
            new IPropertyDefinition<Mpc4g2FullSpectrumDataEntity>[]
            {
                new ObjectDefinition<Mpc4g2FullSpectrumDataEntity, Rectifier> (
                    nameof(PreferredRectifier),
                    entity => entity.PreferredRectifier,
                    (entity, preferredRectifier) => entity.PreferredRectifier = preferredRectifier,
                    true)
            },
            id => new Mpc4g2FullSpectrumDataEntity(id),
            Mpc4g2DataEntity.PersistanceDefinition);

        /// <summary>
        /// Each step uses a null-conditional or as-cast, so a channel that is not a dual channel
        /// simply gives null.
        /// </summary>
        private Mpc4g2SingleChannel XSingleChannel =>
            (EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object as Mpc4g2SingleChannel;

        private Mpc4g2SingleChannel YSingleChannel =>
            (EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object as Mpc4g2SingleChannel;

        #region Properties
        /// <summary>
        /// New entities get a default rectifier; the private id constructor leaves it to be filled
        /// from persisted data.
        /// </summary>
        public Mpc4g2FullSpectrumDataEntity()
        {
            PreferredRectifier = SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;
        }

        private Mpc4g2FullSpectrumDataEntity(Guid id) : base(id)
        {
        }
        
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FullSpectrumDataEntity;

        public override global::ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Spectrum;

        [DependsOnProperty("Parent")]
        public IMpc4g2DataEntityOwner EntityOwner => GetValue<IMpc4g2DataEntityOwner>();

        /// <summary>
        /// The single channel's monitoring must implement the spectrum owner interface, otherwise
        /// the result is null.
        /// </summary>
        public IMpc4g2SpectrumDataEntity XSpectrum =>
            (XSingleChannel?.ProcessingBlock.Monitoring as IMpc4g2SpectrumDataEntityOwner)?.Spectrum;

        public IMpc4g2SpectrumDataEntity YSpectrum =>
            (YSingleChannel?.ProcessingBlock.Monitoring as IMpc4g2SpectrumDataEntityOwner)?.Spectrum;

        ISpectrumDataEntity IFullSpectrumDataEntity.XSpectrum => XSpectrum;

        ISpectrumDataEntity IFullSpectrumDataEntity.YSpectrum => YSpectrum;

        IDataEntity IDualChannelDataEntity.XDataEntity => XSpectrum;

        IDataEntity IDualChannelDataEntity.YDataEntity => YSpectrum;

        public AngleValue XSensorOrientation => XSingleChannel?.InputChannel?.SensorOrientation;

        public AngleValue YSensorOrientation => YSingleChannel?.InputChannel?.SensorOrientation;

        public override PhysicalQuantity PhysicalQuantity => XSpectrum?.PhysicalQuantity ?? YSpectrum?.PhysicalQuantity;

        public PhysicalValue DefaultMaxFullDisplayValue => PhysicalValue.Max(XSpectrum?.DefaultMaxFullDisplayValue, YSpectrum?.DefaultMaxFullDisplayValue);

        /// <summary>
        /// The minimum is zero in the maximum's unit, and null when no maximum is available.
        /// </summary>
        public PhysicalValue DefaultMinFullDisplayValue => DefaultMaxFullDisplayValue != null ? new PhysicalValue(0, DefaultMaxFullDisplayValue.Unit, true) : null;

        public PhysicalValue MaxFullDisplayValue => DefaultMaxFullDisplayValue;

        public PhysicalValue MinFullDisplayValue => DefaultMinFullDisplayValue;

        public PhysicalValue FrequencyMaxFullDisplayValue => XSpectrum != null ? XSpectrum.FrequencyMaxFullDisplayValue : YSpectrum?.FrequencyMaxFullDisplayValue;

        /// <summary>
        /// The range is mirrored around zero from the same maximum: a 500 Hz maximum gives a -500
        /// Hz minimum.
        /// </summary>
        public PhysicalValue FrequencyMinFullDisplayValue => XSpectrum != null ? XSpectrum.FrequencyMaxFullDisplayValue * -1 : YSpectrum != null ? YSpectrum.FrequencyMaxFullDisplayValue * -1 : null;

        public override Rectifier MeasuredDataRectifier => XSpectrum != null ? XSpectrum.MeasuredDataRectifier : YSpectrum?.MeasuredDataRectifier;

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), nameof(Localization.Packages.Common.Measurements.Qualifier))]
        public sealed override Rectifier PreferredRectifier
        {
            get => GetValue<Rectifier>();
            set => SetValue(value);
        }

        /// <summary>
        /// Both sides need a positive line count, otherwise the result is 0; for 400 lines on each
        /// side the result is 400 + 400 - 1 = 799.
        /// </summary>
        public int LineCount => XSpectrum is { LineCount: > 0 } && YSpectrum is { LineCount: > 0 } ? XSpectrum.LineCount + YSpectrum.LineCount - 1 : 0;

        public Mpc4g2SamplingSettings Sampling => (XSpectrum != null ? XSpectrum.Sampling : YSpectrum?.Sampling) as Mpc4g2SamplingSettings;

        ISamplingSettings IDynamicDataEntity.Sampling => Sampling;

        public string WindowTypeInfo => XSpectrum != null ? XSpectrum.WindowTypeInfo : YSpectrum?.WindowTypeInfo;

        public bool IsFullSpectrum => true;

        /// <summary>
        /// Since HasPhase is false, the phase members below throw NotSupportedException, so callers
        /// must check HasPhase before reading them.
        /// </summary>
        public bool HasPhase => false;

        public Rectifier PhasePreferredRectifier => throw new NotSupportedException();

        public Rectifier PhaseMeasuredDataRectifier => throw new NotSupportedException();

        public PhysicalValue PhaseMaxFullDisplayValue => throw new NotSupportedException();

        public PhysicalValue PhaseMinFullDisplayValue => throw new NotSupportedException();

        /// <summary>
        /// The array always has two entries, and either one can be null when its channel or
        /// spectrum is missing.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] { XSpectrum, YSpectrum };
        #endregion

        protected override T GetProcessingBlock<T>()
        {
            // Returns null when the owner is missing or its processing block is not of type T.
            return Mpc4g2DataEntityOwner?.ProcessingBlock as T;
        }

        /// <inheritdoc />
        public override string GetDefaultName()
        {
            return Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_FullSpectrum;
        }

        /// <summary>
        /// The sampling mode is passed on to the X spectrum, or to Y when X is missing; with
        /// neither present the result is null.
        /// </summary>
        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            return XSpectrum != null ? XSpectrum.GetFrequencyPhysicalQuantity(samplingMode) : YSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);
        }
    }
}
