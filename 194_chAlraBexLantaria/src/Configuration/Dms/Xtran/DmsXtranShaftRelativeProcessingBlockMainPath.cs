/*
 * Holds the settings of a processing block's main path: a high-pass and a low-pass filter stage,
 * each with an on/off flag, cutoff frequency, transition slope and attenuation, plus a collection
 * of time-domain extraction child nodes. Each filter getter fills in a default when its stored
 * value is null or in the wrong unit group, and stores that default back into the field. So reads
 * made by persistence, validation or callers can change the field's content. The persistence
 * definition maps every property to a persisted name and builds instances by id. CopyFrom clones
 * values and children through the clone manager, and ValidateNode checks ranges, the
 * low-pass/high-pass order, the number of active extractions and a bandwidth ratio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranShaftRelativeProcessingBlockMainPath : DmsXtranShaftRelativeProcessingBlockPath,
        IDmsXtranTimeDomainExtractionParent
    {
        #region Attributes

        /// <summary>
        /// Upper limit for the low-pass cutoff divided by the high-pass cutoff, both in reference
        /// units, used only in the last check of ValidateNode. For example, 1000 over 2 gives 500,
        /// which exceeds 400 and raises an activation error.
        /// </summary>
        private const float HP_LP_MAX_RATIO = 400;

        /// <summary>
        /// Used only as the threshold that decides whether the ratio check in ValidateNode runs.
        /// The check applies only when an enabled high-pass cutoff is below this 3 Hz value.
        /// </summary>
        private static readonly PhysicalValue HIGH_PASS_CUT_OFF_FREQUENCY_TRIGGER_RATIO = new PhysicalValue(3,
            SystemUnitsProvider.Units.Hertz);

        /// <summary>
        /// ValidateNode reads this flag only to decide whether the ratio check runs. The high-pass
        /// range, slope and attenuation checks run whether the flag is true or false.
        /// </summary>
        [DefaultValue(true)]
        public bool HighPassEnabled { get; set; } = true;

        /// <summary>
        /// Fields for the high-pass stage. They may be null until the matching property is first
        /// read, and CopyFrom copies them directly, so a null can be carried into a copy.
        /// </summary>
        private PhysicalValue _highPassCutOffFrequency;
        private PhysicalValue _highPassTransitionBandwidthSlope;
        private PhysicalValue _highPassCutOffFrequencyAttenuation;

        [DefaultValue(true)]
        public bool LowPassEnabled { get; set; } = true;

        /// <summary>
        /// Fields for the low-pass stage, handled the same way as the high-pass fields: filled
        /// lazily by their getters and copied raw by CopyFrom.
        /// </summary>
        private PhysicalValue _lowPassCutOffFrequency;
        private PhysicalValue _lowPassTransitionBandwidthSlope;
        private PhysicalValue _lowPassCutOffFrequencyAttenuation;

        #region PersistanceDefinition

        /// <summary>
        /// Each entry pairs a persisted name with a getter and a setter. Because the getters go
        /// through GetAndAdaptValue, saving a node writes the default values in place of null or
        /// wrongly grouped ones. Extractions are loaded one by one through Add and removed through
        /// Remove on the live collection. The last two arguments give the factory used to create an
        /// instance from a stored id and the base path's definition, which this one extends.
        /// </summary>
        public new static readonly PersistedElementDefinition<DmsXtranShaftRelativeProcessingBlockMainPath>
            PersistanceDefinition =
                new PersistedElementDefinition<DmsXtranShaftRelativeProcessingBlockMainPath>(
                    PersistancePropertyNames.ShaftRelativeProcessingBlockMainPath,
                    new IPropertyDefinition<DmsXtranShaftRelativeProcessingBlockMainPath>[]
                    {
                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, bool>(
                            PersistancePropertyNames.HighPassEnabled, processingBlock => processingBlock.HighPassEnabled,
                            (processingBlock, highPassEnabled) => processingBlock.HighPassEnabled = highPassEnabled),
                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                            PersistancePropertyNames.HighPassCutOffFrequency,
                            processingBlock => processingBlock.HighPassCutOffFrequency,
                            (processingBlock, highPassCutOffFrequency) =>
                                processingBlock.HighPassCutOffFrequency = highPassCutOffFrequency),
                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                            PersistancePropertyNames.HighPassTransitionBandwidthSlope,
                            n => n.HighPassTransitionBandwidthSlope,
                            (processingBlock, highPassTransitionBandwidthSlope) =>
                                processingBlock.HighPassTransitionBandwidthSlope = highPassTransitionBandwidthSlope),
                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                            PersistancePropertyNames.HighPassCutOffFrequencyAttenuation,
                            n => n.HighPassCutOffFrequencyAttenuation,
                            (processingBlock, highPassCutOffFrequencyAttenuation) =>
                                processingBlock.HighPassCutOffFrequencyAttenuation = highPassCutOffFrequencyAttenuation),

                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, bool>(
                            PersistancePropertyNames.LowPassEnabled, processingBlock => processingBlock.LowPassEnabled,
                            (processingBlock, lowPassEnabled) => processingBlock.LowPassEnabled = lowPassEnabled),
                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                            PersistancePropertyNames.LowPassCutOffFrequency,
                            processingBlock => processingBlock.LowPassCutOffFrequency,
                            (processingBlock, lowPassCutOffFrequency) =>
                                processingBlock.LowPassCutOffFrequency = lowPassCutOffFrequency),
                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                            PersistancePropertyNames.LowPassTransitionBandwidthSlope,
                            n => n.LowPassTransitionBandwidthSlope,
                            (processingBlock, lowPassTransitionBandwidthSlope) =>
                                processingBlock.LowPassTransitionBandwidthSlope = lowPassTransitionBandwidthSlope),
                        new ObjectDefinition<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                            PersistancePropertyNames.LowPassCutOffFrequencyAttenuation,
                            n => n.LowPassCutOffFrequencyAttenuation,
                            (processingBlock, lowPassCutOffFrequencyAttenuation) =>
                                processingBlock.LowPassCutOffFrequencyAttenuation = lowPassCutOffFrequencyAttenuation),
                        new CollectionDefinition<DmsXtranShaftRelativeProcessingBlockMainPath,
                                DmsXtranTimeDomainExtraction>(PersistancePropertyNames.DmsXtranTimeDomainExtractions,
                            n => n.Extractions, (n, v) => n.Extractions.Add(v), (n, v) => n.Extractions.Remove(v))
                    },
                    id => new DmsXtranShaftRelativeProcessingBlockMainPath(id), DmsXtranShaftRelativeProcessingBlockPath.PersistanceDefinition);

        #endregion

        #endregion

        #region Life cycle

        /// <summary>
        /// Extractions starts as an empty collection because AddChild, CopyFrom and the persistence
        /// Add delegate call Add on it without checking for null.
        /// </summary>
        internal DmsXtranShaftRelativeProcessingBlockMainPath()
        {
            Extractions = new ItemCollection<DmsXtranTimeDomainExtraction>();
        }
        /// <summary>
        /// Used by the persistence factory. It also creates the empty Extractions collection so
        /// that loaded extractions can be added.
        /// </summary>
        internal DmsXtranShaftRelativeProcessingBlockMainPath(Guid id) : base(id)
        {
            Extractions = new ItemCollection<DmsXtranTimeDomainExtraction>();
        }
        #endregion

        #region IDmsXtranTimeDomainExtractionParent interface methods/properties

        /// <summary>
        /// Collects entities by asking each extraction to add its own into the shared dictionary
        /// keyed by Guid. The collection object itself contributes nothing.
        /// </summary>
        public void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
        {
            Extractions?.ForEach(e => e.GetEntities(entities));
        }

        /// <summary>
        /// Extractions are taken here and reported as accepted. Any other node type is passed to
        /// the base path, whose result is returned unchanged.
        /// </summary>
        public override bool AddChild(ConfigurationNode childObj)
        {
            if (childObj is DmsXtranTimeDomainExtraction extraction)
            {
                Extractions.Add(extraction);
                return true;
            }

            return base.AddChild(childObj);
        }

        /// <summary>
        /// Removes the object from this node's extraction collection first, then lets the base
        /// class clear its own references. Both steps append to the same modifiedObjects list.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            RemoveReference(Extractions,  objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        #region IDmsXtranExtractionParent interface methods/properties

        /// <summary>
        /// Tells attached extractions that their parent is a main path.
        /// </summary>
        public DmsXtranExtractionParentType ParentType => DmsXtranExtractionParentType.MainPath;

        /// <summary>
        /// The explicit interface members below only forward to members inherited from the base
        /// path. They are what an extraction sees through its parent interface.
        /// </summary>
        DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock => ProcessingBlock;

        PhysicalQuantity IDmsXtranTimeDomainExtractionParent.PhysicalQuantity => this.PhysicalQuantity;

        PhysicalValue IDmsXtranTimeDomainExtractionParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

        PhysicalValue IDmsXtranTimeDomainExtractionParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

        #endregion

        #endregion

        #region Management

        /// <summary>
        /// Reading this property can write to the field, so a getter call is not side-effect free.
        /// </summary>
        public PhysicalValue HighPassCutOffFrequency
        {
            get => GetAndAdaptValue(ref _highPassCutOffFrequency, DmsXtranBandFiltering.DefaultHighPassFrequency);
            set => _highPassCutOffFrequency = value;
        }

        public PhysicalValue HighPassTransitionBandwidthSlope
        {
            get => GetAndAdaptValue(ref _highPassTransitionBandwidthSlope, DmsXtranBandFiltering.DefaultFilterSlope);
            set => _highPassTransitionBandwidthSlope = value;
        }

        public PhysicalValue HighPassCutOffFrequencyAttenuation
        {
            // The default attenuation is the first entry of the table of allowed attenuations. The
            // low-pass attenuation uses the same default.
            get => GetAndAdaptValue(ref _highPassCutOffFrequencyAttenuation,
                DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation[0]);
            set => _highPassCutOffFrequencyAttenuation = value;
        }

        public PhysicalValue LowPassCutOffFrequency
        {
            get => GetAndAdaptValue(ref _lowPassCutOffFrequency, DmsXtranBandFiltering.DefaultLowPassFrequency);
            set => _lowPassCutOffFrequency = value;
        }

        public PhysicalValue LowPassTransitionBandwidthSlope
        {
            get => GetAndAdaptValue(ref _lowPassTransitionBandwidthSlope, DmsXtranBandFiltering.DefaultFilterSlope);
            set => _lowPassTransitionBandwidthSlope = value;
        }

        public PhysicalValue LowPassCutOffFrequencyAttenuation
        {
            get => GetAndAdaptValue(ref _lowPassCutOffFrequencyAttenuation,
                DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation[0]);
            set => _lowPassCutOffFrequencyAttenuation = value;
        }

        /// <summary>
        /// Returns the stored value unless it is null or its unit belongs to a different units
        /// group than the default. In either of those cases the field, passed by ref, is
        /// overwritten with the default, so later reads return it without further checks. No clone
        /// is made here: the field receives the defaultValue reference itself.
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
        /// Stored through the base class's named-value storage rather than a field, so the base
        /// class's GetValue and SetValue handle reads and writes.
        /// </summary>
        public ItemCollection<DmsXtranTimeDomainExtraction> Extractions
        {
            get => GetValue<ItemCollection<DmsXtranTimeDomainExtraction>>(nameof(Extractions));
            set => SetValue(value, nameof(Extractions));
        }

        #endregion

        #region Auto-naming

        /// <summary>
        /// The name always comes from the resource string. The empty setter discards any
        /// assignment, including one made during loading.
        /// </summary>
        public override string Name
        {
            get => Properties.Resources.ProcessingBlockMainPath_Name;
            set { }
        }

        #endregion

        #region IConfigurationNode Members

        protected override ConfigurationNodeType NodeType =>
            DmsConfigurationNodeTypeProvider.DmsXtranShaftRelativeProcessingBlockMainPath;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region ICopyableObject Members

        /// <summary>
        /// Runs the base copy first and then copies this type's own state only when the source is
        /// the same type. Filter values are cloned from the raw fields rather than through the
        /// getters, so a null in the source stays null here until the first read.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is DmsXtranShaftRelativeProcessingBlockMainPath node)
            {
                HighPassEnabled = node.HighPassEnabled;
                _highPassCutOffFrequency = node._highPassCutOffFrequency?.Clone();
                _highPassTransitionBandwidthSlope = node._highPassTransitionBandwidthSlope?.Clone();
                _highPassCutOffFrequencyAttenuation = node._highPassCutOffFrequencyAttenuation?.Clone();

                LowPassEnabled = node.LowPassEnabled;
                _lowPassCutOffFrequency = node._lowPassCutOffFrequency?.Clone();
                _lowPassTransitionBandwidthSlope = node._lowPassTransitionBandwidthSlope?.Clone();
                _lowPassCutOffFrequencyAttenuation = node._lowPassCutOffFrequencyAttenuation?.Clone();

                // Each extraction is resolved through the clone manager and appended to this
                // node's existing collection, which is not cleared first.
                foreach (var extraction in node.Extractions)
                {
                    Extractions.Add(cloneManager.GetClone<DmsXtranTimeDomainExtraction>(extraction));
                }
            }
        }

        #endregion

        #region ConfigurationNode Members

        #region Children
        /// <summary>
        /// Adds each extraction as a child one by one. Extraction nodes are the only children added
        /// at this level.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            Extractions?.ForEach(children.Add);
        }

        /// <summary>
        /// The view argument is not used. The whole extraction collection is added in one call when
        /// it is not null.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            Extractions?.DoIfNotNull(children.AddRange);
        }
        #endregion

        #endregion

        #region IConfigurationValidable Members

        /// <summary>
        /// The base checks run first, then the checks below add their results to the same
        /// collection in order. Most failures are activation errors; the input-channel comparison
        /// is the only warning.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError,
                nameof(HighPassCutOffFrequency), Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>>.Instance,
                results);
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError,
                nameof(HighPassCutOffFrequency), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveHighPassCutOffFrequency),
                results);
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError,
                nameof(HighPassCutOffFrequency), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveHighPassCutOffFrequency),
                results);
            // Runs only when the processing block has an input channel. It warns when the digital
            // high-pass cutoff is below that channel's analog high-pass filter value.
            if (ProcessingBlock.InputChannel != null)
            {
                this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.Warning,
                    DmsValidationResultMessageProvider.HighPassCutOffFrequencyValidationWarning,
                    nameof(HighPassCutOffFrequency), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                        ComparisonOperator.GreaterOrEquals, ProcessingBlock.InputChannel.HighPassAnalogFilter),
                    results);
            }
            
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError,
                nameof(HighPassTransitionBandwidthSlope), Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>>.Instance,
                results);
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError,
                nameof(HighPassTransitionBandwidthSlope), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveTransitionBandwidthSlope),
                results);
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError,
                nameof(HighPassTransitionBandwidthSlope), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveTransitionBandwidthSlope),
                results);

            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError,
                nameof(HighPassCutOffFrequencyAttenuation), Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>>.Instance,
                results);
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError,
                nameof(HighPassCutOffFrequencyAttenuation), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveCutOffFrequencyAttenuation),
                results);
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError,
                nameof(HighPassCutOffFrequencyAttenuation), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveCutOffFrequencyAttenuation),
                results);

            // Only the low-pass cutoff checks depend on this flag. The low-pass slope and
            // attenuation checks below run even when the low-pass stage is disabled.
            if (LowPassEnabled)
            {
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError,
                    nameof(LowPassCutOffFrequency), Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>>.Instance,
                    results);
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError,
                    nameof(LowPassCutOffFrequency), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                        ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveLowPassCutOffFrequency),
                    results);
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError,
                    nameof(LowPassCutOffFrequency), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                        ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency),
                    results);
                // The low-pass cutoff must be strictly greater than the high-pass cutoff, so two
                // equal cutoffs fail this check.
                this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError,
                    nameof(LowPassCutOffFrequency),
                    new ComparisonWithValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                        ComparisonOperator.Greater, p => p.HighPassCutOffFrequency,
                        nameof(HighPassCutOffFrequency)), results);
            }

            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError,
                nameof(LowPassTransitionBandwidthSlope), Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>>.Instance,
                results);
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError,
                nameof(LowPassTransitionBandwidthSlope), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveTransitionBandwidthSlope),
                results);
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError,
                nameof(LowPassTransitionBandwidthSlope), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveTransitionBandwidthSlope),
                results);


            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError,
                nameof(LowPassCutOffFrequencyAttenuation), Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>>.Instance,
                results);
            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError,
                nameof(LowPassCutOffFrequencyAttenuation), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveCutOffFrequencyAttenuation),
                results);
            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, nameof(LowPassCutOffFrequencyAttenuation),
                new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, PhysicalValue>(
                    ComparisonOperator.GreaterOrEquals,
                    DmsXtranBandFiltering.MinInclusiveCutOffFrequencyAttenuation), results);
            
            // Counts only extractions whose IsActive is true; inactive ones are ignored. Four
            // active extractions pass and a fifth raises an activation error.
            this.ValidateProperty(p => p.Extractions, ValidationResultLevel.ActivationError, nameof(Extractions), new CountValidator<DmsXtranShaftRelativeProcessingBlockMainPath, DmsXtranTimeDomainExtraction>
            (ComparisonOperator.LessOrEqual, 4, e => e.IsActive), results);

            // Compares PhysicalValue instances directly. Only a high-pass stage that is enabled
            // and whose cutoff is below the trigger value reaches the ratio check.
            if (HighPassEnabled && HighPassCutOffFrequency < HIGH_PASS_CUT_OFF_FREQUENCY_TRIGGER_RATIO)
            {
                // When the low-pass stage is off, the largest allowed low-pass cutoff is used as
                // the upper edge instead. Both values are converted to reference units so that the
                // ratio has no unit.
                var lowPassFrequencyValue = LowPassEnabled
                    ? LowPassCutOffFrequency.ConvertToReference().Value
                    : DmsXtranBandFiltering.MaxInclusiveLowPassCutOffFrequency.ConvertToReference().Value;

                // The ratio is computed inside the selector and reported under
                // LowPassCutOffFrequency. For example, 100 over 0.2 gives 500 and fails the 400
                // limit, while 100 over 0.5 gives 200 and passes.
                this.ValidateProperty(_ => lowPassFrequencyValue/HighPassCutOffFrequency.ConvertToReference().Value,
                    ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.HpLpRatioNotRespected,
                    nameof(LowPassCutOffFrequency), new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockMainPath, float>(ComparisonOperator.LessOrEqual,
                        HP_LP_MAX_RATIO), results);
            }
        }

        #endregion
    }
}
