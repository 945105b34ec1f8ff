using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Represents a Tacho Processing Block for the <see cref="XmcCard"/>.
    /// </summary>
    public class XmcTachoProcessingBlock: XmcProcessingBlock, IXmcSpeedExtractionInput
    {
        private PhysicalValue _sensorOkCheckUpperLimit;
        private PhysicalValue _sensorOkCheckLowerLimit;
        private readonly static TimeSpan _minDuration = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan _maxDuration = TimeSpan.FromHours(24);
       
        public static readonly PersistedElementDefinition<XmcTachoProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<XmcTachoProcessingBlock>
            (
                Constants.ConfigurationNodeName.TachoProcessingBlock,
                new IPropertyDefinition<XmcTachoProcessingBlock>[]
                {
                    new ObjectDefinition<XmcTachoProcessingBlock, XmcTachoInputChannel>(Constants.TachoProcessingBlock.InputChannel, n => n.InputChannel, (n, v) => n.InputChannel = v, false),
                    new ObjectDefinition<XmcTachoProcessingBlock, EdgeOfDetection>(Constants.TachoProcessingBlock.EdgeOfDetection, n => n.EdgeOfDetection, (n, v) => n.EdgeOfDetection = v),
                    new ObjectDefinition<XmcTachoProcessingBlock, float>(Constants.TachoProcessingBlock.PulsePerRev, n => n.PulsePerRev, (n, v) => n.PulsePerRev = v),
                    new ObjectDefinition<XmcTachoProcessingBlock, XmcTachoProcessingBlock>(Constants.TachoProcessingBlock.PhaseTachoProcessingBlock, n => n.PhaseTachoProcessingBlock, (n, v) => n.PhaseTachoProcessingBlock = v, false),
                    new ObjectDefinition<XmcTachoProcessingBlock, PhysicalValue>(Constants.TachoProcessingBlock.MinimumTrackedSpeed, n => n.MinTrackedSpeed, (n, v) => n.MinTrackedSpeed = v),
                    new ObjectDefinition<XmcTachoProcessingBlock, ExtendedEdgeOfDetection>(Constants.TachoProcessingBlock.RawEdgeOfDetection, n => n.RawEdgeOfDetection, (n, v) => n.RawEdgeOfDetection = v),
                    new ObjectDefinition<XmcTachoProcessingBlock, int>(Constants.TachoProcessingBlock.RawEdgeMaxCount, n=>n.RawEdgeMaxCount, (n,v)=>n.RawEdgeMaxCount=v),
                    new ObjectDefinition<XmcTachoProcessingBlock, int>(Constants.TachoProcessingBlock.RawEdgeModulo,n=>n.RawEdgeModulo,(n,v)=>n.RawEdgeModulo=v),
                    new ObjectDefinition<XmcTachoProcessingBlock, bool>(Constants.ProcessingBlock.SensorOkCheckEnabled, n => n.SensorOkCheckEnabled, (n, v) => n.SensorOkCheckEnabled = v),
                    new ObjectDefinition<XmcTachoProcessingBlock, PhysicalValue>(Constants.ProcessingBlock.SensorOkCheckUpperLimit, n => n.SensorOkCheckUpperLimit, (n, v) => n.SensorOkCheckUpperLimit = v),
                    new ObjectDefinition<XmcTachoProcessingBlock, PhysicalValue>(Constants.ProcessingBlock.SensorOkCheckLowerLimit, n => n.SensorOkCheckLowerLimit, (n, v) => n.SensorOkCheckLowerLimit = v),
                    new ObjectDefinition<XmcTachoProcessingBlock, TimeSpan>(Constants.ProcessingBlock.SensorOkCheckTimeDelay, n => n.SensorOkCheckTimeDelay, (n, v) => n.SensorOkCheckTimeDelay = v),
                },
                (id) => new XmcTachoProcessingBlock(id),
                XmcProcessingBlock.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcTachoProcessingBlock;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc/>
        [OutputCountValidation(LogicalOperation.Equal, 19, ValidationResultLevel.ActivationError)]
        public override XmcProcessingBlockType ProcessingBlockType => XmcProcessingBlockType.Tacho;

        /// <summary>
        /// Gets and sets the input channels source for this tachometer block.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public XmcTachoInputChannel InputChannel { get; set; }

        /// <summary>
        /// Gets and sets the edge of detection. Rising or falling.
        /// </summary>
        public EdgeOfDetection EdgeOfDetection { get; set; }

        /// <summary>
        /// Gets and sets the pulse per revolution for this tachometer block.
        /// </summary>
        [SingleComparisonValidation(1.0f, LogicalOperation.MoreOrEqual, "AA4DC234-EA4F-4f7c-99C4-31AFE1A8ED09",
            ValidationResultLevel.ActivationError)]
        public float PulsePerRev { get; set; }

        /// <summary>
        /// Gets and sets the phase tachometer processing block which might be used to combine the
        /// two tachometers into a quadrature twin pulse tachometer.
        /// </summary>
        public XmcTachoProcessingBlock PhaseTachoProcessingBlock { get; set; }

        /// <summary>
        /// Gets and sets the minimum tracked speed.
        /// </summary>
        [NotNullValidation]
        [PhysicalValueComparisonValidation("0[RotationalHertz]", LogicalOperation.MoreOrEqual,
            ValidationResultLevel.ActivationError)]
        public PhysicalValue MinTrackedSpeed { get; set; }

        /// <summary>
        /// Gets and sets the edge detection used to track the zero timestamp.
        /// </summary>
        public ExtendedEdgeOfDetection RawEdgeOfDetection { get; set; }

        /// <summary>
        /// Gets and sets the raw edge max count.
        /// </summary>
        public int RawEdgeMaxCount { get; set; }

        /// <summary>
        /// Gets and sets the raw edge modulo.
        /// </summary>
        [Int32ComparisonValidation(1, LogicalOperation.MoreOrEqual,
            "38AF8FE2-626A-4c62-A28D-35B489B74436", ValidationResultLevel.ActivationError)]
        public int RawEdgeModulo { get; set; }

        /// <summary>
        /// Gets the signal supplier.
        /// </summary>
        public override IPoint Point => InputChannel;

        /// <summary>
        /// If enabled, checks that the electrical signal is within the specified limits. If not, the extraction block outputs
        /// invalid values.
        /// </summary>
        public bool SensorOkCheckEnabled { get; set; }

        /// <summary>
        /// Gets and sets the upper limit of the electrical input channel signal.
        /// If the signal violates the limits for longer than specified in the <see cref="SensorOkCheckTimeDelay"/>
        /// property, a sensor not ok condition is raised.
        /// </summary>
        [NotNullValidation]
        [ElectricalUnitValidation(ValidationResultLevel.ActivationError)]
        [SensorOkCheckValidation(LogicalOperation.More, nameof(SensorOkCheckLowerLimit), ValidationResultLevel.ActivationError)]
        public PhysicalValue SensorOkCheckUpperLimit
        {
            get
            {
                PhysicalQuantity physicalQuantity = this.ElectricalPhysicalQuantity;
                // When the stored limit's unit belongs to a different units group than the input
                // channel's signal mode, the numeric value is kept and relabelled in that
                // quantity's default unit, with no conversion. For example, a stored 5 V read
                // against a current-mode quantity comes back as 5 in the current default unit. The
                // backing field itself is not changed.
                if (physicalQuantity != null && _sensorOkCheckUpperLimit != null && !_sensorOkCheckUpperLimit.Unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
                    return new PhysicalValue(_sensorOkCheckUpperLimit.Value, physicalQuantity.DefaultUnit);

                return _sensorOkCheckUpperLimit;
            }
            set { _sensorOkCheckUpperLimit = value; }
        }
        
        /// <summary>
        /// Gets and sets the lower limit of the electrical input channel signal.
        /// If the signal violates the limits for longer than specified in the <see cref="SensorOkCheckTimeDelay"/>
        /// property, a sensor not ok condition is raised.
        /// </summary>
        [NotNullValidation]
        [ElectricalUnitValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue SensorOkCheckLowerLimit
        {
            get
            {
                PhysicalQuantity physicalQuantity = this.ElectricalPhysicalQuantity;
                // Same relabelling as the upper limit. The stored value is kept and only the unit
                // is swapped for the channel quantity's default unit when the units groups differ.
                if (physicalQuantity != null && _sensorOkCheckLowerLimit != null && !_sensorOkCheckLowerLimit.Unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
                    return new PhysicalValue(_sensorOkCheckLowerLimit.Value, physicalQuantity.DefaultUnit);

                return _sensorOkCheckLowerLimit;
            }
            set { _sensorOkCheckLowerLimit = value; }
        }

        /// <summary>
        /// Gets and sets the time delay in which the signal must violate the sensor ok check limits to raise a sensor not ok condition.
        /// </summary>
        public TimeSpan SensorOkCheckTimeDelay { get; set; }

        /// <inheritdoc />
        public override PhysicalQuantity ElectricalPhysicalQuantity
        {
            get
            {
                var inputChannel = InputChannel;
                if (inputChannel == null)
                    return null;

                // Returns null when no input channel is assigned, so the sensor-OK limit getters
                // then hand back the stored limits unchanged.
                return inputChannel.SignalTransmissionMode.GetPhysicalQuantity();
            }
        }

        public override string AutoUserId
        {
            get
            {
                var result = new StringBuilder("Tacho");

                if (InputChannel == null)
                {
                    result.Append("UNKNOWN");
                }
                else
                {
                    // InputId is zero-based, and the name shows it one-based with two digits. For
                    // example, InputId 0 gives "Tacho01" and InputId 11 gives "Tacho12".
                    result.Append((this.InputChannel.InputId + 1).ToString("00"));
                    // Every tacho block on the same card that reads the same input is ordered by
                    // SortIndex. A letter-style suffix is added only when more than one such block
                    // exists, so a single block keeps the bare "TachoNN" name. Without a card, the
                    // list is null and no suffix is added.
                    var tachoPbWithSameChannel = Card?.ProcessingBlocks.OfType<XmcTachoProcessingBlock>()
                        .Where((pb) => pb.InputChannel != null && pb.InputChannel.InputId == InputChannel.InputId)
                        .OrderBy(pb => pb.SortIndex).ToList();
                    // When the list is null, the comparison with a null count is false.
                    if (tachoPbWithSameChannel?.Count > 1)
                    {
                        result.Append(
                            AutoNaming.GetIndexToChars(tachoPbWithSameChannel.IndexOf(this),
                                tachoPbWithSameChannel.Count));
                    }
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Activation depends on this block's own disabled flag, its input channel and its parent.
        /// </summary>
        public override ActivationState ActivationState => DetermineActivationState(this.IsDisabled, InputChannel, Parent);

        /// <summary>
		/// Creates a new instance of the <see cref="XmcTachoProcessingBlock"/> class.
		/// </summary>
		public XmcTachoProcessingBlock()
        {
            // Both constructors apply the same defaults. The id constructor is the factory that
            // persistence uses, so properties missing from a stored node keep these defaults.
            SetDefaultValues();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="XmcTachoProcessingBlock"/> class with 
        /// the given identifier.
        /// </summary>
        /// <param name="id">The identifier of this tacho processing block.</param>
        private XmcTachoProcessingBlock(Guid id) : base(id)
        {
            SetDefaultValues();
        }

        /// <inheritdoc/>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            // Entities come only from the extractions. The input channel and the phase block are
            // not walked here.
            foreach (XmcExtractionProcessing extractionProcessing in this.Extractions)
            {
                extractionProcessing.GetEntities(entities);
            }
        }

        /// <inheritdoc/>
        public override void RemoveReference(ConfigurationNode objToRemove,
            List<ConfigurationNode> modifiedObjects)
        {
            bool changed = false;

            // Only an exact reference match on this block's own channel is cleared. Other channels
            // of the same type are left alone.
            if (objToRemove is XmcTachoInputChannel)
            {
                if (InputChannel != null && InputChannel == objToRemove)
                {
                    InputChannel = null;
                    changed = true;
                }
            }

            if (objToRemove is XmcTachoProcessingBlock)
            {
                if (PhaseTachoProcessingBlock != null && PhaseTachoProcessingBlock == objToRemove)
                {
                    PhaseTachoProcessingBlock = null;
                    changed = true;
                }
            }

            // This block is added to modifiedObjects at most once, even if both references pointed
            // at the removed node or it was already listed.
            if (changed && !modifiedObjects.Contains(this))
                modifiedObjects.Add(this);

            // The base runs after the local references are cleared, so it also sees this block in
            // modifiedObjects when it already changed.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <inheritdoc/>
		protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // The extractions are appended after the base children, so they follow them in
            // traversal order.
            children.AddRange(Extractions);
        }

        /// <inheritdoc/>
        protected override void CopyFrom(ConfigurationNode sourceNode,ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as XmcTachoProcessingBlock;
            if (source != null)
            {
                EdgeOfDetection = source.EdgeOfDetection;
                // MinTrackedSpeed and both sensor-OK limits are cloned rather than assigned, so
                // that editing the copy's physical values cannot change the source. The code
                // assumes none of them is null on the source.
                MinTrackedSpeed = source.MinTrackedSpeed.Clone();
                PulsePerRev = source.PulsePerRev;
                RawEdgeMaxCount = source.RawEdgeMaxCount;
                RawEdgeModulo = source.RawEdgeModulo;
                RawEdgeOfDetection = source.RawEdgeOfDetection;
                SensorOkCheckEnabled = source.SensorOkCheckEnabled;
                // The backing fields are copied, not the properties, so the stored unit is cloned
                // as it was set. Going through the getter would copy the relabelled unit derived
                // from the source's input channel.
                _sensorOkCheckUpperLimit = source._sensorOkCheckUpperLimit.Clone();
                _sensorOkCheckLowerLimit = source._sensorOkCheckLowerLimit.Clone();
                SensorOkCheckTimeDelay = source.SensorOkCheckTimeDelay;

                // Check we are not cloning a configuration template; in the case of a simple processing block
                // we don't need to copy the point configuration and the channel
                var processingBlockConfigurationNodeType = cloneManager.Origin;

                // Channel and phase references are resolved through the clone manager only when
                // the clone does not originate from a processing block. When it does, InputChannel
                // and PhaseTachoProcessingBlock keep whatever the new instance already holds,
                // which is null after construction.
                if (!processingBlockConfigurationNodeType.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
                {
                    if (source.InputChannel != null)
                    {
                        // GetClone maps the source channel to its counterpart in the cloned set,
                        // so the copy points at the cloned channel rather than sharing the
                        // source's.
                        InputChannel = cloneManager.GetClone<XmcTachoInputChannel>(source.InputChannel);
                    }

                    if (source.PhaseTachoProcessingBlock != null)
                    {
                        PhaseTachoProcessingBlock =
                        cloneManager.GetClone<XmcTachoProcessingBlock>(source.PhaseTachoProcessingBlock);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the custom validation code of this node.
        /// </summary>
        /// <param name="results">The results container.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Check, that at least one extractions is active.
            this.ValidateProperty(
                p => p.Extractions.Any(e => e.IsActive), ValidationResultLevel.Warning,
                LantariaValidationResultMessageProvider.ProcessingBlockHasNoActiveExtractions,
                nameof(this.Extractions),
                new ComparisonValidator<XmcTachoProcessingBlock, bool>(ComparisonOperator.Equal, true), results);

            // The delay must lie in the range 1 s to 24 h, both inclusive. This range is checked
            // here and not by an attribute.
            this.ValidateProperty(
                pb => pb.SensorOkCheckTimeDelay, ValidationResultLevel.ActivationError,
                nameof(this.SensorOkCheckTimeDelay),
                new RangeValidator<XmcTachoProcessingBlock, TimeSpan>(_minDuration, true, _maxDuration, true), results);

            // DC extractions are rejected when the tacho signal comes from the tacho bus. The
            // predicate is true exactly in that forbidden case, so the validator expects false.
            this.ValidateProperty(
                p => p.Extractions.Any(e => e.IsActive && e is XmcDcExtraction && p.InputChannel != null && p.InputChannel.SignalOrigin.Equals(XmcTachoInputChannelSignalOrigin.TachoBus)),
                ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DcMeasurementsAreNotSupportedWhenSpeedSignalOriginIsTachoBus,
                nameof(this.Extractions),
                new ComparisonValidator<XmcTachoProcessingBlock, bool>(ComparisonOperator.Equal, false), results);
        }

        /// <summary>
        /// Sets the default values for this tacho processing block.
        /// </summary>
        private void SetDefaultValues()
        {
            // These defaults satisfy the attribute validators. PulsePerRev and RawEdgeModulo start
            // at 1, their minimum, and MinTrackedSpeed starts at 0, its lower bound.
            PulsePerRev = 1;
            RawEdgeMaxCount = 0;
            RawEdgeModulo = 1;
            EdgeOfDetection = EdgeOfDetection.Rising;
            MinTrackedSpeed = new PhysicalValue(0, PhysicalQuantities.RotationSpeed.DefaultUnit);
            SensorOkCheckTimeDelay = TimeSpan.FromSeconds(10);
            // The limits are set on the fields in volts. The getters relabel them when the
            // channel's quantity is not electrical voltage. The default upper limit of 5 is above
            // the lower limit of -5, as the upper limit's validator requires.
            _sensorOkCheckUpperLimit = new PhysicalValue(5, SystemUnitsProvider.Units.Volt);
            _sensorOkCheckLowerLimit = new PhysicalValue(-5, SystemUnitsProvider.Units.Volt);
        }
    }
}
