/*
 * Represents the spectrum produced by a one-second spectral data aggregation processing block,
 * which is this entity's parent in the hardware view and is added to its parent list. Its line
 * count, phase availability, window text, frequency range and source spectrum all come from the
 * principal spectrum, reached through the block's dynamic processing block. They fall back to
 * null, zero, false or empty when any link of that chain is missing. Amplitude display limits run
 * from zero up to the block's principal-mode maximum, phase limits come from the phase rectifier,
 * and validation warns when any of these limits is null. Linked-entity lookups resolve extraction
 * sources to that spectrum and extraction results to the entities of the block's frequency-domain
 * extractions.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Configuration data entity that represents a spectrum that is the output of the one second spectra data aggregation (see CbmStaticMxaConfiguration specifications)
    /// </summary>
    public class XmcOneSecondSpectralDataAggregationSpectrumDataEntity : XmcDataEntity, IXmcMultiChannelSpectrumDataEntity
    {
        /// <summary>
        /// Adds no properties of its own and chains to the generic data entity definition; loading
        /// builds instances through the private Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcOneSecondSpectralDataAggregationSpectrumDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmcOneSecondSpectralDataAggregationSpectrumDataEntity>(
                XmcConfigurationNodeTypeProvider.XmcOneSecondSpectralDataAggregationSpectrumDataEntity.Name,
                new IPropertyDefinition<XmcOneSecondSpectralDataAggregationSpectrumDataEntity>[0],
                id => new XmcOneSecondSpectralDataAggregationSpectrumDataEntity(id),
                XmcDataEntity.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcOneSecondSpectralDataAggregationSpectrumDataEntity; }
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // Appended after the base parents, so the aggregation block is the last entry.
            parents.Add(OneSecondSpectralDataAggregationProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Only the hardware view maps to the aggregation block; every other view keeps the
            // parent chosen by the base class.
            if (view.Equals(ConfigurationView.Hardware))
            {
                return OneSecondSpectralDataAggregationProcessingBlock;
            }
            else
            {
                return base.GetParent(view);
            }
        }

        /// <summary>
        /// Definition of the persisted element.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public bool IsDataProducedByCard => true;

        /// <summary>
        /// Yields at most one element: empty when DynamicSpectrum is null, otherwise just that
        /// spectrum.
        /// </summary>
        public IEnumerable<ISpectrumDataEntity> SourceSpectrums =>
            DynamicSpectrum == null ? Array.Empty<ISpectrumDataEntity>() : new XmcSpectrumDataEntity[] { DynamicSpectrum };

        public override IEnumerable<ILantariaEntity> SourceEntities => SourceSpectrums;

        [DependsOnProperty(nameof(Parent))]
        public XmcOneSecondSpectralDataAggregationProcessingBlock OneSecondSpectralDataAggregationProcessingBlock => GetValue<XmcOneSecondSpectralDataAggregationProcessingBlock>(nameof(OneSecondSpectralDataAggregationProcessingBlock));

        /// <summary>
        /// Null when the aggregation block or any later member of the chain is null.
        /// </summary>
        public XmcSpectrumDataEntity DynamicSpectrum => OneSecondSpectralDataAggregationProcessingBlock?.DynamicProcessingBlock?.PrincipalProcessing?.Spectrum;

        public override DataType DataType => DataType.Spectrum;


        public override XmcMeasurementMode MeasurementMode => XmcMeasurementMode.Principal;

        public override Rectifier MeasuredDataRectifier => SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;

        public Rectifier PhasePreferredRectifier => SystemRectifierProvider.Phase.PhaseCosLagAllPositive;

        public Rectifier PhaseMeasuredDataRectifier => SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive;

        /// <summary>
        /// Zero, not null, when the spectrum chain is broken.
        /// </summary>
        public int LineCount => DynamicSpectrum?.LineCount ?? 0;

        public bool IsFullSpectrum => false;

        public PhysicalValue MaxFullDisplayValue => this.DefaultMaxFullDisplayValue;

        public PhysicalValue MinFullDisplayValue => DefaultMinFullDisplayValue;

        public PhysicalValue DefaultMaxFullDisplayValue => MeasuredMaxValue;

        public PhysicalValue DefaultMinFullDisplayValue => MeasuredMinValue;

        /// <summary>
        /// Always asks for the principal mode, since MeasurementMode is fixed to Principal here;
        /// the cast reaches the method through the IXmcFrequencyDomainProcessingBlock interface.
        /// </summary>
        public PhysicalValue MeasuredMaxValue => ((IXmcFrequencyDomainProcessingBlock)OneSecondSpectralDataAggregationProcessingBlock).GetAmplitudeMaxFullDisplayValue(MeasurementMode);

        /// <summary>
        /// Zero in the unit of the maximum, so the amplitude range starts at zero: a maximum of 10
        /// in some unit gives a range from 0 to 10 in that unit, and a null maximum gives null.
        /// </summary>
        public PhysicalValue MeasuredMinValue => this.MeasuredMaxValue == null ? null : new PhysicalValue(0, this.MeasuredMaxValue.Unit, true);

        public PhysicalValue FrequencyMaxFullDisplayValue => ((ISpectrumDataEntity)DynamicSpectrum)?.FrequencyMaxFullDisplayValue;

        public PhysicalValue FrequencyMinFullDisplayValue => ((ISpectrumDataEntity)DynamicSpectrum)?.FrequencyMinFullDisplayValue;

        /// <summary>
        /// Both phase limits are taken from the preferred phase rectifier and converted to the
        /// default unit of the phase quantity.
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue => SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

        public PhysicalValue PhaseMinFullDisplayValue => SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

        public bool HasPhase => DynamicSpectrum != null && DynamicSpectrum.HasPhase;
        public string WindowTypeInfo => DynamicSpectrum?.WindowType.ToLocalizedString();

        /// <summary>
        /// Explicit implementation: the aggregated spectrum reports an integration count of zero
        /// through this interface.
        /// </summary>
        int IXmcSpectrumDataEntity.IntegrationCount => 0;

        public override PhysicalQuantity PhysicalQuantity => OneSecondSpectralDataAggregationProcessingBlock?.DynamicProcessingBlock?.GetFrequencyDomainPhysicalQuantity(MeasurementMode);

        public XmcSamplingSettings Sampling => OneSecondSpectralDataAggregationProcessingBlock?.SamplingSettings;
        /// <summary>
        /// Exposes the concrete sampling settings through the interface type; both are null when
        /// the aggregation block is missing.
        /// </summary>
        ISamplingSettings IDynamicDataEntity.Sampling => Sampling;

        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            return DynamicSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);
        }

        public override string AutoUserId
        {
            get
            {
                var builder = new StringBuilder("$");
                // Siblings are all entities of this type under the same processing block, sorted
                // by measurement mode to fix their numbering.
                var siblings = ProcessingBlock?.GetEntities<XmcOneSecondSpectralDataAggregationSpectrumDataEntity>().Values.OrderBy(sp => sp.MeasurementMode).ToList();
                // A single sibling, or none found, leaves the id as just "$"; with three siblings,
                // the one at sorted position 1 gets "$2".
                if (siblings?.Count > 1)
                {
                    builder.Append((siblings.IndexOf(this) + 1).ToString("D"));
                }
                return builder.ToString();
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Each of these four checks adds a warning-level result when its display limit is
            // null; the amplitude minimum is null exactly when the maximum is.
            this.ValidateProperty(sp => sp.MinFullDisplayValue, ValidationResultLevel.Warning, global::ch.AlraBex.Lantaria.Configuration.Validation.Xmc.XmcManagedResources.AlarmDataEntityMinFullDisplayValueNull, Singleton<Common.Configuration.Validation.Validators.NotNullValidator<XmcOneSecondSpectralDataAggregationSpectrumDataEntity, PhysicalValue>>.Instance, results);
            this.ValidateProperty(sp => sp.MaxFullDisplayValue, ValidationResultLevel.Warning, global::ch.AlraBex.Lantaria.Configuration.Validation.Xmc.XmcManagedResources.AlarmDataEntityMaxFullDisplayValueNull, Singleton<Common.Configuration.Validation.Validators.NotNullValidator<XmcOneSecondSpectralDataAggregationSpectrumDataEntity, PhysicalValue>>.Instance, results);
            this.ValidateProperty(sp => sp.FrequencyMinFullDisplayValue, ValidationResultLevel.Warning, global::ch.AlraBex.Lantaria.Configuration.Validation.Xmc.XmcManagedResources.AlarmDataEntityFrequencyMinFullDisplayValueNull, Singleton<Common.Configuration.Validation.Validators.NotNullValidator<XmcOneSecondSpectralDataAggregationSpectrumDataEntity, PhysicalValue>>.Instance, results);
            this.ValidateProperty(sp => sp.FrequencyMaxFullDisplayValue, ValidationResultLevel.Warning, global::ch.AlraBex.Lantaria.Configuration.Validation.Xmc.XmcManagedResources.AlarmDataEntityFrequencyMaxFullDisplayValueNull, Singleton<Common.Configuration.Validation.Validators.NotNullValidator<XmcOneSecondSpectralDataAggregationSpectrumDataEntity, PhysicalValue>>.Instance, results);
        }

        public XmcOneSecondSpectralDataAggregationSpectrumDataEntity() { }

        private XmcOneSecondSpectralDataAggregationSpectrumDataEntity(Guid id) : base(id) { }

        /// <summary>
        /// Returns null when the aggregation block is missing or is not of the requested type T.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return OneSecondSpectralDataAggregationProcessingBlock as T;
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            base.FillMetaData(collection);
            // The base metadata stays first, and the four spectrum-specific items are appended
            // after it.
            collection.Add(XmcMetaData.SamplingMode);
            collection.Add(XmcMetaData.Bandwidth);
            collection.Add(XmcMetaData.SpectrumResolution);
            collection.Add(XmcMetaData.WindowType);
        }

        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            switch (link)
            {

                // The source is the dynamic spectrum alone, added only if it is of type T and
                // passes the filter.
                case DataEntityLink.ExtractionSource:
                    if (DynamicSpectrum is T spectrum && filter(spectrum))
                    {
                        entities.Add(spectrum);
                    }
                    break;
                case DataEntityLink.ExtractionResult:
                    if (ProcessingBlock != null)
                    {
                        // Concatenates the entity lists of every frequency-domain extraction on
                        // the processing block into one sequence, then keeps those of type T that
                        // pass the filter; OfType skips other extraction types.
                        var processingBlockEntities = ProcessingBlock.Extractions
                            .OfType<XmcFrequencyDomainExtraction>()
                            .Select(e => e.Entities)
                            .Cast<IEnumerable<XmcMachineStaticDataEntity>>()
                            .AggregateSafe((e1, e2) =>
                            {
                                // Copies the running sequence into a new list before appending, so
                                // each step works on a fresh list rather than changing e1 in
                                // place.
                                var list = e1.ToList();
                                list.AddRange(e2);
                                return list;
                            })
                            .OfType<T>()
                            .Where(e => filter(e));
                        entities.AddRange(processingBlockEntities);
                    }
                    break;
                // Any other link kind is resolved by the base class.
                default:
                    base.GetLinkedDataEntities(link, filter, entities);
                    break;
            }
        }
    }
}
