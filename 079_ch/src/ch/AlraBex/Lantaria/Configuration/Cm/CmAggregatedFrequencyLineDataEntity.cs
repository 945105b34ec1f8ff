/*
 * Exposes a frequency line whose values come from an aggregated extraction, and adds an optional
 * user-defined display range that can replace the range the extraction reports. Persistence stores
 * the two custom limits and the flag that selects them, and passes the base frequency-line
 * definition along with them. The effective bounds are chosen by UseCustomFullDisplayValues: when
 * it is set, the custom values are used, with the defaults offered as a fallback; otherwise the
 * extraction's own bounds are used. Validation requires both effective bounds to be non-null and
 * the maximum to be greater than the minimum. The rectifier is taken from the extraction info of
 * the first input spectrum that has a data entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    public class CmAggregatedFrequencyLineDataEntity : CmFrequencyLineDataEntity, ICmAggregatedValueDataEntity
    {
        /// <summary>
        /// The custom limits are read and written through the backing fields rather than the
        /// properties, so what is stored is the raw value, which may be null, and never the
        /// resolved default.
        /// </summary>
        public static readonly PersistedElementDefinition<CmAggregatedFrequencyLineDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<
                CmAggregatedFrequencyLineDataEntity>(
                "AggregatedFrequencyLineDataEntity",
                new ObjectDefinition<CmAggregatedFrequencyLineDataEntity, PhysicalValue>(
                    "CustomMinFullDisplayValue",
                    n => n._customMinFullDisplayValue,
                    (n, v) => n._customMinFullDisplayValue = v,
                    true),
                new ObjectDefinition<CmAggregatedFrequencyLineDataEntity, PhysicalValue>(
                    "CustomMaxFullDisplayValue",
                    n => n._customMaxFullDisplayValue,
                    (n, v) => n._customMaxFullDisplayValue = v,
                    true),
                new ObjectDefinition<CmAggregatedFrequencyLineDataEntity, bool>(
                    "UseCustomFullDisplayValues",
                    n => n.UseCustomFullDisplayValues,
                    (n, v) => n.UseCustomFullDisplayValues = v, true),
                lantariaId => new CmAggregatedFrequencyLineDataEntity(lantariaId),
                CmFrequencyLineDataEntity.PersistanceDefinition,
                null);


        private PhysicalValue _customMinFullDisplayValue;
        private PhysicalValue _customMaxFullDisplayValue;
        private CmFrequencyLineAmplitudeScalarComponent _amplitudeScalarComponent;
        private CmFrequencyLineFrequencyScalarComponent _frequencyScalarComponent;

        /// <summary>
        /// Both components are created in Initialize, which both constructors call, so this array
        /// is filled once construction has finished.
        /// </summary>
        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            get
            {
                return new IScalarComponent[] { _amplitudeScalarComponent,_frequencyScalarComponent };
            }
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return CmConfigurationNodeTypeProvider.AggregatedValue;
            }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public PhysicalValue CustomMinFullDisplayValue
        {
            // The fallback lambda ignores its argument and yields the current default. Whether the
            // stored value or that default is returned depends on GetMatchingPhysicalValue and the
            // current PhysicalQuantity.
            get => GetMatchingPhysicalValue(_customMinFullDisplayValue, this.PhysicalQuantity, x=>DefaultMinFullDisplayValue);
            set => _customMinFullDisplayValue = value;
        }
        public PhysicalValue CustomMaxFullDisplayValue
        {
            get => GetMatchingPhysicalValue(_customMaxFullDisplayValue, this.PhysicalQuantity, x => DefaultMaxFullDisplayValue);
            set => _customMaxFullDisplayValue = value;
        }
        public PhysicalValue DefaultMinFullDisplayValue
        {
            // The default minimum is zero in the quantity's default unit. It is null while no
            // quantity is set.
            get => PhysicalQuantity == null ? null: new PhysicalValue(0f, PhysicalQuantity.DefaultUnit, true);
        }
        public PhysicalValue DefaultMaxFullDisplayValue
        {
            // The default maximum reuses the extraction's maximum, but it is null while no
            // quantity is set.
            get => PhysicalQuantity == null ? null : Extraction.MaxFullDisplayValue;
        }
        /// <summary>
        /// When the flag is off, the stored custom values are kept but ignored, and both bounds
        /// come straight from Extraction.
        /// </summary>
        public override PhysicalValue MaxFullDisplayValue => UseCustomFullDisplayValues ? CustomMaxFullDisplayValue : Extraction.MaxFullDisplayValue;

        public override PhysicalValue MinFullDisplayValue => UseCustomFullDisplayValues ? CustomMinFullDisplayValue : Extraction.MinFullDisplayValue;

        public bool UseCustomFullDisplayValues { get; set; }

        public override Rectifier MeasuredDataRectifier
        {
            get
            {
                // Returns null when there are no input spectra, when none of them has a data
                // entity, or when no extraction info matches the band.
                if(Extraction.ProcessingBlock.InputSpectra.Count == 0)
                {
                    return null;
                }
                // Only the first spectrum that has a data entity is consulted; any later spectra
                // do not affect the rectifier.
                var sde = Extraction.ProcessingBlock.InputSpectra.FirstOrDefault(s => s.SpectrumDataEntity != null);
                if(sde != null)
                {
                    var infos = Lantaria.Cm.Adapter.CmAdapter.GetFrequencyDomainExtractionInfo(sde.SpectrumDataEntity);
                    Lantaria.Cm.Adapter.FrequencyDomainExtractionInfo info;
                    // Picks the info whose band matches Extraction.Band.
                    if(FrequencyDomainExtractionValidator.TryGetExtractionInfoForBand(Extraction.Band,infos,out info))
                    {
                        return info.Rectifier;
                    }
                }
                return null;
            }
        }

        public override IEnumerable<Common.Configuration.Items.ILantariaEntity> SourceEntities => Extraction.Processing.SourceEntities;

        public CmAggregatedFrequencyLineDataEntity() : base()
        {
            Initialize();
        }
        public CmAggregatedFrequencyLineDataEntity(Guid id) : base(id)
        {
            Initialize();
        }

        protected override T GetProcessingBlock<T>()
        {
            // Yields null when Extraction is null or when its processing block is not of type T.
            return Extraction?.ProcessingBlock as T;
        }
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // The comparison is strict, so a range with min 0 and max 0 fails. Only this check
            // passes a message from the message provider.
            this.ValidateProperty(
                    e => e.MaxFullDisplayValue,
                    ValidationResultLevel.ActivationError,
                    CmValidationResultMessageProvider.InvalidFullDisplayRange,
                    "DisplayMaxIsMinCheck",
                    new ComparisonWithValidator<CmAggregatedFrequencyLineDataEntity, PhysicalValue>(ComparisonOperator.Greater, e => e.MinFullDisplayValue, "MinFullDisplay"),
                    results);

            // The null checks are separate from the comparison so that a missing bound is reported
            // on its own.
            this.ValidateProperty(
                e => e.MaxFullDisplayValue,
                        ValidationResultLevel.ActivationError,
                        "DisplayMaxIsMinCheck",
                        NotNullValidator<CmAggregatedFrequencyLineDataEntity, PhysicalValue>.Instance,
                        results);

            this.ValidateProperty(
                e => e.MinFullDisplayValue,
                ValidationResultLevel.ActivationError,
                "MinFullDisplay",
                NotNullValidator<CmAggregatedFrequencyLineDataEntity, PhysicalValue>.Instance,
                results);

        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // If the source is not an aggregated frequency line, only the base state is copied.
            base.CopyFrom(sourceNode, cloneManager);
            var source = sourceNode as CmAggregatedFrequencyLineDataEntity;
            if(source != null)
            {
                this.UseCustomFullDisplayValues = source.UseCustomFullDisplayValues;
                // The values are read through the source's public getters, so the copy receives
                // what GetMatchingPhysicalValue resolves for the source, which can be a default
                // rather than the raw field.
                this.CustomMaxFullDisplayValue = source.CustomMaxFullDisplayValue;
                this.CustomMinFullDisplayValue = source.CustomMinFullDisplayValue;
            }
        }

        /// <summary>
        /// Each scalar component is given this entity so it can read its values from it.
        /// </summary>
        private void Initialize()
        {
            this._amplitudeScalarComponent = new CmFrequencyLineAmplitudeScalarComponent(this);
            this._frequencyScalarComponent = new CmFrequencyLineFrequencyScalarComponent(this); 
        }
    }
}
