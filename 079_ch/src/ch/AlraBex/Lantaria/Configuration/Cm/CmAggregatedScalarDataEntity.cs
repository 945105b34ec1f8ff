/*
 * Serves an aggregated scalar value whose physical quantity, processing block, source entities and
 * default display range all come from its Extraction. Its display range can be overridden by
 * custom minimum and maximum values, which take effect only while UseCustomFullDisplayValues is
 * set. The static constructor registers the two custom-value backing fields and the flag for
 * persistence. The measured-data rectifier is looked up by matching the extraction band against
 * the extraction info of an input spectrum. Validation and copying both work through the public
 * range properties rather than the backing fields.
 */
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents an aggregated scalar data entity in the Combustion Monitoring (Cm) configuration.
    /// </summary>
    /// <remarks>This class serves as a base for aggregated scalar data entities, encapsulating common
    /// properties and behaviors required for their definition and operation within the Cm configuration framework. It
    /// inherits from <see cref="CmScalarDataEntity"/> and implements <see cref="ICmAggregatedValueDataEntity"/>,
    /// providing additional functionality specific to aggregated values.</remarks>
    [NonAggregatedNodeDataMember(Name = CmNodeDataMemberNames.AggregatedValue)]
    [LantariaXmlSerializable(ContributesToSharedSchema = true)]
    public partial class CmAggregatedScalarDataEntity : CmScalarDataEntity, ICmAggregatedValueDataEntity
    {
        /// <summary>
        /// Built once in the static constructor and chained to the CmScalarDataEntity definition,
        /// so the base members persist alongside the three declared here.
        /// </summary>
        public static readonly PersistedElementDefinition<CmAggregatedScalarDataEntity> PersistanceDefinition;

        /// <summary>
        /// Holds the raw stored value. Persistence reads and writes it directly, bypassing the
        /// matching done by the public getter.
        /// </summary>
        private PhysicalValue _customMinFullDisplayValue;
        private PhysicalValue _customMaxFullDisplayValue;
        /// <summary>
        /// Created by Initialize, which both instance constructors call, so ScalarComponents always
        /// returns a one-element array holding this component.
        /// </summary>
        private CmScalarComponent _scalarComponent;

        protected override ConfigurationNodeType NodeType
        {
            get { return CmConfigurationNodeTypeProvider.AggregatedValue; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            get { return new[] { _scalarComponent }; }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get
            {
                // With no input spectra there is nothing to derive a rectifier from.
                if (Extraction.ProcessingBlock.InputSpectra.Count == 0)
                {
                    return null;
                }

                // Entries whose SpectrumDataEntity is null are skipped, and only the first
                // remaining entry is consulted.
                CmSpectrumDataEntityEntry firstSpectrum =
                    Extraction.ProcessingBlock.InputSpectra.FirstOrDefault(s => s.SpectrumDataEntity != null);
                if (firstSpectrum != null)
                {
                    IEnumerable<FrequencyDomainExtractionInfo> availableExtractionInfo =
                        CmAdapter.GetFrequencyDomainExtractionInfo(firstSpectrum.SpectrumDataEntity);

                    FrequencyDomainExtractionInfo extractionInfo;
                    // If no available extraction info matches the band, the property falls through
                    // and returns null.
                    if (FrequencyDomainExtractionValidator.TryGetExtractionInfoForBand(Extraction.Band, availableExtractionInfo, out extractionInfo))
                    {
                        return extractionInfo.Rectifier;
                    }
                }

                return null;
            }
        }

        public PhysicalValue CustomMinFullDisplayValue
        {
            get
            {
                // Passes the stored value, the current quantity and a fallback that yields
                // DefaultMinFullDisplayValue, so whatever the helper returns is what callers and
                // CopyFrom see.
                return GetMatchingPhysicalValue(
                    _customMinFullDisplayValue,
                    PhysicalQuantity,
                    x => DefaultMinFullDisplayValue);
            }
            set
            {
                _customMinFullDisplayValue = value;
            }
        }

        public PhysicalValue CustomMaxFullDisplayValue
        {
            get
            {
                // Same pattern as the minimum, with DefaultMaxFullDisplayValue as the fallback.
                return GetMatchingPhysicalValue(
                    _customMaxFullDisplayValue,
                    PhysicalQuantity,
                    x => DefaultMaxFullDisplayValue);
            }
            set
            {
                _customMaxFullDisplayValue = value;
            }
        }

        public PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                // PhysicalQuantity is null whenever Extraction is null, so this also covers a
                // missing extraction.
                if (PhysicalQuantity == null)
                {
                    return null;
                }

                // The default minimum is always zero, expressed in the quantity's default unit.
                return new PhysicalValue(0, PhysicalQuantity.DefaultUnit, true);
            }
        }

        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                if (PhysicalQuantity == null)
                {
                    return null;
                }

                // Reaching this line implies a non-null quantity and therefore a non-null
                // Extraction. Unlike the fixed zero minimum, the maximum follows the extraction.
                return Extraction.MaxFullDisplayValue;
            }
        }

        public override PhysicalValue MaxFullDisplayValue
        {
            get
            {
                // With the flag off, the extraction's own maximum is returned directly and the
                // custom value is ignored even if one is stored.
                return UseCustomFullDisplayValues ? CustomMaxFullDisplayValue : Extraction.MaxFullDisplayValue;
            }
        }

        public override PhysicalValue MinFullDisplayValue
        {
            get
            {
                return UseCustomFullDisplayValues ? CustomMinFullDisplayValue : Extraction.MinFullDisplayValue;
            }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            // The null-conditional lets a missing extraction propagate as a null quantity, which
            // both Default properties turn into null.
            get { return Extraction?.PhysicalQuantity; }
        }

        /// <summary>
        /// The flag is excluded from XML and data-contract serialization, but it is still persisted
        /// through its property definition in the static constructor.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public bool UseCustomFullDisplayValues { get; set; }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            // Yields null when either Extraction or its Processing is missing.
            get { return Extraction?.Processing?.SourceEntities; }
        }

        public CmAggregatedScalarDataEntity()
        {
            Initialize();
        }

        public CmAggregatedScalarDataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        protected override T GetProcessingBlock<T>()
        {
            // Returns null both when there is no extraction and when its block is not a T.
            return Extraction?.ProcessingBlock as T;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Raises a warning when the effective maximum is below the effective minimum,
            // comparing whichever range the flag currently selects.
            this.ValidateProperty(
                e => e.MaxFullDisplayValue,
                ValidationResultLevel.Warning,
                CmValidationResultMessageProvider.InvalidFullDisplayRange,
                "MaxFullDisplayValues",
                new ComparisonWithValidator<CmAggregatedScalarDataEntity, PhysicalValue>(
                    ComparisonOperator.GreaterOrEquals,
                    e => e.MinFullDisplayValue,
                    "MinFullDisplayValues"),
                results);

            // Each bound gets its own not-null check, so a missing extraction or quantity surfaces
            // as a warning rather than an error.
            this.ValidateProperty(
                e => e.MaxFullDisplayValue,
                ValidationResultLevel.Warning,
                "MaxFullDisplayValues",
                NotNullValidator<CmAggregatedScalarDataEntity, PhysicalValue>.Instance,
                results);

            this.ValidateProperty(
                e => e.MinFullDisplayValue,
                ValidationResultLevel.Warning,
                "MinFullDisplayValues",
                NotNullValidator<CmAggregatedScalarDataEntity, PhysicalValue>.Instance,
                results);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base members are copied first, and the fields declared here are copied only when the
            // source has the same type.
            base.CopyFrom(sourceNode, cloneManager);

            CmAggregatedScalarDataEntity sourceCast = sourceNode as CmAggregatedScalarDataEntity;
            if (sourceCast != null)
            {
                UseCustomFullDisplayValues = sourceCast.UseCustomFullDisplayValues;
                // These go through the source's public getters, so the copy receives the values
                // already resolved by GetMatchingPhysicalValue, not the source's raw fields.
                CustomMaxFullDisplayValue = sourceCast.CustomMaxFullDisplayValue;
                CustomMinFullDisplayValue = sourceCast.CustomMinFullDisplayValue;
            }
        }

        private void Initialize()
        {
            // Each entity owns a single component bound to itself.
            _scalarComponent = new CmScalarComponent(this);
        }

        static CmAggregatedScalarDataEntity()
        {
            // The two custom values bind to the backing fields, while the flag binds through its
            // auto-property.
            var propertyDefinitions = new IPropertyDefinition<CmAggregatedScalarDataEntity>[]
            {
                new ObjectDefinition<CmAggregatedScalarDataEntity, PhysicalValue>(
                    "CustomMinFullDisplayValue",
                    n => n._customMinFullDisplayValue,
                    (n, v) => n._customMinFullDisplayValue = v,
                    true),
                new ObjectDefinition<CmAggregatedScalarDataEntity, PhysicalValue>(
                    "CustomMaxFullDisplayValue",
                    n => n._customMaxFullDisplayValue,
                    (n, v) => n._customMaxFullDisplayValue = v,
                    true),
                new ObjectDefinition<CmAggregatedScalarDataEntity, bool>(
                    CmPropertyNames.UseCustomFullDisplayValues,
                    n => n.UseCustomFullDisplayValues,
                    (n, v) => n.UseCustomFullDisplayValues = v,
                    true)
            };

            // The factory uses the Guid constructor, so loaded instances keep their persisted
            // identity and still get their scalar component.
            PersistanceDefinition = new PersistedElementDefinition<CmAggregatedScalarDataEntity>(
                "CmAggregatedValueExtended",
                propertyDefinitions,
                id => new CmAggregatedScalarDataEntity(id),
                CmScalarDataEntity.PersistanceDefinition,
                null);
        }
    }
}
