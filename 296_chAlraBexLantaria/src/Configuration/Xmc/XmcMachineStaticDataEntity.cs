/*
 * Base for machine static data entities bound to an extraction, holding averaging settings, a sort
 * index and an optional custom full display range. It reaches its extraction through the
 * Extraction value, and from there its processing block and its parent in the hardware view.
 * Subclasses supply AmplitudeComponentOutputIndex, which the default full display lookups pass to
 * the extraction. The effective range is the custom value when enabled and resolvable, else the
 * extraction default. It also builds an automatic user id from the extraction's position, finds
 * linked source spectra, waveforms or shaft centerline entities, validates the averaging
 * parameter, and persists its settings chained to the XmcStaticDataEntity definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Defines the static data entity. This entity holds the parameter of the averaging, the custom 
    /// fulldisplay values and allow to convert measurement to absolutes/relatives values.
    /// </summary>
    public abstract class XmcMachineStaticDataEntity : XmcStaticDataEntity, ICustomFullDisplayRangeDataEntity
    {
        /// <summary>
        /// Value that marks an input index with no output selected.
        /// </summary>
        protected const int INPUT_ID_NONE = -1;

        protected const string ExtractionValueName = "Extraction";

        /// <summary>
        /// Raw custom limits as set or loaded; the public getters resolve them against the current
        /// physical quantity, while copying and persistence use these fields directly.
        /// </summary>
        private PhysicalValue _customMaxFullDisplayValue;
        private PhysicalValue _customMinFullDisplayValue;

        public static readonly PersistedElementDefinition<XmcMachineStaticDataEntity> PersistanceDefinition;

        /// <summary>
        /// Number of device outputs the entity uses; the scalar subclass returns 1.
        /// </summary>
        internal abstract int DeviceOutputCount { get; }

        /// <summary>
        /// Index of the extraction output whose physical quantity and default full display range
        /// describe this entity; each subclass chooses it.
        /// </summary>
        protected abstract int AmplitudeComponentOutputIndex { get; }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;


        /// <summary>
        /// Gets the associate 
        /// <see cref="XmcExtractionProcessing"/>
        /// .
        /// </summary>
        [DependsOnProperty("Parent")]
        public XmcExtractionProcessing Extraction => GetValue<XmcExtractionProcessing>("Extraction");

        /// <summary>
        /// Gets or sets the <see cref="XmcStaticDataEntity"/> averaging.
        /// </summary>
        /// <value>
        /// The averaging.
        /// </value>
        public bool AveragingEnabled { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="XmcStaticDataEntity"/> averaging parameter.
        /// </summary>
        public float AveragingParameter { get; set; }

        /// <summary>
        /// Enables the custom full display values.
        /// </summary>
        public bool UseCustomFullDisplayValues { get; set; }

        public PhysicalValue CustomMinFullDisplayValue
        {
            // The stored value and the current PhysicalQuantity go to GetMatchingPhysicalValue,
            // with the default minimum supplied as the fallback.
            get { return GetMatchingPhysicalValue(_customMinFullDisplayValue, PhysicalQuantity, q => DefaultMinFullDisplayValue);}
            set { _customMinFullDisplayValue = value; }
        }

        public PhysicalValue CustomMaxFullDisplayValue
        {
            get { return GetMatchingPhysicalValue(_customMaxFullDisplayValue, PhysicalQuantity, q => DefaultMaxFullDisplayValue); }
            set { _customMaxFullDisplayValue = value; }
        }

        public PhysicalValue DefaultMinFullDisplayValue
        {
            // Null when the entity has no physical quantity or no extraction; otherwise the
            // extraction's default for AmplitudeComponentOutputIndex.
            get { return (PhysicalQuantity != null) ? Extraction?.GetDefaultMinFullDisplayValue(AmplitudeComponentOutputIndex) : null;}
        }

        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get { return (PhysicalQuantity != null) ? Extraction?.GetDefaultMaxFullDisplayValue(AmplitudeComponentOutputIndex) : null; }
        }

        /// <summary>
        /// Builds "S", then the extraction's one-based position in its block padded to two digits,
        /// then a letter suffix when the extraction has several entities, or "S_" without a block.
        /// </summary>
        public override string AutoUserId
        {
            get
            {
                var autoUserIdBuilder = new StringBuilder("S");

                if (Extraction?.ProcessingBlock == null)
                {
                    autoUserIdBuilder.Append("_");
                }
                else
                {
                    // Example: the third extraction by SortIndex gives "S03"; an extraction
                    // missing from the list gives IndexOf -1 and so "S00".
                    autoUserIdBuilder.Append((Extraction.ProcessingBlock.Extractions.OrderBy(e => e.SortIndex).ToList().IndexOf(Extraction) + 1).ToString("00"));

                    // Gets each other data entities have the same extraction parent
                    var otherDataEntities = Extraction.Entities.OrderBy(e => e.SortIndex).ToList();

                    //More that one output? We add a char
                    if (otherDataEntities.Count > 1)
                    {
                        // Example: the second of two entities appends GetIndexToChars(1, 2); a
                        // lone entity gets no suffix.
                        autoUserIdBuilder.Append(AutoNaming.GetIndexToChars(otherDataEntities.IndexOf(this), otherDataEntities.Count));
                    }
                }

                return autoUserIdBuilder.ToString();
            }
        }

        public int SortIndex { get; set; }

        protected XmcMachineStaticDataEntity()
        {
            // Both constructors start averaging with a parameter of 3.
            AveragingParameter = 3f;
        }

        protected XmcMachineStaticDataEntity(Guid id)
            : base(id)
        {
            AveragingParameter = 3f;
        }

        /// <summary>
        /// The raw custom fields are copied rather than the getter results, so fallback defaults
        /// are not frozen into the copy.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var source = sourceNode as XmcMachineStaticDataEntity;
            if (source != null)
            {
                AveragingParameter = source.AveragingParameter;
                AveragingEnabled = source.AveragingEnabled;
                SortIndex = source.SortIndex;
                _customMinFullDisplayValue = source._customMinFullDisplayValue;
                _customMaxFullDisplayValue = source._customMaxFullDisplayValue;
                UseCustomFullDisplayValues = source.UseCustomFullDisplayValues;
            }
        }

        /// <summary>
        /// Gets the processing block of the extraction.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return Extraction?.ProcessingBlock as T;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // The extraction is added after the base parents.
            parents.Add(Extraction);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the hardware view the extraction is the parent; other views defer to the base.
            return (view.Equals(ConfigurationView.Hardware)) ? Extraction : base.GetParent(view);
        }

        /// <summary>
        /// The custom maximum wins only when enabled and resolved to a non-null value; example:
        /// enabled but resolving to null still returns the extraction default.
        /// </summary>
        protected override PhysicalValue GetMaxFullDisplayValue()
        {
            if (UseCustomFullDisplayValues)
            {
                var customFullDisplayX = CustomMaxFullDisplayValue;
                if (customFullDisplayX != null)
                {
                    return customFullDisplayX;
                }
            }
            return DefaultMaxFullDisplayValue;
        }

        protected override PhysicalValue GetMinFullDisplayValue()
        {
            if (UseCustomFullDisplayValues)
            {
                var customFullDisplayX = CustomMinFullDisplayValue;
                if (customFullDisplayX != null)
                {
                    return customFullDisplayX;
                }
            }
            return DefaultMinFullDisplayValue;
        }

        /// <summary>
        /// Collects linked entities of type T that pass the filter, with the lookup chosen by link
        /// kind.
        /// </summary>
        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            switch (link)
            {
                case DataEntityLink.ExtractionSource:
                    var extraction = Extraction;

                    // Dynamic blocks give the principal spectrum for frequency-domain extractions
                    // and the principal waveform for time-domain or DC ones, and throw for other
                    // extraction types.
                    switch (extraction.ProcessingBlock)
                    {
                        case XmcDynamicProcessingBlock dynPb:
                            switch (extraction)
                            {
                                case XmcFrequencyDomainExtraction _:
                                    var spectrum = dynPb.PrincipalProcessing?.Spectrum;

                                    if (spectrum is T castedSpectrumn && filter(castedSpectrumn))
                                    {
                                        entities.Add(castedSpectrumn);
                                    }
                                    break;

                                case XmcTimeDomainExtraction _:
                                case XmcDcExtraction _:
                                    var waveform = dynPb.PrincipalProcessing?.Waveform;
                                    if (waveform is T castedWaveform && filter(castedWaveform))
                                    {
                                        entities.Add(castedWaveform);
                                    }
                                    break;

                                default:
                                    throw new NotSupportedException();
                            }
                            break;

                        // Dual-shaft absolute blocks accept only frequency-domain extractions and
                        // give their principal spectrum; other block types add nothing.
                        case XmcDualShaftAbsoluteProcessingBlock dalAbsPb:
                            if (!(extraction is XmcFrequencyDomainExtraction))
                            {
                                throw new NotSupportedException();
                            }

                            var principalSpectrum = dalAbsPb.PrincipalSpectrum;

                            if (principalSpectrum is T castedSpectrum && filter(castedSpectrum))
                            {
                                entities.Add(castedSpectrum);
                            }
                            break;
                    }
                    break;
                case DataEntityLink.ExtractionResult:
                    // Joins the entities of every dual-shaft relative block on the same card, then
                    // keeps shaft centerline entities whose X or Y gap has this entity's
                    // Identifier.
                    if (ProcessingBlock?.Card != null)
                    {
                        entities.AddRange(
                            ProcessingBlock.Card
                                .ProcessingBlocks.OfType<XmcDualShaftRelativeProcessingBlock>()
                                .Select(pb => pb.Entities)
                                .Cast<IEnumerable<IXmcDualShaftRelativeDataEntity>>()
                                .AggregateSafe((e1, e2) =>
                                {
                                    var list = e1.ToList();
                                    list.AddRange(e2);
                                    return list;
                                })
                                .OfType<XmcShaftCenterlineDataEntity>()
                                .Where(e => e.XGap.Identifier.Equals(Identifier) ||
                                e.YGap.Identifier.Equals(Identifier))
                                .OfType<T>()
                                .Where(e => filter(e)));
                    }
                    break;
                default:
                   base.GetLinkedDataEntities(link, filter, entities);
                    break;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The averaging parameter is checked only while averaging is enabled, and a failure is
            // reported as an activation error.
            if (AveragingEnabled)
            {
                this.ValidateProperty(
                    e => e.AveragingParameter,
                    ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.DataEntityAverageParameterLessThanOne,
                    nameof(AveragingParameter),
                    new ComparisonValidator<XmcMachineStaticDataEntity, float>(ComparisonOperator.Less, 1f),
                    results);
            }
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            base.FillMetaData(collection);

            // Band start and stop metadata are added only for frequency-domain extractions.
            if (Extraction is XmcFrequencyDomainExtraction)
            {
                collection.Add(XmcMetaData.BandStart);
                collection.Add(XmcMetaData.BandStop);
            }
        }

        static XmcMachineStaticDataEntity()
        {
            // The custom limits are persisted through their private fields, so stored values are
            // saved rather than resolved defaults; the XmcStaticDataEntity definition is chained
            // in, and the subclass definition chains to this one.
            var definition = new PersistedElementDefinition<XmcMachineStaticDataEntity>(
                "XmcMachineStaticDataEntity",
                new IPropertyDefinition<XmcMachineStaticDataEntity>[]
                {
                    new ObjectDefinition<XmcMachineStaticDataEntity, bool>(
                        "AveragingEnabled",
                        n => n.AveragingEnabled,
                        (n, v) => n.AveragingEnabled = v),
                    new ObjectDefinition<XmcMachineStaticDataEntity, float>(
                        "AveragingParameter",
                        n => n.AveragingParameter,
                        (n, v) => n.AveragingParameter = v),
                    new ObjectDefinition<XmcMachineStaticDataEntity, bool>(
                        "UseCustomFullDisplayValues",
                        n => n.UseCustomFullDisplayValues,
                        (n, v) => n.UseCustomFullDisplayValues = v),
                    new ObjectDefinition<XmcMachineStaticDataEntity, PhysicalValue>(
                        "_customMinFullDisplayValue",
                        n => n._customMinFullDisplayValue,
                        (n, v) => n._customMinFullDisplayValue = v),
                    new ObjectDefinition<XmcMachineStaticDataEntity, PhysicalValue>(
                        "_customMaxFullDisplayValue",
                        n => n._customMaxFullDisplayValue,
                        (n, v) => n._customMaxFullDisplayValue = v),
                    new ObjectDefinition<XmcMachineStaticDataEntity, int>(
                        "SortIndex",
                        n => n.SortIndex,
                        (n, v) => n.SortIndex = v)
                },
                XmcStaticDataEntity.PersistanceDefinition);

            PersistanceDefinition = definition;
        }
    }
}
