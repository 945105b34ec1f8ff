/*
 * Exposes a spectrum data entity that combines the spectra of the two single channels behind a
 * dual channel. Each spectrum is reached by walking from the owner to its processing block, then
 * the dual channel, a channel slot, the single channel, its dynamic processing block and finally
 * the standard processing. Each step tolerates null, so an unconfigured side simply yields a null
 * spectrum. Most measurement properties read the X spectrum first and fall back to Y. Only the
 * preferred rectifier is persisted, on top of what the base data entity definition stores.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public class XmxMultiChannelSpectrumDataEntity : XmxDataEntity, IXmxMultiChannelSpectrumDataEntity, IDualChannelDataEntity
    {
        /// <summary>
        /// Persists PreferredRectifier and chains to the base XmxDataEntity definition; the factory
        /// lambda goes through the Guid constructor, which does not set the default rectifier that
        /// the public constructor assigns.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxMultiChannelSpectrumDataEntity>
            PersistanceDefinition = new PersistedElementDefinition<XmxMultiChannelSpectrumDataEntity>(
            "Xmx_MultiChannelSpectrumDataEntity",
            new IPropertyDefinition<XmxMultiChannelSpectrumDataEntity>[]
            {
                new ObjectDefinition<XmxMultiChannelSpectrumDataEntity, Rectifier>(
                    "PreferredRectifier", 
                    de => de.PreferredRectifier,
                    (de,preferredRectifier) => de.PreferredRectifier = preferredRectifier, 
                    true)
            }, 
            id => new XmxMultiChannelSpectrumDataEntity(id), XmxDataEntity.PersistanceDefinition);





            #region properties



        /// <summary>
        /// Yields null when there is no owner, no processing block, the channel is not an
        /// XmxDualChannel, or the slot holds no XmxSingleChannel; the Y property below follows the
        /// same path through the Y slot.
        /// </summary>
        private XmxSingleChannel XSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object as XmxSingleChannel;
        private XmxSingleChannel YSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object as XmxSingleChannel;



        /// <summary>
        /// The cast is explicit, so a processing block of another type throws InvalidCastException,
        /// whereas a missing single channel or block gives null.
        /// </summary>
        private XmxStandardDynamicProcessing XStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock) XSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;
        private XmxStandardDynamicProcessing YStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock) YSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;
        protected override ConfigurationNodeType NodeType { get { return XmxConfigurationNodeTypeProvider.XmxMultiChannelSpectrumDataEntity; } }

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        public override DataType DataType { get { return DataType.Spectrum; } }


        [DependsOnProperty("Parent")]   // Property is set when owner sets this 
        public IXmxDataEntityOwner EntityOwner => GetValue<IXmxDataEntityOwner>();


        /// <summary>
        /// Null whenever any step from owner to standard processing is missing; the same holds for
        /// YSpectrum.
        /// </summary>
        public IXmxSpectrumDataEntity XSpectrum => XStandardProcessing?.Spectrum;

        public IXmxSpectrumDataEntity YSpectrum => YStandardProcessing?.Spectrum;
         /// <summary>
         /// Explicit implementation that always reports an integration count of 0 for the combined
         /// entity.
         /// </summary>
         int IXmxSpectrumDataEntity.IntegrationCount => 0;

        public IEnumerable<ISpectrumDataEntity> SourceSpectrums
        {
            get
            {
                // Holds at most two items and leaves out a missing side, so with only Y configured
                // the result is just the Y spectrum.
                var spectrums = new List<ISpectrumDataEntity>(2);
                if (XSpectrum != null) spectrums.Add(XSpectrum);
                if (YSpectrum != null) spectrums.Add(YSpectrum);
                return spectrums;
            }
        }

        public bool IsDataProducedByCard { get { return true; } }

        IDataEntity IDualChannelDataEntity.XDataEntity { get { return XSpectrum; } }
        IDataEntity IDualChannelDataEntity.YDataEntity { get { return YSpectrum; } }

        public global::ch.AlraBex.Lantaria.AngleValue XSensorOrientation => XSingleChannel?.InputChannel?.SensorOrientation;
        public global::ch.AlraBex.Lantaria.AngleValue YSensorOrientation => YSingleChannel?.InputChannel?.SensorOrientation;

        /// <summary>
        /// Takes the X spectrum's quantity, or Y's when X or its quantity is null; most members
        /// below test this value or the spectra for null.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => XSpectrum?.PhysicalQuantity ?? YSpectrum?.PhysicalQuantity;
        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                if (EntityOwner is IStaticDataEntityOwner staticEntity) //If the parent Entity is static we don't need to calculate things
                {
                    return staticEntity.GetMaxFullDisplayValue(this, true, true);
                }
                else if (PhysicalQuantity != null)
                {
                    // Reaching this needs a non-null PhysicalQuantity, which needs a spectrum and
                    // therefore an owner, so EntityOwner is not null-checked; the result is a zero
                    // value in the input sensitivity unit, or null when the sensor chain gives no
                    // unit.
                    var unit = EntityOwner.InputChannel.SensorChain?.SensorSystemSensitivity?.InputSensitivityUnit;
                    return unit == null ? null : new PhysicalValue(0, unit, true);
                }

                return null;
            }
        }
        /// <summary>
        /// Zero in the same unit as the default maximum, or null when that maximum is null; the
        /// getter evaluates DefaultMaxFullDisplayValue twice.
        /// </summary>
        public PhysicalValue DefaultMinFullDisplayValue => DefaultMaxFullDisplayValue == null ? null : new PhysicalValue(0, DefaultMaxFullDisplayValue.Unit, true);
        public PhysicalValue MaxFullDisplayValue => DefaultMaxFullDisplayValue;
        public PhysicalValue MinFullDisplayValue => DefaultMinFullDisplayValue;
        /// <summary>
        /// Uses the X spectrum when it exists, otherwise Y, otherwise null.
        /// </summary>
        public PhysicalValue FrequencyMaxFullDisplayValue => XSpectrum != null ? XSpectrum.FrequencyMaxFullDisplayValue : YSpectrum?.FrequencyMaxFullDisplayValue;
        /// <summary>
        /// Mirrors the frequency maximum around zero, so a maximum of 1000 Hz gives a minimum of
        /// -1000 Hz; the source is the spectrum's maximum, not its minimum.
        /// </summary>
        public PhysicalValue FrequencyMinFullDisplayValue => XSpectrum != null ? XSpectrum.FrequencyMaxFullDisplayValue * (-1) : (YSpectrum != null ? YSpectrum.FrequencyMaxFullDisplayValue * -1 : null);

        public override Rectifier MeasuredDataRectifier => XSpectrum != null ? XSpectrum.MeasuredDataRectifier : YSpectrum?.MeasuredDataRectifier;

        [LocalizedDisplayName(typeof(Measurements), "Qualifier")]
        public override sealed Rectifier PreferredRectifier
        {
            get { return GetValue<Rectifier>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Falls through X, then Y, then 0 when neither spectrum exists.
        /// </summary>
        public int LineCount => XSpectrum?.LineCount ?? YSpectrum?.LineCount ?? 0;

        public XmxSamplingSettings Sampling => XSpectrum != null ? XSpectrum.Sampling : YSpectrum?.Sampling;
        ISamplingSettings IDynamicDataEntity.Sampling => Sampling;
        public string WindowTypeInfo => XSpectrum != null ? XSpectrum.WindowTypeInfo: YSpectrum?.WindowTypeInfo;

        public bool IsFullSpectrum => false;

        public bool HasPhase => false;

        /// <summary>
        /// Fixed phase rectifiers, returned even though HasPhase is false.
        /// </summary>
        public Rectifier PhasePreferredRectifier => SystemRectifierProvider.Phase.PhaseCosLagAllPositive;

        public Rectifier PhaseMeasuredDataRectifier => SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive;

        /// <summary>
        /// Takes the maximum that the preferred phase rectifier allows and converts it to the
        /// default phase unit; the minimum below is built the same way.
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue => SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

        public PhysicalValue PhaseMinFullDisplayValue =>SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
        /// <summary>
        /// Unlike SourceSpectrums, this array always has two elements, X first, and an element is
        /// null when its spectrum is missing.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities =>new ILantariaEntity[] {XSpectrum, YSpectrum};

        /// <summary>
        /// Falls back from X to Y, and fails when neither spectrum exists.
        /// </summary>
        public override XmxMeasurementMode MeasurementMode => XSpectrum != null ? XSpectrum.MeasurementMode : YSpectrum.MeasurementMode;
        #endregion





        /// <summary>
        /// Initializes a new instance of the <see cref="XmxMultiChannelSpectrumDataEntity"/> class
        /// </summary>
        public XmxMultiChannelSpectrumDataEntity()
        {
            // Only this constructor sets the default; the Guid constructor used by the persistence
            // factory leaves it unset.
            PreferredRectifier = SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmxMultiChannelSpectrumDataEntity"/> class
        /// </summary>
        /// <param name="id">Id of data entity</param>
        private XmxMultiChannelSpectrumDataEntity(Guid id)
            : base(id)
        {
        }

        protected override T GetProcessingBlock<T>()
        {
            // Returns null when there is no owner or its processing block is not a T.
            return XmxDataEntityOwner?.ProcessingBlock as T;
        }

        #region methods

        public override string GetDefaultName()
        {
            return global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_MultiChannelSpectrum;
        }

        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            // Delegates to X, or to Y if X is missing, and returns null when neither exists.
            return XSpectrum != null ? XSpectrum.GetFrequencyPhysicalQuantity(samplingMode) : YSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);
        }
        #endregion
    }
}
