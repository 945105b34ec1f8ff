/*
 * Models one dynamic-signal processing block in the configuration tree: its input channel,
 * sampling settings, optional speed reference, three buffer lengths, high-pass and sensor-check
 * settings, and three processing children (principal, auxiliary, direct) plus its Extractions.
 * Derived values such as the high-rate period, the integration factor and the full-scale display
 * limits are computed on demand from these settings and children. ValidateNode checks them
 * alongside the validation attributes. Construction sets defaults first, and
 * SetDefaultDynamicBuffersLength splits a total count of 42 across the three buffers, the same
 * total that validation later caps. The static constructor registers persistence with the private
 * Guid constructor as factory, while CopyFrom, GetChildren, GetEntities and RemoveReference keep
 * children and references consistent when the tree is cloned, walked or pruned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ConfigurationNodeBase = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeBase;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Besides the settings stored here, the block answers the frequency-domain queries of
    /// IXmcFrequencyDomainProcessingBlock, partly through explicit interface members that map onto
    /// its principal processing and integration factor.
    /// </summary>
    public sealed class XmcDynamicProcessingBlock : XmcProcessingBlock, IXmcFrequencyDomainProcessingBlock
    {
        #region Constants
        /// <summary>
        /// Default length of the high-rate buffer when the card's standard update rate is 1 s or
        /// slower; at a 100 ms high rate it counts as 10 toward the total of 42.
        /// </summary>
        private static readonly TimeSpan DYNAMIC_DATA_HIGH_RATE_BUFFER_DEFAULT_LENGTH = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Default 10 s buffer length in that same slower-card case; 150 s counts as 15 toward the
        /// total.
        /// </summary>
        private static readonly TimeSpan DYNAMIC_DATA_10S_BUFFER_LENGTH = TimeSpan.FromSeconds(150);
        /// <summary>
        /// Same four cutoff values (0, 1, 3, 10 Hz) that the enumeration validation on
        /// HighPassFilterCutoffFrequency accepts, so the two lists must be changed together.
        /// </summary>
        public static readonly PhysicalValue[] AllowedHighPassFilterCutoffFrequencies = new[]
        {
            new PhysicalValue(0, SystemUnitsProvider.Units.Hertz),
            new PhysicalValue(1, SystemUnitsProvider.Units.Hertz),
            new PhysicalValue(3, SystemUnitsProvider.Units.Hertz),
            new PhysicalValue(10, SystemUnitsProvider.Units.Hertz)
        };

        /// <summary>
        /// Upper bound on DirectDataSampleCount, enforced in ValidateNode only while the direct
        /// waveform is active.
        /// </summary>
        public const double MAXIMUM_SAMPLE = 15360000;
        
        /// <summary>
        /// Inclusive lower bound for SensorOkCheckTimeDelay in ValidateNode; _maxDuration is the
        /// inclusive upper bound.
        /// </summary>
        private static readonly TimeSpan  _minDuration = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan _maxDuration = TimeSpan.FromHours(24);

        /// <summary>
        /// Minimum for DynamicData100MsBufferLength when the card's standard update rate is above
        /// 100 ms; faster cards use the 2 s minimum below instead.
        /// </summary>
        private static readonly TimeSpan _dynamicData100MsBufferMinLength = TimeSpan.FromSeconds(1);
        
        private static readonly TimeSpan _dynamicData100MsBufferMinLengthWithCardAt100Ms = TimeSpan.FromSeconds(2);

        /// <summary>
        /// A zero minimum, so validation only rejects negative 1 s and 10 s buffer lengths.
        /// </summary>
        private static readonly TimeSpan _dynamicData1SBufferMinLength = TimeSpan.FromSeconds(0);

        private static readonly TimeSpan _dynamicData10SBufferMinLength = TimeSpan.FromSeconds(0);

        #endregion

        /// <summary>
        /// Backing fields for the sensor-check limits; the getters may return a unit-adjusted copy,
        /// while CopyFrom reads these fields directly so the raw stored values are cloned.
        /// </summary>
        private PhysicalValue _sensorOkCheckUpperLimit;
        private PhysicalValue _sensorOkCheckLowerLimit;

        #region Lifecycle

        /// <summary>
        /// Creates a new block with defaults and fresh auto-named processing children. The defaults
        /// run before the children exist, so DynamicDataHighRate sees a null PrincipalProcessing
        /// and the buffer split is computed with the 100 ms rate.
        /// </summary>
        public XmcDynamicProcessingBlock()
        {
            SetDefaultValues();
            SetDefaultDynamicBuffersLength();
            PrincipalProcessing = new XmcPrincipalDynamicProcessing {IsAutoNaming = true};
            AuxiliaryProcessing = new XmcAuxiliaryDynamicProcessing {IsAutoNaming = true};
            DirectProcessing = new XmcDirectDynamicProcessing {IsAutoNaming = true};
        }
        

        /// <summary>
        /// Used only by the persistence factory; it sets the same defaults but leaves the three
        /// processing children unset, so they can only arrive through the persisted
        /// PrincipalProcessing, AuxiliaryProcessing and DirectProcessing definitions.
        /// </summary>
        private XmcDynamicProcessingBlock(Guid id) : base(id)
        {
            SetDefaultValues();
            SetDefaultDynamicBuffersLength();
        }
        #endregion
        #region Persistence Definition

        /// <summary>
        /// Sum that ValidateNode caps at 42: the high-rate buffer counted in high-rate periods, the
        /// 1 s buffer in seconds and the 10 s buffer in tens of seconds, truncated to int once
        /// after adding. Defaults at 100 ms give 1/0.1 + 17 + 150/10 = 10 + 17 + 15 = 42.
        /// </summary>
        private int DynamicDataTotalBufferLength => (int)(DynamicData100MsBufferLength.TotalSeconds / DynamicDataHighRate.TotalSeconds +
                DynamicData1SBufferLength.TotalSeconds +
                (DynamicData10SBufferLength.TotalSeconds / 10));

        #region Calculated Properties

        /// <summary>
        /// Number of direct-data samples the buffer holds: buffer seconds times the sampling rate,
        /// for example 600 s at a rate of 10000 gives 6,000,000, below MAXIMUM_SAMPLE.
        /// </summary>
        internal double DirectDataSampleCount => DirectDataBufferSize.TotalSeconds * SamplingSettings.Rate;


       /// <summary>
       /// Scale factor 1 / (2·π·f)^n, where f is the high-pass cutoff in hertz and n the principal
       /// integration count. With f = 10 Hz and n = 1 it is about 0.0159; a cutoff of 0 is replaced
       /// by 0.1 Hz, giving about 1.59 for n = 1; n = 0, including a missing principal processing,
       /// always gives 1.
       /// </summary>
       internal float DefaultFullDisplayValueIntegrationFactor
        {
            get
            {
                int num = PrincipalProcessing?.IntegrationCount ?? 0;
                float v = HighPassFilterCutoffFrequency.ConvertTo(SystemUnitsProvider.Units.Hertz).Value;
                // A non-positive cutoff would make the base zero, so it is replaced by 0.1 Hz
                // before the power is taken.
                if (v <= 0)
                {
                    v = 0.1f;
                }
                return (float)(1 / Math.Pow(2 * v * Math.PI, num));
            }
        }

        #endregion




        /// <summary>
        /// Node type the configuration framework uses to recognise this block.
        /// </summary>
        protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcDynamicProcessingBlock;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public static readonly PersistedElementDefinition<XmcDynamicProcessingBlock> PersistanceDefinition;
        

        #endregion
        #region Properties

        /// <summary>
        /// Caps the block's outputs at 20 as an activation error; the block type itself is fixed to
        /// Dynamic.
        /// </summary>
        [OutputCountValidation(LogicalOperation.LessOrEqual, 20, ValidationResultLevel.ActivationError)]
        public override XmcProcessingBlockType ProcessingBlockType => XmcProcessingBlockType.Dynamic;

        #region Main Configuration

        /// <summary>
        /// A missing input channel blocks activation; AutoUserId, ActivationState, Point and the
        /// full-scale methods all read this channel.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public XmcDynamicInputChannel InputChannel { get; set; }

        public XmcSamplingSettings SamplingSettings { get; set; }

        /// <summary>
        /// Only needed when averaging is Complex or sampling is order tracked, which ValidateNode
        /// and the order-tracking attribute check.
        /// </summary>
        [SpeedDataEntityValidation("4D67ADB0-A156-40c4-9DBE-6E9BAE054773", ValidationResultLevel.ActivationError)]
        [OrderTrackedNotNullValidation(ValidationResultLevel.ActivationError)]
        public XmcMachineScalarDataEntity SpeedReference { get; set; }
        
        /// <summary>
        /// Lowest speed the principal waveform supports: WaveformSize / (Rate·30) rotational hertz,
        /// converted to the default rotation-speed unit. Fixed-frequency validation requires
        /// WaveformSize ≤ Rate·30, which bounds this value at 1 rotational hertz; ValidateNode
        /// compares it with the tacho block's minimum tracked speed.
        /// </summary>
        public PhysicalValue TechnicalComputedMinSpeed
        {
            get
            {
                var technicalMinSpeed = new PhysicalValue(PrincipalProcessing.WaveformSize / (SamplingSettings.Rate * 30), SystemUnitsProvider.Units.RotationalHertz);
                return technicalMinSpeed.ConvertTo(SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit);;
            }
        }
        

        /// <summary>
        /// Stored through GetValue and SetValue under the key "principalProcessing"; the private
        /// setter means only construction, persistence and CopyFrom replace it.
        /// </summary>
        [IntegrationCountValidation("133B7F84-5FEE-4ef5-9510-7A5673BA2979", Level = ValidationResultLevel.ActivationError)]
        public XmcPrincipalDynamicProcessing PrincipalProcessing
        {
            get { return GetValue<XmcPrincipalDynamicProcessing>("principalProcessing"); }
            private set { SetValue(value, "principalProcessing"); } 
        }

        /// <summary>
        /// Key "auxiliaryProcessing"; AddChild routes demodulation data entities into this child's
        /// lists, so it must exist before such children are added.
        /// </summary>
        [AuxiliaryUpdateRateValidation("00:01:00.000", ValidationResultLevel.ActivationError)]
        public XmcAuxiliaryDynamicProcessing AuxiliaryProcessing
        {
            get { return GetValue<XmcAuxiliaryDynamicProcessing>("auxiliaryProcessing"); }
            private set { SetValue(value, "auxiliaryProcessing"); } 
        }

        public XmcDirectDynamicProcessing DirectProcessing
        {
            get { return GetValue<XmcDirectDynamicProcessing>("directProcessing"); }
            private set { SetValue(value, "directProcessing"); } 
        }

        #endregion

        /// <summary>
        /// Combines the base state with every data entity of the children. Any PartCheck returns
        /// PartCheck at once; otherwise a NotChecked next to a Checked gives PartCheck, NotChecked
        /// alone gives NotChecked, and only all Checked gives Checked. For example a Checked base
        /// plus one NotChecked entity yields PartCheck.
        /// </summary>
        public override CheckState CheckState
        {
            get
            {
                if (base.CheckState == CheckState.PartCheck) return CheckState.PartCheck;

                bool hasInvalid = base.CheckState == CheckState.NotChecked;
                bool hasWarning = base.CheckState == CheckState.Checked;
                foreach (var entity in GetEntities<DataEntity>().Values)
                {
                    if (entity.CheckState == CheckState.PartCheck)
                        return CheckState.PartCheck;
                    hasInvalid |= entity.CheckState == CheckState.NotChecked;
                    hasWarning |= entity.CheckState == CheckState.Checked;
                }
                if (hasInvalid)
                    return hasWarning ? CheckState.PartCheck : CheckState.NotChecked;
                return CheckState.Checked;
            }
        }

        /// <summary>
        /// Derived from the disabled flag, the input channel and the parent, so clearing
        /// InputChannel changes the reported activation state.
        /// </summary>
        public override ActivationState ActivationState => DetermineActivationState(this.IsDisabled, InputChannel, Parent);

        /// <summary>
        /// The block's measurement point is its input channel, which may be null.
        /// </summary>
        public override IPoint Point => InputChannel;

        /// <summary>
        /// High-rate period picked from the principal waveform's point count: no principal
        /// processing or up to 4096 points gives 100 ms, exactly 8192 gives 200 ms, and any other
        /// count, such as 6000 or 16384, gives 500 ms. It feeds both the default buffer split and
        /// DynamicDataTotalBufferLength.
        /// </summary>
        public TimeSpan DynamicDataHighRate
        {
            get
            {
                int? waveformSampleCount = PrincipalProcessing?.Waveform.PointCount;
                if (!waveformSampleCount.HasValue || waveformSampleCount <= 4096)
                {
                    return TimeSpan.FromMilliseconds(100);
                }
                if (waveformSampleCount == 8192)
                {
                    return TimeSpan.FromMilliseconds(200);
                }
                return TimeSpan.FromMilliseconds(500);
            }
        }

        /// <summary>
        /// Must be a multiple of 100 ms; its minimum, 1 s or 2 s, depends on the card's update rate
        /// in ValidateNode.
        /// </summary>
        [TimeSpanMultipleOfValidation("00:00:00.100", ValidationResultLevel.ActivationError)]
        public TimeSpan DynamicData100MsBufferLength { get; set; }

        /// <summary>
        /// Counted in whole seconds toward the total of 42, so it must be a multiple of 1 s.
        /// </summary>
        [TimeSpanMultipleOfValidation("00:00:01.000", ValidationResultLevel.ActivationError)]
        public TimeSpan DynamicData1SBufferLength { get; set; }

        /// <summary>
        /// Counted in tens of seconds toward the total of 42, so it must be a multiple of 10 s.
        /// </summary>
        [TimeSpanMultipleOfValidation("00:00:10.000", ValidationResultLevel.ActivationError)]
        public TimeSpan DynamicData10SBufferLength { get; set; }


        #region preprocessing

        /// <summary>
        /// A null value is only a warning, while a value outside 0, 1, 3 or 10 Hz blocks
        /// activation; DefaultFullDisplayValueIntegrationFactor reads it without a null check.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.Warning)]
        [PhysicalValueEnumerationValidation(ValidationResultLevel.ActivationError, new[] { "0 [Hertz]", "1 [Hertz]", "3 [Hertz]", "10 [Hertz]"})]
        [HighPassCutoffFrequencyValidation]
        public PhysicalValue HighPassFilterCutoffFrequency { get; set; }


        /// <summary>
        /// Plain flag persisted and cloned with the limits and delay; nothing in this class reads
        /// it.
        /// </summary>
        public bool SensorOkCheckEnabled { get; set; }

        /// <summary>
        /// Must exceed SensorOkCheckLowerLimit and carry an electrical unit. When the stored unit
        /// belongs to a different units group than the channel's electrical quantity, the getter
        /// keeps the number but reinterprets it in that quantity's default unit, without
        /// conversion; for example a stored 5 V on a channel of another quantity returns 5 in that
        /// quantity's default unit.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.Warning)]
        [ElectricalUnitValidation(ValidationResultLevel.ActivationError)]
        [SensorOkCheckValidation(LogicalOperation.More,"SensorOkCheckLowerLimit", ValidationResultLevel.ActivationError)]
        public PhysicalValue SensorOkCheckUpperLimit
        {
            get
            {
                var pq = this.ElectricalPhysicalQuantity;
                if (pq != null && _sensorOkCheckUpperLimit != null && !_sensorOkCheckUpperLimit.Unit.UnitsGroup.Equals(pq.UnitsGroup))
                {
                    // inconsistency! use Physical quantity defined by the sensor
                    return new PhysicalValue(_sensorOkCheckUpperLimit.Value, pq.DefaultUnit);
                }
                return _sensorOkCheckUpperLimit;
            }
            set
            {
                _sensorOkCheckUpperLimit = value;
            }
        }

        /// <summary>
        /// Same unit reinterpretation as the upper limit; the ordering between the two limits is
        /// checked only by the attribute on SensorOkCheckUpperLimit.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.Warning)]
        [ElectricalUnitValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue SensorOkCheckLowerLimit
        {
            get
            {
                var pq = this.ElectricalPhysicalQuantity;
                if (pq != null && _sensorOkCheckLowerLimit != null && !_sensorOkCheckLowerLimit.Unit.UnitsGroup.Equals(pq.UnitsGroup))
                {
                    // inconsistency! use Physical quantity defined by the sensor
                    return new PhysicalValue(_sensorOkCheckLowerLimit.Value, pq.DefaultUnit);
                }
                return _sensorOkCheckLowerLimit;
            }
            set
            {
                _sensorOkCheckLowerLimit = value;
            }
        }

        /// <summary>
        /// Must lie between 1 s and 24 h inclusive; the default is 10 s.
        /// </summary>
        public TimeSpan SensorOkCheckTimeDelay { get; set; }

        /// <summary>
        /// Must be a multiple of 10 s and non-negative; with the sampling rate it determines
        /// DirectDataSampleCount.
        /// </summary>
        [TimeSpanMultipleOfValidation("00:00:10.000", ValidationResultLevel.ActivationError)]
        public TimeSpan DirectDataBufferSize { get; set; }
        #endregion

        #endregion

        #region Overrides

        /// <summary>
        /// Physical quantity from the channel's signal transmission mode, or null without a
        /// channel; the sensor-check limits use it to decide whether their unit fits.
        /// </summary>
        public override PhysicalQuantity ElectricalPhysicalQuantity => InputChannel?.SignalTransmissionMode.GetPhysicalQuantity();


        /// <summary>
        /// Automatic name built as "DYN#" plus the one-based input number in the current culture,
        /// or "DYN#Unspecified" without a channel. When several dynamic blocks on the same card
        /// share that input, a suffix from AutoNaming is appended based on this block's position in
        /// SortIndex order; for example InputId 2 alone gives "DYN#3".
        /// </summary>
        public override string AutoUserId
        {
            get
            {
                var builder = new StringBuilder("DYN#");
                if (InputChannel == null) builder.Append("Unspecified");
                else
                {
                    builder.Append((InputChannel.InputId + 1).ToString(CultureInfo.CurrentCulture));
                    if (Card != null)
                    {
                        // Collects only dynamic blocks on the same input, sorted so the suffix
                        // follows SortIndex and not insertion order.
                        var sortedChildren = Card.ProcessingBlocks.OfType<XmcDynamicProcessingBlock>().Where(pb => pb.InputChannel != null && pb.InputChannel.InputId == InputChannel.InputId).OrderBy(pb => pb.SortIndex).ToList();
                        if (sortedChildren.Count > 1)
                        {
                            var currentIndex = sortedChildren.IndexOf(this);
                            builder.Append(AutoNaming.GetIndexToChars(currentIndex, sortedChildren.Count));
                        }
                    }
                }
                return builder.ToString();
            }
        }
        #endregion
        /// <summary>
        /// A missing auxiliary processing reports zero, which fails the at-least-100 ms comparison
        /// and so blocks activation.
        /// </summary>
        [TimeSpanComparisonValidation("00:00:00.100", LogicalOperation.MoreOrEqual, ValidationResultLevel.ActivationError)]
        public TimeSpan AuxiliaryModeUpdateRate => AuxiliaryProcessing?.UpdateRate ?? TimeSpan.Zero;


        /// <summary>
        /// The frequency-domain resolution is the principal waveform size; this throws if
        /// PrincipalProcessing is null.
        /// </summary>
        int IXmcFrequencyDomainProcessingBlock.Resolution => PrincipalProcessing.WaveformSize;


        /// <summary>
        /// Splits the total count of 42 across the three buffers. On a card faster than 1 s
        /// everything goes to the high-rate buffer: 42 high-rate periods, for example 4.2 s at 100
        /// ms, which is 42 on its own. Otherwise the high-rate buffer is 1 s and the 10 s buffer
        /// 150 s, and the 1 s buffer takes the remainder, 42 − (10 + 15) = 17 s at a 100 ms rate.
        /// </summary>
        public void SetDefaultDynamicBuffersLength()
        {
            // Without a card, as during construction, the slower-card split is used.
            if (Card != null && Card.StandardUpdateRate < TimeSpan.FromSeconds(1))
            {
                // fill remaining with 100ms buffer
                DynamicData100MsBufferLength = TimeSpan.FromTicks(42 * DynamicDataHighRate.Ticks);
                DynamicData1SBufferLength = TimeSpan.Zero;
                DynamicData10SBufferLength = TimeSpan.Zero;
            }
            else
            {
                DynamicData100MsBufferLength = DYNAMIC_DATA_HIGH_RATE_BUFFER_DEFAULT_LENGTH;
                DynamicData10SBufferLength = DYNAMIC_DATA_10S_BUFFER_LENGTH;
                // Whole seconds left after the other two buffers; at a 500 ms rate the high-rate
                // buffer counts 2, leaving 42 − 17 = 25 s.
                int remainingBufferLengthInOneSecond = 42 - (int)(DynamicData100MsBufferLength.TotalSeconds / DynamicDataHighRate.TotalSeconds +
                                                                  DynamicData10SBufferLength.TotalSeconds / 10);
                DynamicData1SBufferLength = TimeSpan.FromSeconds(remainingBufferLengthInOneSecond);
            }

        }
        
        /// <summary>
        /// Fills the caller's dictionary with entities from the three children and then each
        /// extraction; null children are skipped, and the dictionary is keyed by Guid, so entities
        /// found more than once collapse into one entry.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            PrincipalProcessing?.GetEntities(entities);
            AuxiliaryProcessing?.GetEntities(entities);
            DirectProcessing?.GetEntities(entities);
            foreach (var extraction in Extractions)
            {
                extraction.GetEntities(entities);
            }
        }

        /// <summary>
        /// Clears InputChannel or SpeedReference only when the removed node is exactly the
        /// referenced instance, records this block once in modifiedObjects, and then lets the base
        /// class drop its own references.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool modified = false;
            switch (objToRemove)
            {
                case XmcDynamicInputChannel _:
                    if (InputChannel != null && InputChannel == objToRemove)
                    {
                        InputChannel = null;
                        modified = true;
                    }
                    break;
                case XmcMachineScalarDataEntity _:
                    if (SpeedReference != null && objToRemove == SpeedReference)
                    {
                        SpeedReference = null;
                        modified = true;
                    }
                    break;
            }
            if (modified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
            base.RemoveReference(objToRemove, modifiedObjects);
        }
        
         /// <summary>
         /// Demodulation extraction entities and condition-indicator entities are stored in the
         /// auxiliary processing's lists instead of on this node. The extraction type is tested
         /// first, so an object matching both goes to the extraction list; all other children go to
         /// the base class.
         /// </summary>
         public override bool AddChild(ConfigurationNode childObj)
        {
            if (childObj is DemodulationExtractionScalarDataEntity demodulationDataEntity)
            {
                AuxiliaryProcessing.DemodulationExtractedDataEntities.Add(demodulationDataEntity);
                return true;
            }
            if (childObj is IDemodulationConditionIndicatorDataEntity conditionIndicatorDataEntity)
            {
                AuxiliaryProcessing.ConditionIndicatorDataEntities.Add(conditionIndicatorDataEntity);
                return true;
            }
            return base.AddChild(childObj);
        }
        


        /// <summary>
        /// Converts the channel's maximum full-scale value to its reference unit, multiplies it by
        /// the integration factor, reads that number in the reference unit of the mode's
        /// frequency-domain quantity, and converts and rounds it to that quantity's default unit.
        /// Returns null when the channel, its maximum or the quantity is missing.
        /// </summary>
        PhysicalValue IXmcFrequencyDomainProcessingBlock.GetAmplitudeMaxFullDisplayValue(XmcMeasurementMode measurementMode)
        {
            if (InputChannel?.MaxFullMeasurementValue != null)
            {
                var pq = GetFrequencyDomainPhysicalQuantity(measurementMode);
                if (pq != null)
                    return new PhysicalValue(InputChannel.MaxFullMeasurementValue.ConvertToReference().Value * DefaultFullDisplayValueIntegrationFactor,
                        pq.ReferenceUnit).ConvertTo(pq.DefaultUnit).RoundSignificantDigits();
            }
            return null;
        }

        PhysicalQuantity IXmcFrequencyDomainProcessingBlock.GetFrequencyDomainPhysicalQuantity(XmcMeasurementMode measurementMode) => GetFrequencyDomainPhysicalQuantity(measurementMode);


        #region Config Tree

        /// <summary>
        /// Child order is the base children, then principal, auxiliary and direct processing when
        /// present, then the extractions.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            if (PrincipalProcessing != null)
            {
                children.Add(PrincipalProcessing);
            }
            if (AuxiliaryProcessing != null)
            {
                children.Add(AuxiliaryProcessing);
            }
            if (DirectProcessing != null)
            {
                children.Add(DirectProcessing);
            }
            foreach (var extraction in Extractions)
            {
                children.Add(extraction);
            }
        }
        #endregion
        #region Cloning

        /// <summary>
        /// Processing children are cloned through the clone manager, and PhysicalValue settings are
        /// cloned individually.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is XmcDynamicProcessingBlock definition)
            {
                SamplingSettings = definition.SamplingSettings;
                if (definition.PrincipalProcessing != null)
                {
                    PrincipalProcessing = cloneManager.GetClone(definition.PrincipalProcessing);
                }
                if (definition.AuxiliaryProcessing != null)
                {
                    AuxiliaryProcessing = cloneManager.GetClone(definition.AuxiliaryProcessing);
                }
                if (definition.DirectProcessing != null)
                {
                    DirectProcessing = cloneManager.GetClone(definition.DirectProcessing);
                }
                // When the copy starts from a processing block, the input channel and speed
                // reference are not cloned, so the copy keeps the values it already had instead of
                // pointing at cloned counterparts.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))//keep parent if we copy a processing block
                {
                    if (definition.InputChannel != null)
                    {
                        InputChannel = cloneManager.GetClone(definition.InputChannel);
                    }
                    if (definition.SpeedReference != null)
                    {
                        SpeedReference = cloneManager.GetClone(definition.SpeedReference);
                    }
                }
                DynamicData100MsBufferLength = definition.DynamicData100MsBufferLength;
                DynamicData1SBufferLength = definition.DynamicData1SBufferLength;
                DynamicData10SBufferLength = definition.DynamicData10SBufferLength;
                HighPassFilterCutoffFrequency = definition.HighPassFilterCutoffFrequency?.Clone();
                SensorOkCheckEnabled = definition.SensorOkCheckEnabled;
                // The backing fields are copied instead of the properties so the raw limits, not a
                // unit-adjusted copy from the getter, are cloned.
                _sensorOkCheckUpperLimit = definition._sensorOkCheckUpperLimit?.Clone();
                _sensorOkCheckLowerLimit = definition._sensorOkCheckLowerLimit?.Clone();
                SensorOkCheckTimeDelay = definition.SensorOkCheckTimeDelay;
                DirectDataBufferSize = definition.DirectDataBufferSize;
            }
        }



        #endregion
        #region Validation
        /// <summary>
        /// Adds checks that the attributes cannot express because they depend on other settings:
        /// sample count only when direct waveform data is active, averaging parameter at least 1
        /// and a required speed reference for Complex averaging, mode-specific sampling limits,
        /// buffer minimums that depend on the card, the total of 42, the sensor-check delay range
        /// and a non-negative direct buffer.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            if ((DirectProcessing?.Waveform != null) && DirectProcessing.Waveform.IsActive)
            {
                this.ValidateProperty(o => o.DirectDataSampleCount, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.SampleCountToHigh,
                    new ComparisonValidator<XmcDynamicProcessingBlock, double>(ComparisonOperator.LessOrEqual, MAXIMUM_SAMPLE),
                    results);
            }

            if (PrincipalProcessing != null)
            {
                if (PrincipalProcessing.AveragingType != XmcDynamicProcessingAveragingType.None)
                {
                    this.ValidateProperty(o => o.PrincipalProcessing.AveragingParameter, ValidationResultLevel.ActivationError,
                        XmcValidationResultMessageProvider.PrincipalAverageParameterLessThanOne,
                        new ComparisonValidator<XmcDynamicProcessingBlock, float>(ComparisonOperator.GreaterOrEquals, 1F),
                        results);
                }

                if (PrincipalProcessing.AveragingType == XmcDynamicProcessingAveragingType.Complex)
                {
                    this.ValidateProperty(o => o.SpeedReference, ValidationResultLevel.ActivationError,
                        XmcValidationResultMessageProvider.SpeedNotNullValidationWhenTimeDomainAveragingOnPrincipal, Singleton<NotNullValidator<XmcDynamicProcessingBlock, XmcMachineScalarDataEntity>>.Instance, results);
                }
            }

            if (AuxiliaryProcessing != null)
            {
                if (AuxiliaryProcessing.AveragingType != XmcDynamicProcessingAveragingType.None)
                {
                    this.ValidateProperty(o => o.AuxiliaryProcessing.AveragingParameter, ValidationResultLevel.ActivationError,
                        XmcValidationResultMessageProvider.AuxiliaryAverageParameterLessThanOne,
                        new ComparisonValidator<XmcDynamicProcessingBlock, float>(ComparisonOperator.GreaterOrEquals, 1F),
                        results);
                }

                if (AuxiliaryProcessing.AveragingType == XmcDynamicProcessingAveragingType.Complex)
                {
                    this.ValidateProperty(o => o.SpeedReference, ValidationResultLevel.ActivationError,
                        XmcValidationResultMessageProvider.SpeedNotNullValidationWhenTimeDomainAveragingOnAuxiliary, Singleton<NotNullValidator<XmcDynamicProcessingBlock, XmcMachineScalarDataEntity>>.Instance, results);
                }
            }

            // Order-tracked sampling requires the direct waveform to be inactive. When the speed
            // comes from a tacho block, the technical minimum speed is compared with its minimum
            // tracked speed, reported only at Information level.
            if (SamplingSettings.Mode == SamplingMode.OrderTracked)
            {
                this.ValidateProperty(o => o.DirectProcessing.Waveform.IsActive, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.DirectDataNotSupportingOrderTracked, new ComparisonValidator<XmcDynamicProcessingBlock, bool>(ComparisonOperator.Equal, false),
                    results);

                if (SpeedReference?.ProcessingBlock is XmcTachoProcessingBlock tachoProcessing)
                {
                    ConfigurationValidable.ValidateProperty<XmcDynamicProcessingBlock, PhysicalValue>(this, _ => TechnicalComputedMinSpeed, ValidationResultLevel.Information,
                        XmcValidationResultMessageProvider.TechnicalComputedMinSpeed,
                        new ComparisonValidator<XmcDynamicProcessingBlock, PhysicalValue>(
                            ComparisonOperator.LessOrEqual, tachoProcessing.MinTrackedSpeed), results);
                }
            }
            // Fixed-frequency sampling bounds the bandwidth on both sides and keeps WaveformSize
            // at or below Rate·30, the same ratio TechnicalComputedMinSpeed uses.
            if (SamplingSettings.Mode == SamplingMode.FixedFrequency)
            {
                this.ValidateProperty(o => o.SamplingSettings.Bandwidth, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.InvalidBandwidthMinMax,
                    new ComparisonValidator<XmcDynamicProcessingBlock, float>(ComparisonOperator.GreaterOrEquals, XmcSamplingSettings.MinFixedFrequencyBandwidth),
                    results);

                this.ValidateProperty(o => o.SamplingSettings.Bandwidth, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.InvalidBandwidthMinMax,
                    new ComparisonValidator<XmcDynamicProcessingBlock, float>(
                        ComparisonOperator.LessOrEqual, XmcSamplingSettings.MaxFixedFrequencyBandwidth),
                    results);

                this.ValidateProperty(o => o.PrincipalProcessing.WaveformSize, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.SpectrumTooLarge,
                    new ComparisonValidator<XmcDynamicProcessingBlock, float>(ComparisonOperator.LessOrEqual, SamplingSettings.Rate * 30),
                    results);


            }

            // Cards updating every 100 ms or faster need at least 2 s of high-rate buffer, others
            // at least 1 s; this threshold is separate from the under-1 s test in
            // SetDefaultDynamicBuffersLength.
            if (Card.StandardUpdateRate.TotalMilliseconds <= 100)
            {
                this.ValidateProperty(o => o.DynamicData100MsBufferLength, ValidationResultLevel.ActivationError,
                    new Guid("DC048385-B3C6-4892-93BB-08884DA53C9E"), new ComparisonValidator<XmcDynamicProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData100MsBufferMinLengthWithCardAt100Ms), results);
            }
            else
            {
                this.ValidateProperty(o => o.DynamicData100MsBufferLength, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.DynamicDataHighRateBufferLengths, new ComparisonValidator<XmcDynamicProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData100MsBufferMinLength), results);
            }

            this.ValidateProperty(o => o.DynamicData1SBufferLength, ValidationResultLevel.ActivationError,
                XmcValidationResultMessageProvider.DynamicData1SBufferLengths, new ComparisonValidator<XmcDynamicProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData1SBufferMinLength), results);

            this.ValidateProperty(o => o.DynamicData10SBufferLength, ValidationResultLevel.ActivationError,
                XmcValidationResultMessageProvider.DynamicData10SBufferLengths, new ComparisonValidator<XmcDynamicProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData10SBufferMinLength), results);

            // Same cap of 42 that SetDefaultDynamicBuffersLength fills exactly, so raising one
            // buffer requires lowering another.
            this.ValidateProperty(o => o.DynamicDataTotalBufferLength, ValidationResultLevel.ActivationError,
                new Guid("9DBAED80-2F9B-4b32-8BD2-D4E62B937EE2"), new ComparisonValidator<XmcDynamicProcessingBlock, int>(ComparisonOperator.LessOrEqual, 42), results);

            this.ValidateProperty(o => o.SensorOkCheckTimeDelay, ValidationResultLevel.ActivationError,
               XmcValidationResultMessageProvider.SensorOkCheckTimeDelay, new RangeValidator<XmcDynamicProcessingBlock, TimeSpan>(_minDuration, true, _maxDuration, true), results);

            this.ValidateProperty(o => o.DirectDataBufferSize.Ticks, ValidationResultLevel.ActivationError,
                XmcValidationResultMessageProvider.DirectDataBufferSize, new ComparisonValidator<XmcDynamicProcessingBlock, long>(ComparisonOperator.GreaterOrEquals, 0), results);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Time-domain quantity is the channel's sensitivity quantity, or null without a channel.
        /// </summary>
        internal PhysicalQuantity GetTimeDomainPhysicalQuantity()
        {
            return InputChannel?.SensitivityPhysicalQuantity;
        }

        /// <summary>
        /// Maps a measurement mode to the frequency-domain quantity of the matching child; unknown
        /// modes give null, and a missing child throws.
        /// </summary>
        internal PhysicalQuantity GetFrequencyDomainPhysicalQuantity(XmcMeasurementMode measurementMode)
        {
            switch (measurementMode)
            {
                case XmcMeasurementMode.Principal:
                    return PrincipalProcessing.FrequencyDomainPhysicalQuantity;
                case XmcMeasurementMode.Auxiliary:
                    return AuxiliaryProcessing.FrequencyDomainPhysicalQuantity;
                case XmcMeasurementMode.Direct:
                    return DirectProcessing.FrequencyDomainPhysicalQuantity;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Full-scale maximum for a data entity. Spectra with integration, when requested, use the
        /// integrated amplitude path converted to the entity's unit; other spectra use the channel
        /// maximum in the time-domain default unit, and all other entities use it in their own
        /// unit. Returns null without a channel maximum or an entity quantity.
        /// </summary>
        internal PhysicalValue GetMaxFullDisplayValue(XmcDataEntity dataEntity, bool takeIntoAccountIntegration)
        {
            if (InputChannel?.MaxFullMeasurementValue != null)
            {
                if (dataEntity?.PhysicalQuantity != null)
                {
                    if (dataEntity is XmcSpectrumDataEntity spectrumDataEntity)
                    {
                        if (spectrumDataEntity.IntegrationCount > 0 && takeIntoAccountIntegration)
                        {
                            return ((IXmcFrequencyDomainProcessingBlock)this).GetAmplitudeMaxFullDisplayValue(dataEntity.MeasurementMode).ConvertTo(dataEntity.DefaultUnit);
                        }
                        var pq = GetTimeDomainPhysicalQuantity();
                        return InputChannel.MaxFullMeasurementValue.ConvertToWithFallback(pq.DefaultUnit);
                    }
                    return InputChannel.MaxFullMeasurementValue.ConvertToWithFallback(dataEntity.DefaultUnit);
                }
            }
            return null;
        }

        /// <summary>
        /// Spectra always start at 0 in the entity's unit; other entities use the channel minimum
        /// in their unit. Returns null without a channel minimum or an entity quantity.
        /// </summary>
        internal PhysicalValue GetMinFullDisplayValue(XmcDataEntity dataEntity)
        {
            if (InputChannel?.MinFullMeasurementValue != null)
            {
                if (dataEntity?.PhysicalQuantity != null)
                {
                    if (dataEntity is not XmcSpectrumDataEntity)
                    {
                        return InputChannel.MinFullMeasurementValue.ConvertToWithFallback(dataEntity.DefaultUnit);
                    }
                    return new PhysicalValue(0, dataEntity.DefaultUnit);
                }
            }
            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Defaults: fixed-frequency sampling, a split buffer, a 0 Hz cutoff, a 10 s sensor delay,
        /// limits of ±5 V and 10 minutes of direct data. The limits are written to the backing
        /// fields, skipping the setters.
        /// </summary>
        private void SetDefaultValues()
        {
            SamplingSettings = new XmcSamplingSettings
            {
                Mode = SamplingMode.FixedFrequency
            };
            SetDefaultDynamicBuffersLength();
            HighPassFilterCutoffFrequency = new PhysicalValue(0F, SystemUnitsProvider.Units.Hertz);
            SensorOkCheckTimeDelay = TimeSpan.FromSeconds(10);
            _sensorOkCheckUpperLimit = new PhysicalValue(5F, SystemUnitsProvider.Units.Volt);
            _sensorOkCheckLowerLimit = new PhysicalValue(-5F, SystemUnitsProvider.Units.Volt);
            DirectDataBufferSize = TimeSpan.FromMinutes(10);
        }

        #endregion

        /// <summary>
        /// Builds the persistence definition once per type, listing each persisted property with
        /// its getter and setter and the private Guid constructor as factory. The high-rate buffer
        /// is stored under ConfigurationDataBufferLength, and the sensor limits are read through
        /// their getters, so a unit-adjusted value is what gets saved.
        /// </summary>
        static XmcDynamicProcessingBlock()
        {
            
            const string DYNAMIC_PROCESSING_BLOCK_NAME = "DynamicProcessingBlock";
            PersistanceDefinition = new PersistedElementDefinition<XmcDynamicProcessingBlock>(DYNAMIC_PROCESSING_BLOCK_NAME,
                new IPropertyDefinition<XmcDynamicProcessingBlock>[]
                {
                    new ObjectDefinition<XmcDynamicProcessingBlock, XmcDynamicInputChannel>(XmcPropertyDefinitions.InputChannel, n => n.InputChannel, (n, v) => n.InputChannel = v, false),
                    new ObjectDefinition<XmcDynamicProcessingBlock, XmcSamplingSettings>(XmcPropertyDefinitions.SamplingSettings, n => n.SamplingSettings, (n, v) => n.SamplingSettings = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, XmcMachineScalarDataEntity>(XmcPropertyDefinitions.SpeedReference, n => n.SpeedReference, (n, v) => n.SpeedReference = v, false),
                    new ObjectDefinition<XmcDynamicProcessingBlock, XmcPrincipalDynamicProcessing>(XmcPropertyDefinitions.PrincipalProcessing, n => n.PrincipalProcessing, (n, v) => n.PrincipalProcessing = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, XmcAuxiliaryDynamicProcessing>(XmcPropertyDefinitions.AuxiliaryProcessing, n => n.AuxiliaryProcessing, (n, v) => n.AuxiliaryProcessing = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, XmcDirectDynamicProcessing>(XmcPropertyDefinitions.DirectProcessing, n => n.DirectProcessing, (n, v) => n.DirectProcessing = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, TimeSpan>(XmcPropertyDefinitions.ConfigurationDataBufferLength, n => n.DynamicData100MsBufferLength, (n, v) => n.DynamicData100MsBufferLength = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, TimeSpan>(XmcPropertyDefinitions.DynamicData1SBufferLength, n => n.DynamicData1SBufferLength, (n, v) => n.DynamicData1SBufferLength = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, TimeSpan>(XmcPropertyDefinitions.DynamicData10SBufferLength, n => n.DynamicData10SBufferLength, (n, v) => n.DynamicData10SBufferLength = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, PhysicalValue>(XmcPropertyDefinitions.HighPassFilterCutoffFrequency, n => n.HighPassFilterCutoffFrequency, (n, v) => n.HighPassFilterCutoffFrequency = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, bool>(XmcPropertyDefinitions.SensorOkCheckEnabled, n => n.SensorOkCheckEnabled, (n, v) => n.SensorOkCheckEnabled = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, PhysicalValue>(XmcPropertyDefinitions.SensorOkCheckUpperLimit, n => n.SensorOkCheckUpperLimit, (n, v) => n.SensorOkCheckUpperLimit = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, PhysicalValue>(XmcPropertyDefinitions.SensorOkCheckLowerLimit, n => n.SensorOkCheckLowerLimit, (n, v) => n.SensorOkCheckLowerLimit = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, TimeSpan>(XmcPropertyDefinitions.SensorOkCheckTimeDelay, n => n.SensorOkCheckTimeDelay, (n, v) => n.SensorOkCheckTimeDelay = v, true),
                    new ObjectDefinition<XmcDynamicProcessingBlock, TimeSpan>(XmcPropertyDefinitions.DirectDataBufferSize, n => n.DirectDataBufferSize, (n, v) => n.DirectDataBufferSize = v, true)
                },
                id => new XmcDynamicProcessingBlock(id), XmcProcessingBlock.PersistanceDefinition, null
            );
        }
    }
}
