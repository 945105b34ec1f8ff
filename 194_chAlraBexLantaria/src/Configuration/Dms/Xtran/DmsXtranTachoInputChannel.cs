/*
 * Holds the settings of one tacho input channel on an auxiliary input (pulses per revolution,
 * shaft circumference, notch length, fastest measurable speed and the debounce filter switch) and
 * derives its debounce time and real-time network channel number from them. ValidateNode checks
 * each setting against the constants declared here. Range errors block activation only while the
 * debounce filter is enabled; otherwise they are reported as warnings. The module's measurement
 * block supplies the list of broadcasting tacho channels, so both network properties depend on the
 * channel being attached to a module. CopyFrom and the persistence definition handle the five
 * stored settings, and the derived values are recomputed on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// A tacho channel built on the auxiliary input channel; it adds pulse geometry, debounce
    /// computation and real-time network numbering.
    /// </summary>
    public class DmsXtranTachoInputChannel : DmsXtranAuxiliaryInputChannel, IDmsRealTimeNetworkTachoChannel,
        IDebounceFilterTachoInputChannel, IPulseRevolutionOwner
    {
        #region Constants

        /// <summary>
        /// Valid pulses per revolution run from 1 up to 255; the upper bound is exclusive, so
        /// ValidateNode uses Less for it.
        /// </summary>
        public const int MIN_INCLUSIVE_TEETH_COUNT = 1;
        public const int MAX_EXCLUSIVE_TEETH_COUNT = 256;

        /// <summary>
        /// Inclusive bounds for circumference, notch length and speed; all are fixed in their unit,
        /// and ComputeDebounceTime converts inputs before it uses them.
        /// </summary>
        public static readonly PhysicalValue MIN_INCLUSIVE_SHAFT_CIRCUMFERENCE = new PhysicalValue(1.0f,
            SystemUnitsProvider.Units.Millimeter, ignoreAutomaticMultiplierSelection: true);

        public static readonly PhysicalValue MAX_INCLUSIVE_SHAFT_CIRCUMFERENCE = new PhysicalValue(5000f,
            SystemUnitsProvider.Units.Millimeter, ignoreAutomaticMultiplierSelection: true);

        public static readonly PhysicalValue MIN_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH = new PhysicalValue(1.0f,
            SystemUnitsProvider.Units.Millimeter, ignoreAutomaticMultiplierSelection: true);

        public static readonly PhysicalValue MAX_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH = new PhysicalValue(5000f,
            SystemUnitsProvider.Units.Millimeter, ignoreAutomaticMultiplierSelection: true);

        public static readonly PhysicalValue MIN_INCLUSIVE_FASTEST_MEASURABLE_SPEED = new PhysicalValue(1.0f,
            SystemUnitsProvider.Units.RevolutionPerMinute, ignoreAutomaticMultiplierSelection: true);

        public static readonly PhysicalValue MAX_INCLUSIVE_FASTEST_MEASURABLE_SPEED = new PhysicalValue(100000.0f,
            SystemUnitsProvider.Units.RevolutionPerMinute, ignoreAutomaticMultiplierSelection: true);

        /// <summary>
        /// Inclusive clamp range for the computed debounce time, in microseconds, from 1 to 8191.
        /// </summary>
        public static readonly PhysicalValue MIN_INCLUSIVE_DEBOUNCE_TIME = new PhysicalValue(1.0f,
            SystemUnitsProvider.Units.Microsecond, ignoreAutomaticMultiplierSelection: true);

        public static readonly PhysicalValue MAX_INCLUSIVE_DEBOUNCE_TIME = new PhysicalValue(8191.0f,
            SystemUnitsProvider.Units.Microsecond, ignoreAutomaticMultiplierSelection: true);

        #endregion

        #region Fields
        #endregion

        #region Properties

        /// <summary>
        /// Number of teeth or notches per shaft turn; it divides both the pulse period and the
        /// circumference share per pulse in ComputeDebounceTime.
        /// </summary>
        [DefaultValue(1)]
        public int PulsesPerRevolution { get; set; } = 1;

        /// <summary>
        /// Defaults of 400 mm, 30 mm and 10000 rpm give a debounce time of 450 µs, as traced in
        /// ComputeDebounceTime.
        /// </summary>
        public PhysicalValue ShaftCircumference { get; set; } = new PhysicalValue(400f, SystemUnitsProvider.Units.Millimeter, ignoreAutomaticMultiplierSelection: true);

        public PhysicalValue ShaftProjectionOrNotchLength { get; set; } = new PhysicalValue(30f, SystemUnitsProvider.Units.Millimeter, ignoreAutomaticMultiplierSelection: true);

        public PhysicalValue FastestMeasurableSpeed { get; set; } = new PhysicalValue(10000, SystemUnitsProvider.Units.RevolutionPerMinute, ignoreAutomaticMultiplierSelection: true);

        /// <summary>
        /// Sets how severe validation is: while true, geometry and debounce range failures become
        /// activation errors instead of warnings.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDebounceFilterEnabled { get; set; }

        /// <summary>
        /// Derived on every read and never stored; it is null when ComputeDebounceTime rejects its
        /// inputs, which the NotNullValidator in ValidateNode reports.
        /// </summary>
        public PhysicalValue DebounceTime
        {
            get
            {
                return ComputeDebounceTime(MIN_INCLUSIVE_DEBOUNCE_TIME, MAX_INCLUSIVE_DEBOUNCE_TIME, PulsesPerRevolution,
                    ShaftCircumference, ShaftProjectionOrNotchLength, FastestMeasurableSpeed);
            }
        }

        /// <summary>
        /// Comparing with true turns a missing module or measurement block into false rather than
        /// null.
        /// </summary>
        public bool RealTimeNetworkBroadcastEnabled
        {
            get
            {
                DmsModule module = Module;
                return module?.MeasurementBlock?.IsUsedOnRealTimeNetwork(this) == true;
            }
        }

        /// <summary>
        /// Zero-based position of this channel among active, broadcasting tacho channels sorted by
        /// Id; for example, with broadcasting channels of Id 3, 7 and 9, the channel with Id 7 gets
        /// 1.
        /// </summary>
        public int RealTimeNetworkChannelId
        {
            get
            {
                int count = GetRealTimeNetworkTachoChannels(this).Where(t =>
                        t.IsActive && t.RealTimeNetworkBroadcastEnabled).OrderBy(a => a.Id).ToList()
                    .IndexOf(this);

                // IndexOf gives -1 when this channel is inactive, not broadcasting or not
                // attached, and that case is reported as 0.
                if (count < 0)
                {
                    count = 0;
                }

                return count;
            }
        }

        /// <summary>
        /// Explicit interface member that exposes the inherited Module to callers using
        /// IDmsRealTimeNetworkTachoChannel.
        /// </summary>
        DmsModule IDmsRealTimeNetworkTachoChannel.Module
        {
            get
            {
                return Module;
            }
        }

        /// <summary>
        /// Node type used by the configuration tree to identify this channel kind.
        /// </summary>
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranTachoInputChannel;

        /// <summary>
        /// Default sensor-OK limits span 0 to 24 in the default unit of the physical quantity of
        /// the current signal transmission mode, so the unit follows that mode.
        /// </summary>
        protected override PhysicalValue DefaultSensorOkCheckUpperLimit =>
            new PhysicalValue(24f, SignalTransmissionMode.GetPhysicalQuantity().DefaultUnit, true);
        protected override PhysicalValue DefaultSensorOkCheckLowerLimit =>
            new PhysicalValue(0.0f, SignalTransmissionMode.GetPhysicalQuantity().DefaultUnit, true);

        /// <summary>
        /// Returns this class's persistence definition, which chains to the auxiliary channel
        /// definition for the inherited properties.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless constructor; the property initializers supply the defaults.
        /// </summary>
        public DmsXtranTachoInputChannel()
        {
        }

        /// <summary>
        /// Used by the persistence factory to rebuild a channel with its stored identity.
        /// </summary>
        internal DmsXtranTachoInputChannel(Guid id) : base(id)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overrides the base handler with an empty body, so a change of signal transmission mode
        /// leaves the tacho settings unchanged.
        /// </summary>
        protected override void HandleSignalTransmissionModeChanged()
        {
        }

        /// <summary>
        /// Base state is copied first; the tacho settings are copied only when the source is of
        /// this same type, and DebounceTime needs no copy because it is recomputed from them.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            // A source of another node type yields null here and leaves the tacho settings at
            // their current values.
            var sourceChannel = sourceNode as DmsXtranTachoInputChannel;
            if (sourceChannel != null)
            {
                PulsesPerRevolution = sourceChannel.PulsesPerRevolution;
                IsDebounceFilterEnabled = sourceChannel.IsDebounceFilterEnabled;
                ShaftCircumference = sourceChannel.ShaftCircumference;
                ShaftProjectionOrNotchLength = sourceChannel.ShaftProjectionOrNotchLength;
                FastestMeasurableSpeed = sourceChannel.FastestMeasurableSpeed;
            }
        }

        /// <summary>
        /// Base rules run first, and each result is added to the same collection, so one call
        /// collects every failure rather than stopping at the first.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Pulses per revolution is always an activation error when out of range, whatever the
            // debounce filter setting.
            this.ValidateProperty(c => c.PulsesPerRevolution, ValidationResultLevel.ActivationError,
                nameof(PulsesPerRevolution),
                new ComparisonValidator<DmsXtranTachoInputChannel, int>(ComparisonOperator.GreaterOrEquals,
                    MIN_INCLUSIVE_TEETH_COUNT),
                results);

            this.ValidateProperty(c => c.PulsesPerRevolution, ValidationResultLevel.ActivationError,
                nameof(PulsesPerRevolution),
                new ComparisonValidator<DmsXtranTachoInputChannel, int>(ComparisonOperator.Less,
                    MAX_EXCLUSIVE_TEETH_COUNT),
                results);

            // Each geometry and speed bound below uses the debounce filter flag to choose between
            // an activation error and a warning.
            this.ValidateProperty(c => c.ShaftCircumference,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(ShaftCircumference),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.GreaterOrEquals,
                    MIN_INCLUSIVE_SHAFT_CIRCUMFERENCE),
                results);

            this.ValidateProperty(c => c.ShaftCircumference,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(ShaftCircumference),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.LessOrEqual,
                    MAX_INCLUSIVE_SHAFT_CIRCUMFERENCE),
                results);

            this.ValidateProperty(c => c.ShaftProjectionOrNotchLength,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(ShaftProjectionOrNotchLength),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.GreaterOrEquals,
                    MIN_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH),
                results);

            this.ValidateProperty(c => c.ShaftProjectionOrNotchLength,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(ShaftProjectionOrNotchLength),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.LessOrEqual,
                    MAX_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH),
                results);

            this.ValidateProperty(c => c.FastestMeasurableSpeed,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(FastestMeasurableSpeed),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.GreaterOrEquals,
                    MIN_INCLUSIVE_FASTEST_MEASURABLE_SPEED),
                results);

            this.ValidateProperty(c => c.FastestMeasurableSpeed,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(FastestMeasurableSpeed),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.LessOrEqual,
                    MAX_INCLUSIVE_FASTEST_MEASURABLE_SPEED),
                results);

            // The notches must fit on the shaft: for example, 30 mm times 1 pulse is below 400 mm
            // and passes, while 30 mm times 14 pulses gives 420 mm and fails.
            this.ValidateProperty(c => c.ShaftProjectionOrNotchLength * c.PulsesPerRevolution,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                DmsValidationResultMessageProvider.ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference,
                nameof(ShaftProjectionOrNotchLength),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.Less,
                    ShaftCircumference),
                results);

            // The debounce checks apply to the clamped result, so the two range checks pass
            // whenever a value exists, and a null value is caught by the not-null check.
            this.ValidateProperty(c => c.DebounceTime,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(DebounceTime),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.GreaterOrEquals,
                    MIN_INCLUSIVE_DEBOUNCE_TIME),
                results);

            this.ValidateProperty(c => c.DebounceTime,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(DebounceTime),
                new ComparisonValidator<DmsXtranTachoInputChannel, PhysicalValue>(ComparisonOperator.LessOrEqual,
                    MAX_INCLUSIVE_DEBOUNCE_TIME),
                results);

            // Catches the null that ComputeDebounceTime returns for pulses, speed or circumference
            // below 1.
            this.ValidateProperty(c => c.DebounceTime,
                IsDebounceFilterEnabled
                    ? ValidationResultLevel.ActivationError
                    : ValidationResultLevel.Warning,
                nameof(DebounceTime),
                new NotNullValidator<DmsXtranTachoInputChannel, PhysicalValue>(),
                results);

            // Together these limit the network channel number to 0 through 4, so at most five
            // active broadcasting tacho channels pass this check.
            this.ValidateProperty(c => c.RealTimeNetworkChannelId,
                ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.RealTimeNetworkChannelIdNotInRange,
                nameof(RealTimeNetworkChannelId),
                new ComparisonValidator<DmsXtranTachoInputChannel, int>(
                    ComparisonOperator.GreaterOrEquals, 0),
                results);

            this.ValidateProperty(c => c.RealTimeNetworkChannelId,
                ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.RealTimeNetworkChannelIdNotInRange,
                nameof(RealTimeNetworkChannelId),
                new ComparisonValidator<DmsXtranTachoInputChannel, int>(
                    ComparisonOperator.LessOrEqual, 4),
                results);
        }

        /// <summary>
        /// Adds the sensor-OK check entity, with a fixed Guid, to the entities built by the base
        /// class; Union drops any duplicate of it.
        /// </summary>
        protected override IBooleanEntity[] BuildBooleanEntities()
        {
            return base.BuildBooleanEntities().Union(new IBooleanEntity[]
            {
                new DmsXtranSensorOkCheckBooleanEntity(this, new Guid("151A12B7-701B-41F5-A59E-15711191C9E6"))
            }).ToArray();
        }

        /// <summary>
        /// A null anywhere on the path from the channel to the measurement block raises
        /// NullReferenceException, which is turned into an empty list, so an unattached channel
        /// reads as having no network peers.
        /// </summary>
        private static IEnumerable<IDmsRealTimeNetworkTachoChannel> GetRealTimeNetworkTachoChannels(
            DmsXtranTachoInputChannel tachoChannel)
        {
            try
            {
                return tachoChannel.Module.MeasurementBlock.GetRealTimeNetworkTachoChannels();
            }
            catch (NullReferenceException)
            {
                return new List<IDmsRealTimeNetworkTachoChannel>(0);
            }
        }

        /// <summary>
        /// Public and static, so callers can compute a debounce time from raw values without a
        /// channel instance; the result is always in microseconds and clamped to the given bounds.
        /// </summary>
        public static PhysicalValue ComputeDebounceTime(PhysicalValue minimumDebounceTimeAllowed,
            PhysicalValue maximumDebounceTimeAllowed, int pulsesPerRevolution, PhysicalValue shaftCircumference,
            PhysicalValue shaftProjectionOrNotchLength, PhysicalValue fastestMeasurableSpeed)
        {
            // Rejects inputs that would divide by zero or make no sense; notch length is not
            // checked, and its effect is only limited by the final clamp.
            if (pulsesPerRevolution < 1
                || fastestMeasurableSpeed.Value < 1
                || shaftCircumference.Value < 1)
            {
                return null;
            }

            // All lengths go to millimeters and speed to revolutions per second, so stored values
            // in other units give the same result.
            decimal shaftCircumferenceMillimeters = (decimal)shaftCircumference.ConvertTo(SystemUnitsProvider.Units.Millimeter).Value;
            decimal shaftProjectionOrNotchLengthMillimeters = (decimal)shaftProjectionOrNotchLength.ConvertTo(SystemUnitsProvider.Units.Millimeter).Value;
            decimal fastestMeasurableSpeedRevolutionPerSeconds = (decimal)fastestMeasurableSpeed.ConvertTo(SystemUnitsProvider.Units.RevolutionPerSecond).Value;

            // Time between two pulses at top speed, in milliseconds: 10000 rpm is about 166.67
            // rev/s, so one pulse per revolution gives about 6 ms.
            decimal periodOfFastestMeasurableSpeedMilliseconds = decimal.One / (fastestMeasurableSpeedRevolutionPerSeconds / 1000) / pulsesPerRevolution;
            // Share of one pulse pitch covered by a notch: 30 mm over 400 mm per pulse gives
            // 0.075.
            decimal firePeriod = shaftProjectionOrNotchLengthMillimeters / (shaftCircumferenceMillimeters / pulsesPerRevolution);
            // The remaining gap share, 0.925 in the default case; it is negative when the notch is
            // longer than its pitch.
            decimal emptyPeriod = decimal.One - firePeriod;
            // The shorter of the notch and the gap limits the debounce time, since the filter must
            // not hide either edge.
            decimal targetPeriod = Math.Min(firePeriod, emptyPeriod);
            // Converts to microseconds and rounds up: about 6 ms times 0.075 times 1000 gives 450
            // µs.
            decimal roundedDebounceTime = Math.Ceiling(periodOfFastestMeasurableSpeedMilliseconds * targetPeriod * 1000);

            // The bounds are converted to microseconds so the clamp compares like units.
            PhysicalValue minimumDebounceTimeAllowedInMicroseconds =
                minimumDebounceTimeAllowed.ConvertTo(SystemUnitsProvider.Units.Microsecond);
            PhysicalValue maximumDebounceTimeAllowedInMicroseconds =
                maximumDebounceTimeAllowed.ConvertTo(SystemUnitsProvider.Units.Microsecond);

            // Clamps into the allowed range; 450 µs stays as it is, a negative value from an
            // oversized notch becomes 1 µs, and anything above 8191 µs becomes 8191 µs.
            return new PhysicalValue(Math.Max(minimumDebounceTimeAllowedInMicroseconds.Value,
                Math.Min(maximumDebounceTimeAllowedInMicroseconds.Value, (float)roundedDebounceTime)), SystemUnitsProvider.Units.Microsecond,
                ignoreAutomaticMultiplierSelection: true);
        }

        #endregion

        #region Persistance

        /// <summary>
        /// Stores only the five settings, each under its own fixed identifier; DebounceTime and the
        /// network values are derived and not stored, and the factory uses the internal Guid
        /// constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranTachoInputChannel> PersistanceDefinition
            = new PersistedElementDefinition<DmsXtranTachoInputChannel>("{07b073b5-4f12-4a06-8b6c-e763e01d78ab}", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<DmsXtranTachoInputChannel>[] {
                new ObjectDefinition<DmsXtranTachoInputChannel, int>("{c7641610-5f82-4f7b-8f6b-1433a665f489}",
                    inputChannel => inputChannel.PulsesPerRevolution,
                    (inputChannel, PulsesPerRevolution) => inputChannel.PulsesPerRevolution = PulsesPerRevolution),
                new ObjectDefinition<DmsXtranTachoInputChannel, bool>("{35961603-274a-40f7-acc4-fc718655c9aa}",
                    inputChannel => inputChannel.IsDebounceFilterEnabled,
                    (inputChannel, isDebounceFilterEnabled) =>
                        inputChannel.IsDebounceFilterEnabled = isDebounceFilterEnabled),
                new ObjectDefinition<DmsXtranTachoInputChannel, PhysicalValue>("{04e19b89-5f77-4be7-be80-f32e06bad65a}",
                    inputChannel => inputChannel.ShaftCircumference,
                    (inputChannel, shaftCircumference) => inputChannel.ShaftCircumference = shaftCircumference),
                new ObjectDefinition<DmsXtranTachoInputChannel, PhysicalValue>("{2e92f8fa-2983-4f6d-8e80-1a7b56d87e87}",
                    inputChannel => inputChannel.ShaftProjectionOrNotchLength,
                    (inputChannel, shaftProjectionOrNotchLength) =>
                        inputChannel.ShaftProjectionOrNotchLength = shaftProjectionOrNotchLength),
                new ObjectDefinition<DmsXtranTachoInputChannel, PhysicalValue>("{2c702a12-1fde-4ec4-bafe-5a1cd0a08261}",
                    inputChannel => inputChannel.FastestMeasurableSpeed,
                    (inputChannel, fastestMeasurableSpeed) =>
                        inputChannel.FastestMeasurableSpeed = fastestMeasurableSpeed) }
                , id => new DmsXtranTachoInputChannel(id),
                DmsXtranAuxiliaryInputChannel.PersistanceDefinition);

        #endregion
    }
}
