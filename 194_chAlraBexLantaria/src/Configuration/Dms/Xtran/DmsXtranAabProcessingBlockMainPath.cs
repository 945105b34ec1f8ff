/*
 * Holds the settings of the main path of an AAB processing block: a high-pass filter, a low-pass
 * filter and a collection of integrated time-domain extractions that are this node's only
 * children. Each filter setting is kept in a private backing field. It is read through a property
 * that returns either a fixed ISO 2954 preset, when Iso2954Compatible is set, or the stored value,
 * which GetAndAdaptValue swaps for a default when it is null or has the wrong units group. While
 * the preset is active, the setters do nothing. ValidateNode checks each setting against the
 * DmsXtranBandFiltering ranges, then checks the ratio of the low-pass cutoff to the high-pass
 * cutoff against a limit chosen from the extractions' integration counts. The static constructor
 * builds the presets and the persistence definition, which reads and writes through the public
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranAabProcessingBlockMainPath : DmsXtranAabProcessingBlockPath, IDmsXtranIntegratedTimeDomainExtractionParent
    {
        #region [constants]
        /// <summary>
        /// These are upper limits on the low-pass cutoff divided by the high-pass cutoff, as chosen
        /// in ValidateNode. The limit is 100 when any extraction integrates more than once.
        /// Otherwise it is 500 when the high-pass cutoff is below the 3 Hz trigger, and 1000 in all
        /// other cases.
        /// </summary>
        private const float HP_LP_MAX_RATIO_2_INTEGRATIONS = 100f;
        private const float HP_LP_MAX_RATIO_HP_BELOW_3_HZ = 500f;
        /// <summary>
        /// The static constructor also uses this value as the ISO 2954 low-pass cutoff, giving 1000
        /// Hz.
        /// </summary>
        private const float HP_LP_MAX_RATIO = 1000.0f;
        #endregion

        #region Fields

        #region non-indexes persisted properties
        //adaptable properties
        [DefaultValue(true)]
        private bool _highPassEnabled = true;
        /// <summary>
        /// These stored custom filter settings stay null until they are set or until the matching
        /// getter replaces them with a default. The property setters leave them alone while
        /// Iso2954Compatible is true, so turning the flag off brings back the earlier custom
        /// values.
        /// </summary>
        private PhysicalValue _highPassCutOffFrequency;
        private PhysicalValue _highPassTransitionBandwidthSlope;
        private PhysicalValue _highPassCutOffFrequencyAttenuation;
        [DefaultValue(true)]
        private bool _lowPassEnabled = true;
        private PhysicalValue _lowPassCutOffFrequency;
        private PhysicalValue _lowPassTransitionBandwidthSlope;
        private PhysicalValue _lowPassCutOffFrequencyAttenuation;
        #endregion

        #region ISO 2954 fields

        /// <summary>
        /// These are the fixed presets that the filter getters return while Iso2954Compatible is
        /// true. The static constructor builds them once.
        /// </summary>
        private static readonly PhysicalValue _iso2954HighPassCutOffFrequency;
        private static readonly PhysicalValue _iso2954HighPassTransitionBandwidthSlope;
        private static readonly PhysicalValue _iso2954HighPassCutOffFrequencyAttenuation;
        private static readonly PhysicalValue _iso2954LowPassCutOffFrequency;
        private static readonly PhysicalValue _iso2954LowPassTransitionBandwidthSlope;
        private static readonly PhysicalValue _iso2954LowPassCutOffFrequencyAttenuation;

        #endregion

        #region hp and lp cutoff frequencies limits
        /// <summary>
        /// This is the 3 Hz threshold. If no extraction integrates more than once, a high-pass
        /// cutoff below it lowers the allowed ratio limit from 1000 to 500.
        /// </summary>
        private static readonly PhysicalValue _highPassCutOffFrequencyTriggerRatio;
        #endregion

        #endregion

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranAabProcessingBlockMainPath;

        /// <summary>
        /// Both constructors store a new, empty extraction collection through SetValue, so
        /// Extractions is not null once construction ends. The persistence factory uses the Guid
        /// overload.
        /// </summary>
        internal DmsXtranAabProcessingBlockMainPath()
        {
            Extractions = new ItemCollection<DmsXtranIntegratedTimeDomainExtraction>();
        }

        internal DmsXtranAabProcessingBlockMainPath(Guid id) : base(id)
        {
            Extractions = new ItemCollection<DmsXtranIntegratedTimeDomainExtraction>();
        }

        public DmsXtranExtractionParentType ParentType => DmsXtranExtractionParentType.MainPath;

        /// <summary>
        /// The name always comes from the localized resources, and any assignment to it is
        /// discarded.
        /// </summary>
        public override string Name
        {
            get { return Properties.Resources.ProcessingBlockMainPath_Name; }
            set { }
        }

        /// <summary>
        /// When true, every filter property switches to the ISO 2954 preset: the getters return the
        /// static values, both Enabled flags read true, and every filter setter does nothing.
        /// </summary>
        public bool Iso2954Compatible { get; set; }

        public bool HighPassEnabled
        {
            // Under ISO 2954 this reads true whatever the stored flag holds, so the preset always
            // has an active high-pass.
            get { return Iso2954Compatible || _highPassEnabled; }
            set
            {
                if (!Iso2954Compatible)
                {
                    _highPassEnabled = value;
                }
            }
        }

        public PhysicalValue HighPassCutOffFrequency
        {
            get
            {
                // Reading this property can change stored state, because GetAndAdaptValue writes
                // the default into the backing field. For example, a null field becomes
                // DefaultHighPassFrequency on the first read and keeps that value afterwards.
                return Iso2954Compatible ? _iso2954HighPassCutOffFrequency : GetAndAdaptValue(ref _highPassCutOffFrequency, DmsXtranBandFiltering.DefaultHighPassFrequency);
            }
            set
            {
                if (!Iso2954Compatible)
                {
                    _highPassCutOffFrequency = value;
                }
            }
        }

        public PhysicalValue HighPassTransitionBandwidthSlope
        {
            get
            {
                return Iso2954Compatible ? _iso2954HighPassTransitionBandwidthSlope : GetAndAdaptValue(ref _highPassTransitionBandwidthSlope, DmsXtranBandFiltering.DefaultFilterSlope);
            }
            set
            {
                if (!Iso2954Compatible)
                {
                    _highPassTransitionBandwidthSlope = value;
                }
            }
        }

        public PhysicalValue HighPassCutOffFrequencyAttenuation
        {
            get
            {
                // The default is the first entry of the list of permitted attenuations.
                return Iso2954Compatible ? _iso2954HighPassCutOffFrequencyAttenuation : GetAndAdaptValue(ref _highPassCutOffFrequencyAttenuation, DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation[0]);
            }
            set
            {
                if (!Iso2954Compatible)
                {
                    _highPassCutOffFrequencyAttenuation = value;
                }
            }
        }

        public bool LowPassEnabled
        {
            // This mirrors HighPassEnabled: under ISO 2954 it reads true and ignores the stored
            // flag.
            get { return Iso2954Compatible || _lowPassEnabled; }
            set
            {
                if (!Iso2954Compatible)
                {
                    _lowPassEnabled = value;
                }
            }
        }

        public PhysicalValue LowPassCutOffFrequency
        {
            get { return Iso2954Compatible ? _iso2954LowPassCutOffFrequency : GetAndAdaptValue(ref _lowPassCutOffFrequency, DmsXtranBandFiltering.DefaultLowPassFrequency); }
            set
            {
                if (!Iso2954Compatible)
                {
                    _lowPassCutOffFrequency = value;
                }
            }
        }

        public PhysicalValue LowPassTransitionBandwidthSlope
        {
            get { return Iso2954Compatible ? _iso2954LowPassTransitionBandwidthSlope : GetAndAdaptValue(ref _lowPassTransitionBandwidthSlope, DmsXtranBandFiltering.DefaultFilterSlope); }
            set
            {
                if (!Iso2954Compatible)
                {
                    _lowPassTransitionBandwidthSlope = value;
                }
            }
        }

        public PhysicalValue LowPassCutOffFrequencyAttenuation
        {
            get { return Iso2954Compatible ? _iso2954LowPassCutOffFrequencyAttenuation : GetAndAdaptValue(ref _lowPassCutOffFrequencyAttenuation, DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation[0]); }
            set
            {
                if (!Iso2954Compatible)
                {
                    _lowPassCutOffFrequencyAttenuation = value;
                }
            }
        }

        /// <summary>
        /// The collection is kept in the base class's keyed value store under the property name,
        /// not in a field.
        /// </summary>
        public ItemCollection<DmsXtranIntegratedTimeDomainExtraction> Extractions
        {
            get { return GetValue<ItemCollection<DmsXtranIntegratedTimeDomainExtraction>>(nameof(Extractions)); }
            set { SetValue(value, nameof(Extractions)); }
        }

        /// <summary>
        /// Persistence uses the definition built in the static constructor, which chains this
        /// class's own properties onto the base path's definition.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        public static readonly PersistedElementDefinition<DmsXtranAabProcessingBlockMainPath> PersistanceDefinition;

        #region IDmsXtranExtractionParent Members

        /// <summary>
        /// These explicit interface members pass through the inherited ProcessingBlock,
        /// PhysicalQuantity and display-range members, so callers reach them only through the
        /// extraction-parent interfaces.
        /// </summary>
        DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock => ProcessingBlock;

        #endregion

        #region IDmsXtranIntegratedTimeDomainExtractionParent Members

        PhysicalQuantity IDmsXtranIntegratedTimeDomainExtractionParent.PhysicalQuantity => PhysicalQuantity;

        PhysicalValue IDmsXtranIntegratedTimeDomainExtractionParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

        PhysicalValue IDmsXtranIntegratedTimeDomainExtractionParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

        /// <summary>
        /// Entities are gathered by handing the dictionary to each extraction in turn. A null
        /// collection adds nothing and does not throw.
        /// </summary>
        public void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
        {
            Extractions?.ForEach(e => e.GetEntities(entities));
        }

        #endregion

        /// <summary>
        /// An integrated time-domain extraction is added to Extractions and reported as accepted.
        /// Any other child type is passed on to the base path.
        /// </summary>
        public override bool AddChild(ConfigurationNode childObj)
        {
            if (childObj is DmsXtranIntegratedTimeDomainExtraction value)
            {
                Extractions.Add(value);
                return true;
            }

            return base.AddChild(childObj);
        }

        /// <summary>
        /// The node is first removed from the extraction collection, with modifiedObjects passed
        /// along, and only then does the base class clear its own references.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            RemoveReference(Extractions, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// The backing fields are copied directly, not through the properties. This keeps the
        /// source's custom filter values even when either node is ISO 2954 compatible, because
        /// going through the guarded setters would drop them. Clone is called on each non-null
        /// PhysicalValue, and null fields stay null.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is DmsXtranAabProcessingBlockMainPath sourceProcessingBlock)
            {
                _highPassEnabled = sourceProcessingBlock._highPassEnabled;
                _highPassCutOffFrequency = sourceProcessingBlock._highPassCutOffFrequency?.Clone();
                _highPassTransitionBandwidthSlope = sourceProcessingBlock._highPassTransitionBandwidthSlope?.Clone();
                _highPassCutOffFrequencyAttenuation = sourceProcessingBlock._highPassCutOffFrequencyAttenuation?.Clone();
                _lowPassEnabled = sourceProcessingBlock._lowPassEnabled;
                _lowPassCutOffFrequency = sourceProcessingBlock._lowPassCutOffFrequency?.Clone();
                _lowPassTransitionBandwidthSlope = sourceProcessingBlock._lowPassTransitionBandwidthSlope?.Clone();
                _lowPassCutOffFrequencyAttenuation = sourceProcessingBlock._lowPassCutOffFrequencyAttenuation?.Clone();
                // The flag can be copied after the fields in any order, because the field copies
                // above bypass the setters it guards.
                Iso2954Compatible = sourceProcessingBlock.Iso2954Compatible;
                foreach (DmsXtranIntegratedTimeDomainExtraction sourceExtraction in sourceProcessingBlock.Extractions)
                {
                    // Each extraction is added as the clone manager's copy, appended to whatever
                    // the target collection already holds.
                    Extractions.Add(cloneManager.GetClone(sourceExtraction));
                }
            }
        }

        /// <summary>
        /// Both overloads list only the extractions as children and do not call the base class. The
        /// view-based overload ignores the view.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            Extractions?.ForEach(children.Add);
        }

        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            Extractions.DoIfNotNull(children.AddRange);
        }

        /// <summary>
        /// Checks run in this order: base checks, high-pass cutoff range, high-pass against the
        /// input channel's analog filter, slopes and attenuations, low-pass range and ordering,
        /// extraction counts, and finally the ratio or integration rule. The high-pass checks run
        /// even when HighPassEnabled is false.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            //HP upper limit
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequency, Singleton<NotNullValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequency, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveHighPassCutOffFrequency), results);
            //HP lower limit
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequency, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveHighPassCutOffFrequency), results);
            //vs analog hardware
            if (ProcessingBlock.InputChannel != null)
            {
                // This is only a warning: a high-pass cutoff below the input channel's analog
                // high-pass is reported but does not block activation. The check is skipped when
                // the block has no input channel.
                this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.HighPassCutOffFrequencyValidationWarning, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequency, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, ProcessingBlock.InputChannel.HighPassAnalogFilter), results);
            }
            //HP cutoff slope validation
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringFilterSlope, Singleton<NotNullValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>>.Instance, results);

            // Slope and attenuation bounds are the same for the high-pass and the low-pass; only
            // the cutoff bounds differ between the two filters.
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringFilterSlope, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveTransitionBandwidthSlope), results);
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringFilterSlope, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveTransitionBandwidthSlope), results);

            //HP attenuation validation
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequencyAttenuation, Singleton<NotNullValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequencyAttenuation, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveCutOffFrequencyAttenuation), results);
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequencyAttenuation, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveCutOffFrequencyAttenuation), results);

            // The low-pass cutoff checks apply only when the low-pass is on, while its slope and
            // attenuation are checked below in either case. The last check needs the low-pass
            // cutoff to be strictly greater than the high-pass cutoff, so 10 Hz against 10 Hz
            // fails.
            if (LowPassEnabled)
            {
                //LP Cutoff validation
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequency, Singleton<NotNullValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>>.Instance, results);
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequency, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveLowPassCutOffFrequency), results);
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequency, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency), results);
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequency, new ComparisonWithValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.Greater, p => p.HighPassCutOffFrequency, DmsConfigNodePropertyIds.DmsXtranBandFilteringHighPassCutOffFrequency), results);
            }

            //LP slope validation
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringFilterSlope, Singleton<NotNullValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringFilterSlope, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveTransitionBandwidthSlope), results);
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringFilterSlope, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveTransitionBandwidthSlope), results);

            //LP attenuation validation
            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequencyAttenuation, Singleton<NotNullValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequencyAttenuation, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveCutOffFrequencyAttenuation), results);
            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequencyAttenuation, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveCutOffFrequencyAttenuation), results);

            // Two count rules apply to the extractions: the dedicated main-path validator, and a
            // limit of at most 3 extractions whose IsActive is true. Inactive extractions do not
            // count toward the 3.
            this.ValidateProperty(p => p.Extractions, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.Extraction, Singleton<AabMainPathExtractionCountValidator>.Instance, results);
            this.ValidateProperty(p => p.Extractions, ValidationResultLevel.ActivationError, DmsConfigNodePropertyIds.Extraction, new CountValidator<DmsXtranAabProcessingBlockMainPath, DmsXtranIntegratedTimeDomainExtraction>(ComparisonOperator.LessOrEqual, 3, e => e.IsActive), results);

            if (HighPassEnabled)
            {
                // Some worked cases: an extraction with IntegrationCount 2 gives a limit of 100
                // whatever the cutoff. With every count at most 1, a 2 Hz high-pass gives 500 and
                // a 10 Hz high-pass gives 1000.
                var highPassRatio = GetIntegrationCountFromExtractions() > 1 ? HP_LP_MAX_RATIO_2_INTEGRATIONS : (HighPassCutOffFrequency < _highPassCutOffFrequencyTriggerRatio ? HP_LP_MAX_RATIO_HP_BELOW_3_HZ : HP_LP_MAX_RATIO);
                // With the low-pass off, the ratio uses the largest allowed secondary low-pass
                // cutoff instead. So even a disabled low-pass still limits how low the high-pass
                // cutoff may be set.
                float lowPassFrequencyValue = LowPassEnabled ? LowPassCutOffFrequency.ConvertToReference().Value : DmsXtranBandFiltering.MaxInclusiveSecondaryLowPassCutOffFrequency.ConvertToReference().Value;
                // Both frequencies are converted to their reference unit before the division, so
                // values entered in different units compare correctly. For the ISO preset, 1000 Hz
                // over 10 Hz gives 100, which meets even the strictest limit of 100.
                this.ValidateProperty(p => lowPassFrequencyValue / HighPassCutOffFrequency.ConvertToReference().Value, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.HpLpRatioNotRespected, DmsConfigNodePropertyIds.DmsXtranBandFilteringLowPassCutOffFrequency, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, float>(ComparisonOperator.LessOrEqual, highPassRatio), results);
            }
            else
            {
                // With the high-pass off, no extraction may integrate at all, so the largest
                // IntegrationCount must be exactly 0.
                this.ValidateProperty(p => p.GetIntegrationCountFromExtractions(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.NoIntegrationPossibleWhenHpDisabled, DmsConfigNodePropertyIds.Extraction, new ComparisonValidator<DmsXtranAabProcessingBlockMainPath, int>(ComparisonOperator.Equal, 0), results);
            }
        }

        /// <summary>
        /// This returns the largest IntegrationCount among the extractions. An empty collection is
        /// checked first and gives 0, because Max throws on an empty sequence.
        /// </summary>
        private int GetIntegrationCountFromExtractions()
        {
            return Extractions.Any() ? Extractions.Max(e => e.IntegrationCount) : 0;
        }

        /// <summary>
        /// The stored value is repaired in place through ref. A null value, or one whose units
        /// group differs from the default's (for example a slope stored in hertz when the default
        /// is in decibels per octave), is replaced by the default instance itself, which is then
        /// kept in the field and returned.
        /// </summary>
        private static PhysicalValue GetAndAdaptValue(ref PhysicalValue value, PhysicalValue defaultValue)
        {
            if (value == null || !value.Unit.UnitsGroup.Equals(defaultValue.Unit.UnitsGroup))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// This runs once, before the type is first used. It builds the ISO 2954 presets and the 3
        /// Hz trigger, then the persistence definition that depends on them.
        /// </summary>
        static DmsXtranAabProcessingBlockMainPath()
        {
            _iso2954HighPassCutOffFrequency = new PhysicalValue(10.0f, SystemUnitsProvider.Units.Hertz, true);
            _iso2954HighPassTransitionBandwidthSlope = new PhysicalValue(24.0f, SystemUnitsProvider.Units.DecibelPerOctave, true);
            _iso2954HighPassCutOffFrequencyAttenuation = new PhysicalValue(3.0f, SystemUnitsProvider.Units.Decibel, true);

            _iso2954LowPassCutOffFrequency = new PhysicalValue(HP_LP_MAX_RATIO, SystemUnitsProvider.Units.Hertz, true);
            _iso2954LowPassTransitionBandwidthSlope = new PhysicalValue(24.0f, SystemUnitsProvider.Units.DecibelPerOctave, true);
            _iso2954LowPassCutOffFrequencyAttenuation = new PhysicalValue(3.0f, SystemUnitsProvider.Units.Decibel, true);

            _highPassCutOffFrequencyTriggerRatio = new PhysicalValue(3.0f, SystemUnitsProvider.Units.Hertz, true);

            // Each entry reads and writes through the public property. So while Iso2954Compatible
            // is true, the preset values are what gets saved, and filter values loaded into the
            // instance are dropped by the guarded setters. Extractions are persisted with add and
            // remove delegates that work on the existing collection instead of replacing it.
            var ownProperties = new IPropertyDefinition<DmsXtranAabProcessingBlockMainPath>[]
            {
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, bool>(nameof(Iso2954Compatible), p => p.Iso2954Compatible, (p, v) => { p.Iso2954Compatible = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, bool>(nameof(HighPassEnabled), p => p.HighPassEnabled, (p, v) => { p.HighPassEnabled = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(nameof(HighPassCutOffFrequency), p => p.HighPassCutOffFrequency, (p, v) => { p.HighPassCutOffFrequency = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(nameof(HighPassTransitionBandwidthSlope), p => p.HighPassTransitionBandwidthSlope, (p, v) => { p.HighPassTransitionBandwidthSlope = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(nameof(HighPassCutOffFrequencyAttenuation), p => p.HighPassCutOffFrequencyAttenuation, (p, v) => { p.HighPassCutOffFrequencyAttenuation = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, bool>(nameof(LowPassEnabled), p => p.LowPassEnabled, (p, v) => { p.LowPassEnabled = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(nameof(LowPassCutOffFrequency), p => p.LowPassCutOffFrequency, (p, v) => { p.LowPassCutOffFrequency = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(nameof(LowPassTransitionBandwidthSlope), p => p.LowPassTransitionBandwidthSlope, (p, v) => { p.LowPassTransitionBandwidthSlope = v; }, true),
                new ObjectDefinition<DmsXtranAabProcessingBlockMainPath, PhysicalValue>(nameof(LowPassCutOffFrequencyAttenuation), p => p.LowPassCutOffFrequencyAttenuation, (p, v) => { p.LowPassCutOffFrequencyAttenuation = v; }, true),
                new CollectionDefinition<DmsXtranAabProcessingBlockMainPath, DmsXtranIntegratedTimeDomainExtraction>(nameof(Extractions), n=>n.Extractions, (n, v)=>n.Extractions.Add(v), (n, v)=>n.Extractions.Remove(v), true)
            };

            // The factory builds each instance with the Guid constructor. The base path's
            // definition is passed in so that the inherited properties are handled together with
            // this class's own.
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranAabProcessingBlockMainPath>(nameof(DmsXtranAabProcessingBlockMainPath), ownProperties, id => new DmsXtranAabProcessingBlockMainPath(id), DmsXtranAabProcessingBlockPath.PersistanceDefinition);
        }
    }
}
