/*
 * Holds the settings of one main path of a band processing block: switches and values for a
 * high-pass filter, a low-pass filter and a notch, plus a collection of time-domain extractions. A
 * persistence definition maps each setting to a named element for storage and loading. The getters
 * replace a missing value, or one whose unit belongs to the wrong units group, with a default from
 * DmsXtranBandFiltering and store that default in the backing field. CopyFrom, GetChildren and
 * RemoveReference take part in the configuration tree's cloning, traversal and reference cleanup.
 * ValidateNode checks ranges, relations between the filters and the number of active extractions,
 * and reports each failure in the result collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Represents a main path of the band processing block.
    /// </summary>
    public class DmsXtranBbpProcessingBlockMainPath : DmsXtranBbpProcessingBlockPath, IDmsXtranTimeDomainExtractionParent
    {
        /// <summary>
        /// Upper limit for the low-pass to high-pass cut-off ratio. ValidateNode enforces it only
        /// when the high-pass cut-off is below the trigger value declared further down.
        /// </summary>
        private const float HP_LP_MAX_RATIO = 400;
        /// <summary>
        /// The backing fields below may hold null after construction. Callers always read them
        /// through the property getters, which put a default in their place.
        /// </summary>
        private PhysicalValue _highPassCutOffFrequency;
        private PhysicalValue _highPassTransitionBandwidthSlope;
        private PhysicalValue _highPassCutOffFrequencyAttenuation;
        private PhysicalValue _lowPassCutOffFrequency;
        private PhysicalValue _lowPassTransitionBandwidthSlope;
        private PhysicalValue _lowPassCutOffFrequencyAttenuation;
        private PhysicalValue _notch;
        
        /// <summary>
        /// Threshold compared against the high-pass cut-off in ValidateNode. Only a cut-off below
        /// this value triggers the ratio check against HP_LP_MAX_RATIO.
        /// </summary>
        private static readonly PhysicalValue HIGH_PASS_CUT_OFF_FREQUENCY_TRIGGER_RATIO = new PhysicalValue (3, SystemUnitsProvider.Units.Hertz, true);

        /// <summary>
        /// Stores the path as element "dms-main-path", with one named entry per property, each read
        /// and written through the public property. Extractions are added and removed one item at a
        /// time. The collection key is the same string that the Extractions property passes to
        /// GetValue and SetValue, so the two must stay equal. Loading builds the node through the
        /// Guid constructor, and the base path definition is passed last so that inherited
        /// properties are included.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranBbpProcessingBlockMainPath> PersistanceDefinition = new PersistedElementDefinition<DmsXtranBbpProcessingBlockMainPath>(
            "dms-main-path",
            new IPropertyDefinition<DmsXtranBbpProcessingBlockMainPath>[]
            {
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, bool>(
                    "high-pass-enabled",
                    processingBlock => processingBlock.HighPassEnabled,
                    (processingBlock, highPassEnabled) => processingBlock.HighPassEnabled = highPassEnabled,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(
                    "high-pass-cut-off-frequency",
                    processingBlock => processingBlock.HighPassCutOffFrequency,
                    (processingBlock, highPassCutOffFrequency)
                        => processingBlock.HighPassCutOffFrequency = highPassCutOffFrequency,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(
                    "high-pass-transition-bandwidth-slope",
                    processingBlock => processingBlock.HighPassTransitionBandwidthSlope,
                    (processingBlock, highPassTransitionBandwidthSlope)
                        => processingBlock.HighPassTransitionBandwidthSlope = highPassTransitionBandwidthSlope,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(
                    "high-pass-cut-off-frequency-attenuation",
                    processingBlock => processingBlock.HighPassCutOffFrequencyAttenuation,
                    (processingBlock, highPassCutOffFrequencyAttenuation)
                        => processingBlock.HighPassCutOffFrequencyAttenuation = highPassCutOffFrequencyAttenuation,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, bool>(
                    "low-pass-enabled",
                    processingBlock => processingBlock.LowPassEnabled,
                    (processingBlock, lowPassEnabled) => processingBlock.LowPassEnabled = lowPassEnabled,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(
                    "low-pass-cut-off-frequency",
                    processingBlock => processingBlock.LowPassCutOffFrequency,
                    (processingBlock, lowPassCutOffFrequency)
                        => processingBlock.LowPassCutOffFrequency = lowPassCutOffFrequency,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(
                    "low-pass-transition-bandwidth-slope",
                    processingBlock => processingBlock.LowPassTransitionBandwidthSlope,
                    (processingBlock, lowPassTransitionBandwidthSlope)
                        => processingBlock.LowPassTransitionBandwidthSlope = lowPassTransitionBandwidthSlope,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(
                    "low-pass-cut-off-frequency-attenuation",
                    processingBlock => processingBlock.LowPassCutOffFrequencyAttenuation,
                    (processingBlock, lowPassCutOffFrequencyAttenuation)
                        => processingBlock.LowPassCutOffFrequencyAttenuation = lowPassCutOffFrequencyAttenuation,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, bool>(
                    "notch-enabled",
                    processingBlock => processingBlock.NotchEnabled,
                    (processingBlock, notchEnabled) => processingBlock.NotchEnabled = notchEnabled,
                    true),
                new ObjectDefinition<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(
                    "notch",
                    processingBlock => processingBlock.Notch,
                    (processingBlock, notch) => processingBlock.Notch = notch,
                    true),
                new CollectionDefinition<DmsXtranBbpProcessingBlockMainPath, DmsXtranTimeDomainExtraction>(
                    "DmsXtranTimeDomainExtraction",
                    n => n.Extractions,
                    (n, v) => n.Extractions.Add(v),
                    (n, v) => n.Extractions.Remove(v),
                    true),
            },
            id => new DmsXtranBbpProcessingBlockMainPath(id),
            DmsXtranBbpProcessingBlockPath.PersistanceDefinition);

        #region Properties

        /// <summary>
        /// Identifies this node as a main path to the configuration framework.
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXtranBbpProcessingBlockMainPath;
            }
        }

        /// <summary>
        /// Tells child extractions that their parent is a main path and not some other kind of
        /// extraction parent.
        /// </summary>
        public DmsXtranExtractionParentType ParentType => DmsXtranExtractionParentType.MainPath;
        
        /// <summary>
        /// The name always comes from the localized resource. The setter discards anything assigned
        /// to it, so loading or renaming cannot change the shown name.
        /// </summary>
        public override string Name
        {
            get
            {
                return ch.AlraBex.Lantaria.Properties.Resources.ProcessingBlockMainPath_Name;
            }
            set { }
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether High-pass is enabled
        /// </summary>
        [DefaultValue(true)]
        public bool HighPassEnabled { get; set; } = true;
        /// <summary>
        /// Gets or sets the cut-off frequency of the high-pass filter
        /// </summary>
        public PhysicalValue HighPassCutOffFrequency
        {
            // A null value, or one whose unit is outside the default's units group, is replaced by
            // the default high-pass frequency, and the field keeps that default from then on.
            get { return GetAndAdaptValue(ref _highPassCutOffFrequency, DmsXtranBandFiltering.DefaultHighPassFrequency); }
            set { _highPassCutOffFrequency = value; }
        }

        /// <summary>
        /// Gets or sets the transition bandwidth slope of the high-pass filter
        /// </summary>
        public PhysicalValue HighPassTransitionBandwidthSlope
        {
            // Falls back to the shared default filter slope, the same default the low-pass slope
            // uses.
            get { return GetAndAdaptValue(ref _highPassTransitionBandwidthSlope, DmsXtranBandFiltering.DefaultFilterSlope); }
            set { _highPassTransitionBandwidthSlope = value; }
        }

        /// <summary>
        /// Gets or sets the cut-off frequency attenuation of the high-pass filter
        /// </summary>
        public PhysicalValue HighPassCutOffFrequencyAttenuation
        {
            // Falls back to the first entry of the possible attenuations. If that list were empty,
            // this read would throw.
            get { return GetAndAdaptValue(ref _highPassCutOffFrequencyAttenuation, DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation[0]); }
            set { _highPassCutOffFrequencyAttenuation = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Low-pass is enabled
        /// </summary>
        [DefaultValue(true)]
        public bool LowPassEnabled { get; set; } = true;
        /// <summary>
        /// Gets or sets the cut-off frequency of the low-pass filter
        /// </summary>
        public PhysicalValue LowPassCutOffFrequency
        {
            // Same substitution as the high-pass cut-off, using the default low-pass frequency.
            get { return GetAndAdaptValue(ref _lowPassCutOffFrequency, DmsXtranBandFiltering.DefaultLowPassFrequency); }
            set { _lowPassCutOffFrequency = value; }
        }

        /// <summary>
        /// Gets or sets the transition bandwidth slope of the low-pass filter
        /// </summary>
        public PhysicalValue LowPassTransitionBandwidthSlope
        {
            get { return GetAndAdaptValue(ref _lowPassTransitionBandwidthSlope, DmsXtranBandFiltering.DefaultFilterSlope); }
            set { _lowPassTransitionBandwidthSlope = value; }
        }

        /// <summary>
        /// Gets or sets the cut-off frequency attenuation of the low-pass filter
        /// </summary>
        public PhysicalValue LowPassCutOffFrequencyAttenuation
        {
            // Uses the same first-entry default as the high-pass attenuation.
            get { return GetAndAdaptValue(ref _lowPassCutOffFrequencyAttenuation, DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation[0]); }
            set { _lowPassCutOffFrequencyAttenuation = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Notch is enabled
        /// </summary>
        [DefaultValue(true)]
        public bool NotchEnabled { get; set; } = true;
        /// <summary>
        /// Gets or sets the notch frequency
        /// </summary>
        public PhysicalValue Notch
        {
            get
            {
                // Unlike the other getters, this one checks the units group against
                // DefaultFrequency, yet it substitutes DefaultNotchFrequency. The field is
                // overwritten, so later reads return the substituted value.
                if (_notch == null || !_notch.Unit.UnitsGroup.Equals(DmsXtranBandFiltering.DefaultFrequency.Unit.UnitsGroup))
                    _notch = DmsXtranBandFiltering.DefaultNotchFrequency;
                return _notch;
            }
            set { _notch = value; }
        }

        /// <summary>
        /// Gets or sets the extractions of the main path
        /// </summary>
        public ItemCollection<DmsXtranTimeDomainExtraction> Extractions
        {
            // The collection is stored in the base node's value store under this key, not in a
            // field. The constructors always set it, so it is not null after construction.
            get { return GetValue<ItemCollection<DmsXtranTimeDomainExtraction>>("DmsXtranTimeDomainExtraction"); }
            set { SetValue(value, "DmsXtranTimeDomainExtraction"); }
        }

        #endregion

        #region IDmsXtranExtractionParent Implementation

        /// <summary>
        /// Implements the interface member explicitly by returning the processing block inherited
        /// from the base path.
        /// </summary>
        DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock
        {
            get
            {
                return ProcessingBlock;
            }
        }

        #endregion
        
        /// <summary>
        /// Creates an empty extraction collection so that AddChild and CopyFrom can add to it right
        /// away.
        /// </summary>
        internal DmsXtranBbpProcessingBlockMainPath()
        {
            Extractions = new ItemCollection<DmsXtranTimeDomainExtraction>();
        }

        /// <summary>
        /// The constructor the persistence factory uses. It keeps the given id and, like the
        /// parameterless constructor, starts with an empty extraction collection.
        /// </summary>
        internal DmsXtranBbpProcessingBlockMainPath(Guid id)
            : base(id)
        {
            Extractions = new ItemCollection<DmsXtranTimeDomainExtraction>();
        }

        /// <summary>
        /// Asks each extraction to add its entities to the dictionary, which is keyed by Guid. When
        /// the collection is null, nothing is added.
        /// </summary>
        public void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
        {
            var extractions = Extractions;
            extractions?.ForEach(e => e.GetEntities(entities));
        }

        /// <summary>
        /// An extraction child goes into Extractions and is reported as accepted. Every other node
        /// type is left to the base class to accept or refuse.
        /// </summary>
        public override bool AddChild(ConfigurationNode childObj)
        {
            if (childObj is DmsXtranTimeDomainExtraction)
            {
                Extractions.Add((DmsXtranTimeDomainExtraction)childObj);
                return true;
            }
            return base.AddChild(childObj);
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Takes the node out of the extraction collection first, then lets the base class
            // clear its own references. Both steps record changes in modifiedObjects.
            RemoveReference(Extractions, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Runs the base copy first, then copies this type's settings only when the source is also
        /// a main path.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var connectedSignalsBlock = sourceNode as DmsXtranBbpProcessingBlockMainPath;

            if (connectedSignalsBlock != null)
            {
                HighPassEnabled = connectedSignalsBlock.HighPassEnabled;
                // Reads the source's backing fields and not its getters, so a null or unadapted
                // value is copied as it is and no default is substituted. Each non-null value is
                // cloned, so the two nodes do not share PhysicalValue instances.
                _highPassCutOffFrequency = connectedSignalsBlock._highPassCutOffFrequency?.Clone();
                _highPassTransitionBandwidthSlope = connectedSignalsBlock._highPassTransitionBandwidthSlope?.Clone();
                _highPassCutOffFrequencyAttenuation = connectedSignalsBlock._highPassCutOffFrequencyAttenuation?.Clone();
                LowPassEnabled = connectedSignalsBlock.LowPassEnabled;
                _lowPassCutOffFrequency = connectedSignalsBlock._lowPassCutOffFrequency?.Clone();
                _lowPassTransitionBandwidthSlope = connectedSignalsBlock._lowPassTransitionBandwidthSlope?.Clone();
                _lowPassCutOffFrequencyAttenuation = connectedSignalsBlock._lowPassCutOffFrequencyAttenuation?.Clone();
                NotchEnabled = connectedSignalsBlock.NotchEnabled;
                _notch = connectedSignalsBlock._notch?.Clone();

                // Each extraction is cloned through the clone manager and appended to this node's
                // current collection. The collection is not cleared first, so any extractions
                // already present remain.
                foreach (DmsXtranTimeDomainExtraction extraction in connectedSignalsBlock.Extractions)
                    Extractions.Add(cloneManager.GetClone(extraction));
            }
        }

        /// <summary>
        /// Adds the extractions to the caller's list one at a time. A null collection adds nothing.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            var childrenSequence = Extractions;

            childrenSequence?.ForEach(children.Add);
        }

        /// <summary>
        /// The view argument is not used, so this overload returns the same children as the other
        /// one, added in a single AddRange.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            Extractions?.DoIfNotNull(children.AddRange);
        }

        /// <summary>
        /// Every failed check appends a result to the collection and nothing throws. Checks run in
        /// order after the base validation, and all of them run even when an earlier one fails.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The high-pass cut-off must be present and within the inclusive limits from
            // DmsXtranBandFiltering. Failures are activation errors.
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError, "NullValueError", Singleton<NotNullValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveHighPassCutOffFrequency), results);
            this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveHighPassCutOffFrequency), results);


            // When an input channel is connected, a high-pass cut-off below the channel's analog
            // high-pass filter gives only a warning and does not block activation.
            if (ProcessingBlock.InputChannel != null)
            {
                this.ValidateProperty(p => p.HighPassCutOffFrequency, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.HighPassCutOffFrequencyValidationWarning, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, ProcessingBlock.InputChannel.HighPassAnalogFilter), results);
            }

            // The slope and attenuation of each filter share the same inclusive limits for
            // high-pass and low-pass. Only the cut-off frequency limits differ between the two
            // filters.
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, "NullValueError", Singleton<NotNullValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveTransitionBandwidthSlope), results);
            this.ValidateProperty(p => p.HighPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveTransitionBandwidthSlope), results);
            
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, "NullValueError", Singleton<NotNullValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveCutOffFrequencyAttenuation), results);
            this.ValidateProperty(p => p.HighPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveCutOffFrequencyAttenuation), results);

            this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, "NullValueError", Singleton<NotNullValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveLowPassCutOffFrequency), results);
            this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency), results);

            // Besides its own range, the low-pass cut-off must be strictly greater than the
            // high-pass cut-off. For example, 50 against 50 fails.
            this.ValidateProperty(p => p.LowPassCutOffFrequency, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonWithValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.Greater, p => p.HighPassCutOffFrequency, "NullValueError"), results);
            
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, "NullValueError", Singleton<NotNullValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveTransitionBandwidthSlope), results);
            this.ValidateProperty(p => p.LowPassTransitionBandwidthSlope, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveTransitionBandwidthSlope), results);

            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, "NullValueError", Singleton<NotNullValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveCutOffFrequencyAttenuation), results);
            this.ValidateProperty(p => p.LowPassCutOffFrequencyAttenuation, ValidationResultLevel.ActivationError, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveCutOffFrequencyAttenuation), results);

            // The notch must match one of the listed possible notch frequencies. An in-range value
            // that is not in the list still fails.
            this.ValidateProperty(p => p.Notch, ValidationResultLevel.ActivationError, "NullValueError", Singleton<NotNullValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>>.Instance, results);
            this.ValidateProperty(p => p.Notch, ValidationResultLevel.ActivationError, "NullValueError", new EnumerationValidator<DmsXtranBbpProcessingBlockMainPath, PhysicalValue>(DmsXtranBandFiltering.PossibleNotchFrequencies), results);
            
            // At most one extraction may be active. Inactive extractions are not counted, so any
            // number of them may exist.
            this.ValidateProperty(p => p.Extractions, ValidationResultLevel.ActivationError, "NullValueError", new CountValidator<DmsXtranBbpProcessingBlockMainPath, DmsXtranTimeDomainExtraction>(ComparisonOperator.LessOrEqual, 1, e => e.IsActive), results);
            
            // The path's physical quantity must use a unit from the pressure units group.
            this.ValidateProperty(p => p.PhysicalQuantity, ValidationResultLevel.ActivationError, "NullValueError", new PhysicalQuantityUnitsGroupValidator<DmsXtranBbpProcessingBlockMainPath>(SystemUnitsProvider.UnitsGroups.Pressure), results);

            // The ratio check runs only when the high-pass filter is enabled and its cut-off is
            // below the trigger threshold. Higher cut-offs skip it.
            if (HighPassEnabled && HighPassCutOffFrequency < HIGH_PASS_CUT_OFF_FREQUENCY_TRIGGER_RATIO)
            {
                // A disabled low-pass filter is replaced by the maximum allowed low-pass cut-off,
                // which is the worst case for the ratio. Both values are converted to reference
                // units before dividing.
                float lowPassFrequencyValue = LowPassEnabled ? LowPassCutOffFrequency.ConvertToReference().Value : DmsXtranBandFiltering.MaxInclusiveLowPassCutOffFrequency.ConvertToReference().Value;
                // For example, a low-pass of 100 and a high-pass of 0.5 give 200, which passes,
                // while 100 over 0.1 gives 1000, which fails against the limit of 400. A zero
                // high-pass value produces infinity under float division and also fails.
                this.ValidateProperty(_ => (float)lowPassFrequencyValue / (float)HighPassCutOffFrequency.ConvertToReference().Value, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.HpLpRatioNotRespected, "NullValueError", new ComparisonValidator<DmsXtranBbpProcessingBlockMainPath, float>(ComparisonOperator.LessOrEqual, HP_LP_MAX_RATIO), results);
            }
        }

        /// <summary>
        /// Backs the PhysicalValue getters. The field is passed by ref, so a replacement is written
        /// back to the caller's field and persists after the call. A value with the right units
        /// group is returned unchanged, even if it is out of range. Range problems are left to
        /// ValidateNode.
        /// </summary>
        private static PhysicalValue GetAndAdaptValue(ref PhysicalValue value, PhysicalValue defaultValue)
        {
            if (value == null || !value.Unit.UnitsGroup.Equals(defaultValue.Unit.UnitsGroup))
                value = defaultValue;

            return value;
        }
    }
}
