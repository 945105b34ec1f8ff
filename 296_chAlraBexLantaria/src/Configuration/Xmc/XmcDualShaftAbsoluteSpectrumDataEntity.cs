/*
 * Describes a spectrum data entity for a dual-shaft absolute processing block, built from the
 * principal spectra of that block's relative and absolute sub-blocks. Most spectrum settings are
 * taken from the relative spectrum when it exists and from the absolute spectrum otherwise: line
 * count, frequency range, sampling, window type and frequency quantity. The physical quantity
 * follows the same order, using the block's channel quantities. The amplitude display range comes
 * from the block for the principal measurement mode, and its minimum is zero in the same unit.
 * Link queries return the two source spectra as extraction sources, and the block's
 * frequency-domain extraction entities as extraction results.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using static ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public class XmcDualShaftAbsoluteSpectrumDataEntity : XmcDataEntity, IXmcMultiChannelSpectrumDataEntity
    {
        /// <summary>
        /// No properties of its own are persisted. The factory uses the private Guid constructor,
        /// so a restored entity keeps its stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcDualShaftAbsoluteSpectrumDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<XmcDualShaftAbsoluteSpectrumDataEntity>(
                "XmcDualShaftAbsoluteSpectrumDataEntity",
                new IPropertyDefinition<XmcDualShaftAbsoluteSpectrumDataEntity>[0],
                id => new XmcDualShaftAbsoluteSpectrumDataEntity(id),
                XmcDataEntity.PersistanceDefinition,
                null);
        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcSpectrumDataEntity; }
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            parents.Add(DualShaftAbsoluteProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Only the hardware view puts this entity directly under the dual-shaft block; other
            // views use the parent from the base hierarchy.
            if (!view.Equals(ConfigurationView.Hardware))
            {
                return base.GetParent(view);
            }

            return DualShaftAbsoluteProcessingBlock;
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public bool IsDataProducedByCard => true;

        public IEnumerable<ISpectrumDataEntity> SourceSpectrums
        {
            get
            {
                // The relative spectrum is added first and the absolute spectrum second. A missing
                // spectrum is skipped, so the list holds zero, one or two entries.
                var spectrums = new List<ISpectrumDataEntity>(2);
                if (RelativeSpectrum != null)
                {
                    spectrums.Add(RelativeSpectrum);
                }
                if (AbsoluteSpectrum != null)
                {
                    spectrums.Add(AbsoluteSpectrum);
                }
                return spectrums;
            }
        }

        public override IEnumerable<ILantariaEntity> SourceEntities => SourceSpectrums;

        [DependsOnProperty("Parent")]
        public XmcDualShaftAbsoluteProcessingBlock DualShaftAbsoluteProcessingBlock
        {
            get { return GetValue<XmcDualShaftAbsoluteProcessingBlock>("Parent"); }
        }

        public XmcSpectrumDataEntity RelativeSpectrum
        {
            get
            {
                // DualShaftAbsoluteProcessingBlock is dereferenced without a check, so the parent
                // must be set. The result is null when the sub-block is missing or has no
                // principal processing.
                var relativeProcessing = DualShaftAbsoluteProcessingBlock.RelativeProcessingBlock;
                if (relativeProcessing != null)
                {
                    return relativeProcessing.PrincipalProcessing?.Spectrum;
                }
                return null;
            }
        }

        public XmcSpectrumDataEntity AbsoluteSpectrum
        {
            get
            {
                var absoluteProcessing = DualShaftAbsoluteProcessingBlock.AbsoluteProcessingBlock;
                if (absoluteProcessing != null)
                {
                    return absoluteProcessing.PrincipalProcessing?.Spectrum;
                }
                return null;
            }
        }

        public override DataType DataType
        {
            get { return DataType.Spectrum; }
        }

        public override XmcMeasurementMode MeasurementMode
        {
            get { return XmcMeasurementMode.Principal; }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak; }
        }

        public Rectifier PhasePreferredRectifier
        {
            get { return SystemRectifierProvider.Phase.PhaseCosLagAllPositive; }
        }

        public Rectifier PhaseMeasuredDataRectifier
        {
            get { return SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive; }
        }

        public int LineCount
        {
            get
            {
                // The relative spectrum takes precedence. When neither spectrum exists, the count
                // is zero.
                if (RelativeSpectrum != null)
                {
                    return RelativeSpectrum.LineCount;
                }

                if (AbsoluteSpectrum != null)
                {
                    return AbsoluteSpectrum.LineCount;
                }

                return 0;
            }
        }

        public bool IsFullSpectrum
        {
            get { return false; }
        }

        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue MaxFullDisplayValue
        {
            get { return DefaultMaxFullDisplayValue; }
        }

        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue MinFullDisplayValue
        {
            get { return DefaultMinFullDisplayValue; }
        }

        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get { return MeasuredMaxValue; }
        }

        public PhysicalValue DefaultMinFullDisplayValue
        {
            get { return MeasuredMinValue; }
        }

        public PhysicalValue MeasuredMaxValue
        {
            // The parent block must implement IXmcFrequencyDomainProcessingBlock, or the explicit
            // cast throws. The range is requested for the Principal measurement mode.
            get { return ((IXmcFrequencyDomainProcessingBlock)DualShaftAbsoluteProcessingBlock).GetAmplitudeMaxFullDisplayValue(MeasurementMode); }
        }

        public PhysicalValue MeasuredMinValue
        {
            get
            {
                // The minimum is zero in the unit of the maximum. For example, a maximum of 10 in
                // some unit gives 0 in that unit. The maximum is requested from the block again on
                // each call.
                if (MeasuredMaxValue != null)
                {
                    return new PhysicalValue(0f, MeasuredMaxValue.Unit, true);
                }

                return null;
            }
        }

        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue FrequencyMaxFullDisplayValue
        {
            get
            {
                // The relative spectrum's frequency limit is used when that spectrum exists;
                // otherwise the absolute spectrum's limit is used, and the result is null when
                // neither exists.
                if (RelativeSpectrum != null)
                {
                    return ((ISpectrumDataEntity)RelativeSpectrum)?.FrequencyMaxFullDisplayValue;
                }
                return ((ISpectrumDataEntity)AbsoluteSpectrum)?.FrequencyMaxFullDisplayValue;
            }
        }

        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue FrequencyMinFullDisplayValue
        {
            get
            {
                if (RelativeSpectrum != null)
                {
                    return ((ISpectrumDataEntity)RelativeSpectrum)?.FrequencyMinFullDisplayValue;
                }
                return ((ISpectrumDataEntity)AbsoluteSpectrum)?.FrequencyMinFullDisplayValue;
            }
        }

        public PhysicalValue PhaseMaxFullDisplayValue
        {
            get
            {
                // The phase range comes from the limits of the preferred phase rectifier,
                // converted to the default phase unit. It does not depend on either source
                // spectrum.
                return SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(Phase.DefaultUnit);
            }
        }

        public PhysicalValue PhaseMinFullDisplayValue
        {
            get
            {
                return SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(Phase.DefaultUnit);
            }
        }

        public bool HasPhase
        {
            // The entity reports no phase, even though phase rectifiers and a phase range are
            // defined above.
            get { return false; }
        }

        public string WindowTypeInfo
        {
            // The window type comes from the first spectrum that exists, with relative before
            // absolute. The result is null when neither exists.
            get { return (RelativeSpectrum ?? AbsoluteSpectrum)?.WindowType.ToLocalizedString(); }
        }

        public override string AutoUserId
        {
            get
            {
                // The id is "SP", plus a two-digit 1-based index when the block holds more than
                // one entity of this type. For example, the second of three gives "SP02", and a
                // single entity gives just "SP". This class always reports the Principal mode, so
                // the stable OrderBy keeps the order of the dictionary's values.
                var strBuilder = new StringBuilder("SP");
                var spectrums = ProcessingBlock?.GetEntities<XmcDualShaftAbsoluteSpectrumDataEntity>().Values
                    .OrderBy(sp => sp.MeasurementMode)
                    .ToList();
                
                if (spectrums?.Count > 1)
                {
                    strBuilder.Append((spectrums.IndexOf(this) + 1).ToString("D2"));
                }

                return strBuilder.ToString();
            }
        }

        int IXmcSpectrumDataEntity.IntegrationCount
        {
            // The explicit interface implementation reports an integration count of zero.
            get { return 0; }
        }

        public XmcDualShaftAbsoluteSpectrumDataEntity()
        {
        }

        private XmcDualShaftAbsoluteSpectrumDataEntity(Guid id)
            : base(id)
        {
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get 
            {
                // The relative channel's quantity is returned when it is set; otherwise the
                // absolute channel's quantity is returned, which may itself be null. Without a
                // block, the result is null.
                if (DualShaftAbsoluteProcessingBlock != null)
                {
                    if (DualShaftAbsoluteProcessingBlock.RelativeChannelPhysicalQuantity != null)
                    {
                        return DualShaftAbsoluteProcessingBlock.RelativeChannelPhysicalQuantity;
                    }
                    return DualShaftAbsoluteProcessingBlock.AbsoluteChannelPhysicalQuantity;
                }
                return null;
            }
        }

        public XmcSamplingSettings Sampling
        {
            get 
            {
                // The relative block's sampling settings are used when that block exists;
                // otherwise the absolute block's settings are used, or null.
                // DualShaftAbsoluteProcessingBlock must be set before this property is read.
                if (DualShaftAbsoluteProcessingBlock.RelativeProcessingBlock != null)
                {
                    return DualShaftAbsoluteProcessingBlock.RelativeProcessingBlock.SamplingSettings;
                }
                return DualShaftAbsoluteProcessingBlock.AbsoluteProcessingBlock?.SamplingSettings;
            }
        }

        ISamplingSettings IDynamicDataEntity.Sampling
        {
            // The interface view exposes the same sampling object as the typed property.
            get { return Sampling; }
        }

        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            if (RelativeSpectrum != null)
            {
                return RelativeSpectrum.GetFrequencyPhysicalQuantity(samplingMode);
            }
            return AbsoluteSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);
        }

        protected override T GetProcessingBlock<T>()
        {
            return DualShaftAbsoluteProcessingBlock as T;
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            // The base metadata is added first, followed by the four spectrum-specific items in a
            // fixed order.
            base.FillMetaData(collection);

            collection.Add(XmcMetaData.SamplingMode);
            collection.Add(XmcMetaData.Bandwidth);
            collection.Add(XmcMetaData.SpectrumResolution);
            collection.Add(XmcMetaData.WindowType);
        }

        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            switch (link)
            {
                case DataEntityLink.ExtractionSource:
                    // Here the absolute spectrum is added before the relative one, which is the
                    // reverse of the order in SourceSpectrums. Each spectrum must be of type T and
                    // pass the filter.
                    var absoluteSpectrum = AbsoluteSpectrum as T;
                    if (absoluteSpectrum != null && filter(absoluteSpectrum))
                    {
                        entities.Add(absoluteSpectrum);
                    }
                    var relativeSpectrum = RelativeSpectrum as T;
                    if (relativeSpectrum != null && filter(relativeSpectrum))
                    {
                        entities.Add(relativeSpectrum);
                    }
                    break;
                case DataEntityLink.ExtractionResult:
                    if (ProcessingBlock != null)
                    {
                        // This step flattens the entity lists of every frequency-domain extraction
                        // into one sequence, then keeps only entries of type T that pass the
                        // filter. The Cast throws if any extraction's Entities is not a sequence
                        // of machine static data entities.
                        entities.AddRange(ProcessingBlock.Extractions
                            .OfType<XmcFrequencyDomainExtraction>()
                            .Select(e => e.Entities)
                            .Cast<IEnumerable<XmcMachineStaticDataEntity>>()
                            .AggregateSafe((e1, e2) =>
                            {
                                // Each step copies the running list before appending to it. For
                                // example, extractions with 2, 3 and 1 entities give a list of 2,
                                // then 5, then 6.
                                var result = e1.ToList();
                                result.AddRange(e2);
                                return result;
                            })
                            .OfType<T>()
                            .Where(e => filter(e)));
                    }
                    break;
                default:
                    // Any other link type is resolved by the base class.
                    base.GetLinkedDataEntities(link, filter, entities);
                    break;
            }
        }
    }
}
