/*
 * Models a vector data entity that combines the X and Y channels of a dual-shaft relative
 * processing block into two scalar components, amplitude and orientation. The parent block,
 * reached through Parent, supplies the physical quantity, the default display ranges, whether a
 * tacho exists and the hardware-view parent. EntityOwner supplies the output numbers. Both
 * constructors build the two components and their validity flag boolean entities. The optional
 * fixed-limits alarm is persisted, cloned, renewed, reported as a child and, when present,
 * reported as the only specific alarm.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranSElteToEntity : DmsXtranStaticDataEntity, IDmsVectorDataEntity, IDmsXtranDualShaftRelativeDataEntity, IDmsOrientationExtractedDataOwnerDataEntity
    {
        public const string SMAX_NAME = "SElteToEntity";

        #region private members

        /// <summary>
        /// Flag entities bound to the amplitude component, filled once by
        /// InitializeBooleanEntities. They are merged with the orientation list in BooleanEntities
        /// and GetBooleanEntities.
        /// </summary>
        private readonly List<IBooleanEntity> _amplitudeBooleanEntities = new List<IBooleanEntity>();

        private readonly List<IBooleanEntity> _orientationBooleanEntities = new List<IBooleanEntity>();
        private IDmsScalarComponent _amplitudeScalarComponent;
        private IDmsScalarComponent _orientationScalarComponent;
        /// <summary>
        /// Static Guids handed to the two scalar components. Because they are static, every
        /// instance passes the same pair of values.
        /// </summary>
        private static readonly Guid _amplitudeGuid = new Guid("CBC1C217-CE3D-4957-91BD-5AB6FC51B912");
        private static readonly Guid _orientationGuid = new Guid("A486D35B-5F18-47C4-B8BB-3860D4D35195");

        #endregion private members

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranSElteToEntity"/> class.
        /// </summary>
        public DmsXtranSElteToEntity()
        {
            // Only the parameterless constructor applies these defaults. The alarm is stored
            // through SetValue, so the FixedLimitsAlarm getter later reads it back through
            // GetValue.
            FixedLimitsAlarm = new DmsXtranFixedLimitsAlarm();
            // The default preferred rectifier is the same true-peak rectifier that
            // MeasuredDataRectifier returns.
            SMaxPreferredQualifier = SystemRectifierProvider.TimeDomain.TruePeak.Peak;
            ExponentialAverage = 1;
            ResponseTime = TimeSpan.FromMilliseconds(400);
            Method = DmsXtranSMaxMethod.MeasurementOfSmax;
            // Both constructors end in Initialize, so the components and flags exist whichever
            // constructor was used.
            Initialize();
        }

        /// <summary>
        /// Used by the persistence factory (id =&gt; new(id)). None of the defaults above are
        /// applied, so Method, ResponseTime, ExponentialAverage, SMaxPreferredQualifier and the
        /// alarm keep their type defaults until they are loaded or set.
        /// </summary>
        public DmsXtranSElteToEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion constructors

        #region Initialize

        private void Initialize()
        {
            // Index 0 is amplitude and index 1 is orientation, matching the order in
            // ScalarComponents. The output number is passed as a delegate instead of a value, so
            // it is looked up through EntityOwner on each call.
            _amplitudeScalarComponent = new DmsXtranScalarComponent(this, 0, GetAmplitudeOutputNumber, _amplitudeGuid, ScalarComponentDimension.Amplitude);

            _orientationScalarComponent = new DmsXtranScalarComponent(this, 1, GetOrientationOutputNumber, _orientationGuid, ScalarComponentDimension.Orientation);

            // Must run after both components are created, because it reads them through their
            // properties; calling it earlier would bind the flags to null components.
            InitializeBooleanEntities();
        }

        private void InitializeBooleanEntities()
        {
            // Creates the amplitude flag entities from the given names, in order, all bound to the
            // amplitude component.
            InitializeValidityFlagBooleanEntities(_amplitudeBooleanEntities, AmplitudeScalarComponent, "AmplitudeScalarComponentIsValid", "AmplitudeScalarComponentIsOverloaded", "AmplitudeScalarComponentIsTooLow", "AmplitudeScalarComponentIsDangerous", "AmplitudeScalarComponentIsSensorDamaged", "AmplitudeScalarComponentIsSensorFaulty", "AmplitudeScalarComponentIsGapOutOfRange", "AmplitudeScalarComponentIsExtended", "OrientationScalarComponentIsValid", "OrientationScalarComponentIsOverload", "OrientationScalarComponentIsResolutionChanged", "OrientationScalarComponentIsCompensationActive", "OrientationScalarComponentIsNoPuls", "OrientationScalarComponentIsPulsIsWrong", "OrientationScalarComponentIsReferenceToSlow");
            // Creates the orientation list from the tacho-named flags, bound to the orientation
            // component.
            InitializeValidityFlagBooleanEntities(_orientationBooleanEntities, OrientationScalarComponent, "TachoScalarComponentIsValid", "TachoScalarComponentIsOverload", "TachoScalarComponentsTachoIsWrong", "TachoScalarComponentsTachoIsUnstable", "TachoScalarComponentIsNoPuls", "TachoScalarComponentIsPulsIsWrong", "TachoScalarComponentsTachoTooSlow", "TachoScalarComponentsTachoAccelerating", "TachoScalarComponentsTachoDecelerating", "TachoScalarComponentsTachoStop", "TachoScalarComponentsTachoNominal", "TachoScalarComponentsTachoAccelerationConstant", "TachoScalarComponentsTachoDecelerationConstant", "TachoScalarComponentsTachoSpecialSpeedLevel", "TachoScalarComponentsResolutionChanged");
        }

        /// <summary>
        /// Returns the owner's amplitude output number, with -1 passed to DoIfNotNull as the
        /// fallback while there is no owner.
        /// </summary>
        private static int GetAmplitudeOutputNumber(DmsXtranStaticDataEntity e)
        {
            return e.EntityOwner.DoIfNotNull(ex => ex.AmplitudeOutputNumber, -1);
        }

        private static int GetOrientationOutputNumber(DmsXtranStaticDataEntity e)
        {
            return e.EntityOwner.DoIfNotNull(ex => ex.AngleOutputNumber, -1);
        }

        #endregion Initialize

        #region protected properties

        protected override ConfigurationNodeType NodeType
        {
            get { return DmsConfigurationNodeTypeProvider.DmsXtranSElteToEntity; }
        }

        #endregion protected properties

        #region public properties

        /// <summary>
        /// Unlike the delegates above, this reads EntityOwner without a null guard, so the owner
        /// must be set before this is read. A new array is built on each read, amplitude first.
        /// </summary>
        public override int[] UsedOutputNumbers
        {
            get
            {
                return new[]
                    {
                        EntityOwner.AmplitudeOutputNumber,
                        EntityOwner.AngleOutputNumber
                    };
            }
        }

        /// <summary>
        /// Returns a fresh array on each read, with amplitude first and orientation second.
        /// </summary>
        public override IEnumerable<IDmsScalarComponent> ScalarComponents
        {
            get
            {
                return new IDmsScalarComponent[]
                    {
                    AmplitudeScalarComponent, OrientationScalarComponent
                };
            }
        }

        public PhysicalQuantity OrientationPhysicalQuantity
        {
            get
            {
                return SystemUnitsProvider.PhysicalQuantities.Angle;
            }
        }

        public Rectifier OrientationPreferredRectifier
        {
            get { return null; }
        }

        public override IDmsScalarComponent AmplitudeScalarComponent
        {
            get { return _amplitudeScalarComponent; }
        }

        public IDmsScalarComponent OrientationScalarComponent
        {
            get { return _orientationScalarComponent; }
        }

        public DmsXtranFixedLimitsAlarm FixedLimitsAlarm
        {
            get { return GetValue<DmsXtranFixedLimitsAlarm>("FixedLimitsAlarm"); }
            set { SetValue(value, "FixedLimitsAlarm"); }
        }

        public bool AmplitudeRealTimeNetworkBroadcastEnabled
        {
            get { return IsUsedOnRealTimeNetwork(_amplitudeScalarComponent); }
        }

        public bool OrientationRealTimeNetworkBroadcastEnabled
        {
            get { return IsUsedOnRealTimeNetwork(OrientationScalarComponent); }
        }

        /// <summary>
        /// Phase is never broadcast on the real-time network.
        /// </summary>
        public bool PhaseRealTimeNetworkBroadcastEnabled => false;

        public DmsXtranSMaxMethod Method { get; set; }

        /// <summary>
        /// Triggered peak when the X block has a tacho input, otherwise true peak. This choice
        /// decides what TimeConstant returns.
        /// </summary>
        public DmsXtranSMaxExtractionType ExtractionType
        {
            get { return HasSpeed ? DmsXtranSMaxExtractionType.TriggeredPeak : DmsXtranSMaxExtractionType.TruePeak; }
        }

        public TimeSpan ResponseTime { get; set; }

        public int ExponentialAverage { get; set; }

        public bool HasSpeed
        {
            get
            {
                // Evaluates to false when there is no dual-shaft parent, when the X block is not a
                // compatible block, or when it has no tacho input channel. Only the X block is
                // checked.
                return (DualShaftRelativeProcessingBlock?.XProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock)?.TachoInputChannel != null;
            }
        }

        /// <summary>
        /// The X and Y axes both reuse the entity's own full display range.
        /// </summary>
        public PhysicalValue XMaxFullDisplayValue { get { return MaxFullDisplayValue; } }

        public PhysicalValue XMinFullDisplayValue { get { return MinFullDisplayValue; } }

        public PhysicalValue YMaxFullDisplayValue { get { return MaxFullDisplayValue; } }

        public PhysicalValue YMinFullDisplayValue { get { return MinFullDisplayValue; } }

        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                // Without an alarm, the base alarms are returned. With one, the base alarms are
                // replaced by a list holding only this alarm.
                if (FixedLimitsAlarm == null)
                {
                    return base.SpecificAlarms;
                }
                return new List<IAlarm>(1) { FixedLimitsAlarm };
            }
        }

        public PhysicalQuantity PhasePhysicalQuantity
        {
            get { return SystemUnitsProvider.PhysicalQuantities.Angle; }
        }

        public Rectifier PhasePreferredRectifier
        {
            get { return null; }
        }

        public Rectifier PhaseMeasuredDataRectifier
        {
            get
            {
                return null;
            }
        }

        public PhysicalValue PhaseMaxFullDisplayValue
        {
            // Builds 360 degrees and converts it to the default angle unit, so the upper bound is
            // one full turn in that unit.
            get { return new PhysicalValue(360, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit); }
        }

        public PhysicalValue PhaseMinFullDisplayValue
        {
            get { return new PhysicalValue(0, SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit, true); }
        }

        /// <summary>
        /// Evaluates to null when the parent is missing or is not a dual-shaft relative block. Many
        /// members below depend on this.
        /// </summary>
        public DmsXtranDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock
        {
            get { return Parent as DmsXtranDualShaftRelativeProcessingBlock; }
        }

        #endregion public properties

        #region IPoint implementation

        public override IPoint Point
        {
            get { return DualShaftRelativeProcessingBlock; }
        }

        #endregion

        #region IStaticDataEntity Members

        public override DataType DataType
        {
            get { return DataType.Vector; }
        }

        /// <summary>
        /// The amplitude output is treated as the primary output.
        /// </summary>
        protected override int PrimaryOutputNumber
        {
            get { return EntityOwner.AmplitudeOutputNumber; }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get
            {
                // Stays null when there is no parent block, or when neither the X nor the Y input
                // channel is a dynamic input channel.
                PhysicalQuantity physicalQuantity = null;
                if (DualShaftRelativeProcessingBlock != null)
                {
                    // The X channel takes precedence. Y is consulted only if X's channel is absent
                    // or not dynamic.
                    if (DualShaftRelativeProcessingBlock.XProcessingBlock?.InputChannel is DmsXtranDynamicInputChannel)
                    {
                        physicalQuantity = ((DmsXtranDynamicInputChannel)DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel).PhysicalQuantity;
                    }
                    else if (DualShaftRelativeProcessingBlock.YProcessingBlock?.InputChannel is DmsXtranDynamicInputChannel)
                    {
                        physicalQuantity = ((DmsXtranDynamicInputChannel)DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel).PhysicalQuantity;
                    }
                }
                return physicalQuantity;
            }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return SystemRectifierProvider.TimeDomain.TruePeak.Peak; }
        }

        public override Rectifier PreferredRectifier
        {
            get { return SMaxPreferredQualifier; }
        }

        #endregion

        #region Configuration methods of DmsDynamicInputData

        /// <summary>
        /// Returns the parent block when it matches T, otherwise null.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return DualShaftRelativeProcessingBlock as T;
        }

        #endregion

        public Rectifier SMaxPreferredQualifier { get; set; }

        public override PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                if (DualShaftRelativeProcessingBlock == null)
                {
                    return null;
                }
                var xDynamicDataEntity = DualShaftRelativeProcessingBlock.XProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock;
                var yDynamicDataEntity = DualShaftRelativeProcessingBlock.YProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock;

                // Returns null unless both blocks are compatible, both have waveforms, X has a
                // physical quantity and both quantities share a units group. Otherwise the two
                // ranges could not be compared.
                if (xDynamicDataEntity == null || yDynamicDataEntity == null || xDynamicDataEntity.Waveform == null || yDynamicDataEntity.Waveform == null || xDynamicDataEntity.Waveform.PhysicalQuantity == null || !xDynamicDataEntity.Waveform.PhysicalQuantity.UnitsGroup.Equals(yDynamicDataEntity.Waveform.PhysicalQuantity.UnitsGroup))
                {
                    return null;
                }
                // Both minima are converted to the reference unit before they are compared. For
                // example, with a millimetre reference, X at -50 µm gives -0.05 and Y at -0.1 mm
                // gives -0.1. The smaller value, -0.1, is converted back to X's unit, giving -100
                // µm.
                var xDisplayValue = xDynamicDataEntity.Waveform.MinFullDisplayValue.ConvertToReference().Value;
                var yDisplayValue = yDynamicDataEntity.Waveform.MinFullDisplayValue.ConvertToReference().Value;
                return new PhysicalValue(Math.Min(xDisplayValue, yDisplayValue), xDynamicDataEntity.Waveform.PhysicalQuantity.ReferenceUnit, true).ConvertTo(xDynamicDataEntity.Waveform.MinFullDisplayValue.Unit);
            }
        }

        public override PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                if (DualShaftRelativeProcessingBlock == null)
                {
                    return null;
                }
                var xDynamicDataEntity = DualShaftRelativeProcessingBlock.XProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock;
                var yDynamicDataEntity = DualShaftRelativeProcessingBlock.YProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock;

                if (xDynamicDataEntity == null || yDynamicDataEntity == null || xDynamicDataEntity.Waveform == null || yDynamicDataEntity.Waveform == null || xDynamicDataEntity.Waveform.PhysicalQuantity == null || !xDynamicDataEntity.Waveform.PhysicalQuantity.UnitsGroup.Equals(yDynamicDataEntity.Waveform.PhysicalQuantity.UnitsGroup))
                {
                    return null;
                }

                // Unlike the minimum, absolute values are compared here. For example, X at 80 µm
                // gives 0.08 and Y at -0.2 mm gives 0.2, so the result is 0.2 mm converted to X's
                // unit, which is 200 µm.
                var xDisplayValue = Math.Abs(xDynamicDataEntity.Waveform.MaxFullDisplayValue.ConvertToReference().Value);
                var yDisplayValue = Math.Abs(yDynamicDataEntity.Waveform.MaxFullDisplayValue.ConvertToReference().Value);
                return new PhysicalValue(Math.Max(xDisplayValue, yDisplayValue), xDynamicDataEntity.Waveform.PhysicalQuantity.ReferenceUnit, true).ConvertTo(xDynamicDataEntity.Waveform.MaxFullDisplayValue.Unit);
            }
        }

        /// <summary>
        /// The rectifiers offered for this entity are true peak and scaled peak-to-peak. A new
        /// array is built on each read.
        /// </summary>
        public static Rectifier[] SupportedRectifiers
        {
            get { return new[] { SystemRectifierProvider.TimeDomain.TruePeak.Peak, SystemRectifierProvider.TimeDomain.TruePeak.ScaledPeakPeak }; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<IBooleanEntity> BooleanEntities
        {
            get
            {
                // Union drops duplicates and keeps first-seen order. A new array is built on each
                // read, so callers cannot change the internal lists through it.
                return _amplitudeBooleanEntities.Union(_orientationBooleanEntities).ToArray();
            }
        }

        public double TimeConstant
        {
            get
            {
                // In true-peak mode the averaging count is returned as a double; the default of 1
                // gives 1.0. In triggered-peak mode the response time in seconds is returned; the
                // default of 400 ms gives 0.4.
                return ExtractionType switch
                {
                    DmsXtranSMaxExtractionType.TruePeak => ExponentialAverage,
                    _ => ResponseTime.TotalSeconds,
                };
            }
        }

        #region RemoveReference

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // The alarm is cleared only when the node being removed is the current alarm object
            // itself. This entity is then added to modifiedObjects once, and base removal still
            // runs in every case.
            if (objToRemove is DmsXtranFixedLimitsAlarm && FixedLimitsAlarm != null && FixedLimitsAlarm == objToRemove)
            {
                FixedLimitsAlarm = null;
                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        #endregion RemoveReference

        #region RenewIds

        public override void RenewIds()
        {
            // The base ids are renewed first, and then the owned alarm renews its own ids so that
            // a cloned tree shares none of them.
            base.RenewIds();

            FixedLimitsAlarm?.RenewIds();
        }

        #endregion RenewIds

        #region GetBooleanEntities

        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
            // A null filter accepts every entity. Entities of the requested type are merged
            // without duplicates, and the alarm then appends its own matching entities after them.
            list.AddRange(_amplitudeBooleanEntities.OfType<TBooleanEntity>().Union(_orientationBooleanEntities.OfType<TBooleanEntity>()).Where(input => filter == null || filter(input)));

            FixedLimitsAlarm?.GetBooleanEntities(list, filter);
        }

        #endregion GetBooleanEntities

        #region IConfigurationNode implementation

        #region GetParents

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // The dual-shaft block is appended after the base parents. It is added even when it is
            // null.
            parents.Add(DualShaftRelativeProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // The hardware view places this entity under its processing block. Every other view
            // uses the base parent.
            return !view.Equals(ConfigurationView.Hardware)? base.GetParent(view) : DualShaftRelativeProcessingBlock;
        }

        #endregion GetParents

        #region GetChildren

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            if (FixedLimitsAlarm != null)
            {
                // The alarm is reported as a child only when one is set.
                children.Add(FixedLimitsAlarm);
            }
        }

        #endregion GetChildren

        #region CopyFrom

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Fields are copied only when the source is of this same type; for any other node
            // type, only the base copy runs.
            var dmsSElteToEntity = sourceNode as DmsXtranSElteToEntity;
            if (dmsSElteToEntity != null)
            {
                Method = dmsSElteToEntity.Method;
                ResponseTime = dmsSElteToEntity.ResponseTime;
                ExponentialAverage = dmsSElteToEntity.ExponentialAverage;
                SMaxPreferredQualifier = dmsSElteToEntity.SMaxPreferredQualifier;
                if (dmsSElteToEntity.FixedLimitsAlarm != null)
                {
                    // The alarm is obtained through the clone manager instead of being shared with
                    // the source. If the source has no alarm, this entity's current alarm is left
                    // unchanged.
                    FixedLimitsAlarm = cloneManager.GetClone<DmsXtranFixedLimitsAlarm>(dmsSElteToEntity.FixedLimitsAlarm);
                }
            }
        }

        #endregion CopyFrom

        #region GetLinkedDataEntities

        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            // For critical links, the owner's linked entities are gathered and only the orbit data
            // entities that are also T and pass the filter are kept. Other link kinds defer to the
            // base.
            if (link == DataEntityLink.Critical)
            {
                var localDataEntities = new List<IDataEntity>();
                EntityOwner.GetLinkedDataEntities(link, localDataEntities);
                entities.AddRange(localDataEntities.OfType<DmsXtranOrbitDataEntity>().OfType<T>().Where(e => filter(e)));
            }
            else
            {
                base.GetLinkedDataEntities(link, filter, entities);
            }
        }

        #endregion GetLinkedDataEntities

        #endregion IConfigurationNode implementation

        /// <summary>
        /// Persists the alarm, Method, ResponseTime, ExponentialAverage and SMaxPreferredQualifier
        /// under their string names, on top of the base definition. Loading creates instances
        /// through the Guid constructor and then fills these values through the setters.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranSElteToEntity> PersistanceDefinition = new(nameof(DmsXtranSElteToEntity), [new ObjectDefinition<DmsXtranSElteToEntity, DmsXtranFixedLimitsAlarm>("FixedLimitsAlarm", p => p.FixedLimitsAlarm, (p, value) => p.FixedLimitsAlarm = value, true), new ObjectDefinition<DmsXtranSElteToEntity, DmsXtranSMaxMethod>("Method", p => p.Method, (p, value) => p.Method = value, true), new ObjectDefinition<DmsXtranSElteToEntity, TimeSpan>("ResponseTime", p => p.ResponseTime, (p, value) => p.ResponseTime = value, true), new ObjectDefinition<DmsXtranSElteToEntity, int>("ExponentialAverage", p => p.ExponentialAverage, (p, value) => p.ExponentialAverage = value, true), new ObjectDefinition<DmsXtranSElteToEntity, Rectifier>("SMaxPreferredQualifier", p => p.SMaxPreferredQualifier, (p, value) => p.SMaxPreferredQualifier = value, true)], id => new(id), DmsXtranStaticDataEntity.PersistanceDefinition);

        #region Validation

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // ExponentialAverage must lie between 1 and 100, with both bound flags set. A failure
            // is reported at activation-error level; the default of 1 sits on the lower bound.
            this.ValidateProperty(p => p.ExponentialAverage, ValidationResultLevel.ActivationError, "AttributeValue.Generic.ExponentialAverage", new RangeValidator<DmsXtranSElteToEntity, int>(1, true, 100, true), results);
            // ResponseTime must lie between 100 ms and 100 s, with both bound flags set. The
            // default of 400 ms lies inside this range.
            this.ValidateProperty(p => p.ResponseTime, ValidationResultLevel.ActivationError, "AttributeValue.Generic.ResponseTime", new RangeValidator<DmsXtranSElteToEntity, TimeSpan>(TimeSpan.FromMilliseconds(100), true, TimeSpan.FromSeconds(100), true), results);
            // SMaxPreferredQualifier must not be null. An instance built with the Guid constructor
            // fails this check until the value is loaded or set.
            ConfigurationValidable.ValidateProperty(this, p => p.SMaxPreferredQualifier, ValidationResultLevel.ActivationError, this, "AttributeValue.DmsXtranSElteToEntity.Qualifier", Singleton<NotNullValidator<DmsXtranSElteToEntity, Rectifier>>.Instance, results);
        }

        #endregion Validation
    }
}
