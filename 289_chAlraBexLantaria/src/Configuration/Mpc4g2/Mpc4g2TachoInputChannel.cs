/*
 * Models a speed (tacho) input on one of the card's two auxiliary inputs. Its settings live in the
 * base class's property store under the property names, and PersistanceDefinition persists them,
 * chaining to the auxiliary channel's definition. DebounceTime is never stored: every read
 * recomputes it with ComputeDebounceTime from pulses per revolution, shaft circumference,
 * projection or notch length and fastest measurable speed, rounded to 100 ns steps and clamped to
 * the hardware range. GetValidationRules turns the same limits into activation errors and reports
 * debounce and geometry problems as warnings.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
    using ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Vm600.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

    /// <summary>
    /// Class representing a MPC4G2 tacho input channel.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2TachoInputChannel_ClassName")]
    public class Mpc4g2TachoInputChannel : Mpc4g2AuxiliaryInputChannel, IMpc4g2TachoInputChannel
    {
        #region Constants

        /// <summary>
        /// Min inclusive shaft circumference.
        /// </summary>
        private static readonly PhysicalValue MIN_INCLUSIVE_SHAFT_CIRCUMFERENCE = new(1f, Lantaria.SystemUnitsProvider.Units.Millimeter);

        /// <summary>
        /// Max inclusive shaft circumference.
        /// </summary>
        private static readonly PhysicalValue MAX_INCLUSIVE_SHAFT_CIRCUMFERENCE = new(5000f, Lantaria.SystemUnitsProvider.Units.Millimeter);

        /// <summary>
        /// Min inclusive shaft projection or notch length.
        /// </summary>
        private static readonly PhysicalValue MIN_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH = new(1f, Lantaria.SystemUnitsProvider.Units.Millimeter);

        /// <summary>
        /// Max inclusive shaft projection or notch length.
        /// </summary>
        private static readonly PhysicalValue MAX_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH = new(5000f, Lantaria.SystemUnitsProvider.Units.Millimeter);

        /// <summary>
        /// Min inclusive fastest measurable speed.
        /// </summary>
        private static readonly PhysicalValue MIN_INCLUSIVE_FASTEST_MEASURABLE_SPEED = new(1f, Lantaria.SystemUnitsProvider.Units.RevolutionPerMinute);

        /// <summary>
        /// Max inclusive fastest measurable speed.
        /// </summary>
        private static readonly PhysicalValue MAX_INCLUSIVE_FASTEST_MEASURABLE_SPEED = new(100000f, Lantaria.SystemUnitsProvider.Units.RevolutionPerMinute);

        /// <summary>
        /// Min inclusive debounce time value.
        /// </summary>
        private static readonly PhysicalValue MIN_INCLUSIVE_DEBOUNCE_TIME = new(100f, Lantaria.SystemUnitsProvider.Units.Nanosecond); // Means 10 MHz maximum speed to is measurable

        /// <summary>
        /// Max inclusive debounce time value.
        /// </summary>
        private static readonly PhysicalValue MAX_INCLUSIVE_DEBOUNCE_TIME = new(6553500f, Lantaria.SystemUnitsProvider.Units.Nanosecond); // uint16 max hadware value times 100 to cover full debounce time representation range

        /// <summary>
        /// Min inclusive pulses per revolution value.
        /// </summary>
        public const int MIN_INCLUSIVE_PULSES_PER_REVOLUTION = 1;

        /// <summary>
        /// Max inclusive pulses per revolution value.
        /// </summary>
        public const int MAX_INCLUSIVE_PULSES_PER_REVOLUTION = 255;

        #endregion Constants

        /// <summary>
        /// Defines what is persisted in database.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2TachoInputChannel> PersistanceDefinition =
            new(
                "MPC4TC",
                new IPropertyDefinition<Mpc4g2TachoInputChannel>[] {
                    new ObjectDefinition<Mpc4g2TachoInputChannel, int>("PulsesPerRevolution", inputChannel => inputChannel.PulsesPerRevolution, (inputChannel, pulsesPerRevolution) => inputChannel.PulsesPerRevolution = pulsesPerRevolution),
                    new ObjectDefinition<Mpc4g2TachoInputChannel, EdgeOfDetection>("EdgeDetection", inputChannel => inputChannel.EdgeDetection, (inputChannel, edgeDetection) => inputChannel.EdgeDetection = edgeDetection),
                    new ObjectDefinition<Mpc4g2TachoInputChannel, bool>("DebounceFilterEnabled", inputChannel => inputChannel.IsDebounceFilterEnabled, (inputChannel, isDebounceFilterEnabled) => inputChannel.IsDebounceFilterEnabled = isDebounceFilterEnabled),
                    new ObjectDefinition<Mpc4g2TachoInputChannel, PhysicalValue>(
                        "ShaftCircumference",
                        inputChannel => inputChannel.ShaftCircumference,
                        (inputChannel, shaftCircumference) => inputChannel.ShaftCircumference = shaftCircumference),
                    new ObjectDefinition<Mpc4g2TachoInputChannel, PhysicalValue>(
                        "ShaftProjectionOrNotchLength",
                        inputChannel => inputChannel.ShaftProjectionOrNotchLength,
                        (inputChannel, shaftProjectionOrNotchLength) => inputChannel.ShaftProjectionOrNotchLength = shaftProjectionOrNotchLength),
                    new ObjectDefinition<Mpc4g2TachoInputChannel, PhysicalValue>(
                        "FastestMeasurableSpeed",
                        inputChannel => inputChannel.FastestMeasurableSpeed,
                        (inputChannel, fastestMeasurableSpeed) => inputChannel.FastestMeasurableSpeed = fastestMeasurableSpeed) },
                id => new Mpc4g2TachoInputChannel(id),
                Mpc4g2AuxiliaryInputChannel.PersistanceDefinition);

        #region Members

        /// <summary>
        /// Default value of shaft circumference
        /// </summary>
        private readonly PhysicalValue DEFAULT_SHAFT_CIRCUMFERENCE_VALUE = new(400f, Lantaria.SystemUnitsProvider.Units.Millimeter);

        /// <summary>
        /// Default value of shaft projection or notch length
        /// </summary>
        private readonly PhysicalValue DEFAULT_SHAFT_PROJECTION_OR_NOTCH_LENGTH_VALUE = new(30f, Lantaria.SystemUnitsProvider.Units.Millimeter);

        /// <summary>
        /// Default value of fastest measurable speed
        /// </summary>
        private readonly PhysicalValue DEFAULT_FASTEST_MEASURABLE_SPEED_VALUE = new(10_000f, Lantaria.SystemUnitsProvider.Units.RevolutionPerMinute);

        /// <summary>
        /// Default value of pulses per revolution
        /// </summary>
        private readonly int DEFAULT_PULSES_PER_REVOLUTION_VALUE = 1;

        #endregion Members

        #region Properties

        /// <summary>
        /// The element kind.
        /// </summary>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2TachoInputChannel;

        /// <summary>
        /// The associated card.
        /// </summary>
        IVm600Card IVm600InputChannel.Device => Device;

        /// <inheritdoc/>
        [DefaultValue(1)]
        [LocalizedDisplayName(typeof(DebounceFilter), nameof(PulsesPerRevolution))]
        public int PulsesPerRevolution
        {
            // Values are read from the base class store keyed by the property name; DebounceTime
            // reads this value on every access and lists it in DependsOnProperty.
            get => GetValue<int>(nameof(PulsesPerRevolution));
            // The setter does no range check: 1 to 255 is enforced only as an ActivationError in
            // GetValidationRules, and ComputeDebounceTime returns null for values below 1.
            set => SetValue(value, nameof(PulsesPerRevolution));
        }

        /// <inheritdoc/>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(EdgeDetection))]
        public EdgeOfDetection EdgeDetection
        {
            // Stored and persisted under "EdgeDetection" but not used in the debounce computation.
            get => GetValue<EdgeOfDetection>(nameof(EdgeDetection));
            set => SetValue(value, nameof(EdgeDetection));
        }

        /// <inheritdoc/>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public override Mpc4g2DeviceScalarDataEntity? DcInputDataEntity => InputId switch
        {
            Mpc4g2InputId.AuxInput1 => Device?.VoltagesTemperaturesProcessingBlock?.DcAux1,
            Mpc4g2InputId.AuxInput2 => Device?.VoltagesTemperaturesProcessingBlock?.DcAux2,
            _ => null,
        };

        /// <summary>
        /// Indicates if the card is dc saturated or not.
        /// </summary>
        public bool WatchSpeedInputDcSaturation => Device?.WatchSpeedInputDcSaturation ?? false;

        /// <inheritdoc/>
        [DefaultValue(false)]
        [LocalizedDisplayName(typeof(DebounceFilter), "DebounceFilterEnabled")]
        public bool IsDebounceFilterEnabled
        {
            // The store key is nameof(IsDebounceFilterEnabled), while PersistanceDefinition writes
            // the value under "DebounceFilterEnabled". DebounceTime does not read this flag and is
            // computed whether the filter is enabled or not.
            get => GetValue<bool>(nameof(IsDebounceFilterEnabled));
            set => SetValue(value, nameof(IsDebounceFilterEnabled));
        }

        /// <inheritdoc/>
        [LocalizedDisplayName(typeof(DebounceFilter), nameof(ShaftCircumference))]
        public PhysicalValue? ShaftCircumference
        {
            // Can be null, for example after the Guid constructor until a value is assigned. A
            // null value makes DebounceTime null, and the validation rules read it with the
            // null-forgiving operator.
            get => GetValue<PhysicalValue>(nameof(ShaftCircumference));
            set => SetValue(value, nameof(ShaftCircumference));
        }

        /// <inheritdoc/>
        [LocalizedDisplayName(typeof(DebounceFilter), nameof(ShaftProjectionOrNotchLength))]
        public PhysicalValue? ShaftProjectionOrNotchLength
        {
            // Same store and null behaviour as ShaftCircumference; the value is converted to
            // millimetres before the debounce computation, so any length unit is accepted.
            get => GetValue<PhysicalValue>(nameof(ShaftProjectionOrNotchLength));
            set => SetValue(value, nameof(ShaftProjectionOrNotchLength));
        }

        /// <inheritdoc/>
        [LocalizedDisplayName(typeof(DebounceFilter), nameof(FastestMeasurableSpeed))]
        public PhysicalValue? FastestMeasurableSpeed
        {
            // Converted to revolutions per second inside ComputeDebounceTime; the validation
            // limits of 1 to 100000 rpm are compared as physical values, not as raw numbers.
            get => GetValue<PhysicalValue>(nameof(FastestMeasurableSpeed));
            set => SetValue(value, nameof(FastestMeasurableSpeed));
        }

        /// <inheritdoc/>
        [DependsOnProperty(nameof(PulsesPerRevolution))]
        [DependsOnProperty(nameof(ShaftCircumference))]
        [DependsOnProperty(nameof(ShaftProjectionOrNotchLength))]
        [DependsOnProperty(nameof(FastestMeasurableSpeed))]
        [LocalizedDisplayName(typeof(DebounceFilter), nameof(DebounceTime))]
        public PhysicalValue? DebounceTime
            => ComputeDebounceTime(
                MIN_INCLUSIVE_DEBOUNCE_TIME,
                MAX_INCLUSIVE_DEBOUNCE_TIME,
                PulsesPerRevolution,
                ShaftCircumference,
                ShaftProjectionOrNotchLength,
                FastestMeasurableSpeed);

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2TachoInputChannel" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        internal Mpc4g2TachoInputChannel(Guid id)
            : base(id)
        {
            // PersistanceDefinition's factory uses this constructor, which sets only pulses per
            // revolution. The three physical values stay unset here, and the definition's setters
            // are there to fill them.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2TachoInputChannel"/> class.
        /// </summary>
        /// <param name="sensorChain">The sensor chain.</param>
        public Mpc4g2TachoInputChannel(ISensorChain? sensorChain)
            : base(sensorChain)
        {
            // Initialize and the three defaults write to separate store keys, so their order does
            // not matter. With the defaults (1 pulse, 400 mm, 30 mm, 10000 rpm), DebounceTime
            // comes out at roughly 0.45 ms, about 4500 steps of 100 ns.
            Initialize();

            // Defaults go through the public setters, so they land in the same store that
            // persistence and validation read.
            ShaftCircumference = DEFAULT_SHAFT_CIRCUMFERENCE_VALUE;
            ShaftProjectionOrNotchLength = DEFAULT_SHAFT_PROJECTION_OR_NOTCH_LENGTH_VALUE;
            FastestMeasurableSpeed = DEFAULT_FASTEST_MEASURABLE_SPEED_VALUE;
        }

        #endregion Constructors

        #region Methods

        /// <inheritdoc/>
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rule set is built first and passed as the last constructor argument of the
            // new set, together with this type's own rules.
            ValidationRuleSet validationRuleSet = base.GetValidationRules();
            // Range rules for pulses, circumference, projection length and speed are
            // ActivationErrors. The debounce rules are Warnings: the two range checks carry an
            // extra `DebounceTime != null` predicate, and the separate not-null rule reports when
            // no value can be computed. The last rule warns unless projection length times pulses
            // is strictly less than circumference; for example, 30 mm × 14 = 420 mm against 400 mm
            // fails.
            validationRuleSet = new ValidationRuleSet(GetType(),
                new List<IValidationRule>
                {
                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.PulsesPerRevolution, (a) => MIN_INCLUSIVE_PULSES_PER_REVOLUTION, ValueComparisonType.GreaterOrEquals),
                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.PulsesPerRevolution, (a) => MAX_INCLUSIVE_PULSES_PER_REVOLUTION, ValueComparisonType.LessOrEquals),

                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.ShaftCircumference!, (a) => MIN_INCLUSIVE_SHAFT_CIRCUMFERENCE, ValueComparisonType.GreaterOrEquals),
                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.ShaftCircumference!, (a) => MAX_INCLUSIVE_SHAFT_CIRCUMFERENCE, ValueComparisonType.LessOrEquals),

                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.ShaftProjectionOrNotchLength!, (a) => MIN_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH, ValueComparisonType.GreaterOrEquals),
                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.ShaftProjectionOrNotchLength!, (a) => MAX_INCLUSIVE_SHAFT_PROJECTION_OR_NOTCH_LENGTH, ValueComparisonType.LessOrEquals),

                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.FastestMeasurableSpeed!, (a) => MIN_INCLUSIVE_FASTEST_MEASURABLE_SPEED, ValueComparisonType.GreaterOrEquals),
                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.ActivationError, ic => ic.FastestMeasurableSpeed!, (a) => MAX_INCLUSIVE_FASTEST_MEASURABLE_SPEED, ValueComparisonType.LessOrEquals),

                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.Warning, ic => ic.DebounceTime!, (a) => MIN_INCLUSIVE_DEBOUNCE_TIME, ValueComparisonType.GreaterOrEquals, _ => DebounceFilter.DebounceTimeCanNotBeObtained, ic => ic.DebounceTime != null),
                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.Warning, ic => ic.DebounceTime!, (a) => MAX_INCLUSIVE_DEBOUNCE_TIME, ValueComparisonType.LessOrEquals, _ => DebounceFilter.DebounceTimeCanNotBeObtained, ic => ic.DebounceTime != null),

                    new IsNotNullValidationRule<Mpc4g2TachoInputChannel, PhysicalValue>(ValidationResultLevel.Warning, ic => ic.DebounceTime!, _ => DebounceFilter.DebounceTimeCanNotBeObtained),

                    new ValueComparisonValidationRule<Mpc4g2TachoInputChannel>(ValidationResultLevel.Warning, ic => ic.ShaftProjectionOrNotchLength! * ic.PulsesPerRevolution, ic => ic.ShaftCircumference!, ValueComparisonType.Less, _ => DebounceFilter.ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference),
                }, validationRuleSet);

            // Returns the combined set, which includes the base rules passed into its constructor.
            return validationRuleSet;
        }

        /// <inheritdoc/>
        public override void GetViews(List<ConfigurationView> views)
        {
            // The Contains check keeps repeated calls from adding Hardware twice. The base
            // GetViews is not called here, so this channel adds only the Hardware view to whatever
            // the list already holds.
            if (!views.Contains(ConfigurationView.Hardware))
                views.Add(ConfigurationView.Hardware);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize() => PulsesPerRevolution = DEFAULT_PULSES_PER_REVOLUTION_VALUE;

        /// <summary>
        /// Computes the debounce time value according the given sensor chain considered as writable.
        /// </summary>
        /// <param name="minimumDebounceTimeAllowed">The minimum debounce time allowed.</param>
        /// <param name="maximumDebounceTimeAllowed">The maximum debounce time allowed.</param>
        /// <param name="pulsesPerRevolution">The pulses per revolution.</param>
        /// <param name="shaftCircumference">The shaft circumference.</param>
        /// <param name="shaftProjectionOrNotchLength">Length of the shaft projection or notch.</param>
        /// <param name="fastestMeasurableSpeed">The fastest measurable speed.</param>
        /// <returns>The debounce time value. Returns <c>null</c> if computation should not be performed.</returns>
        public static PhysicalValue? ComputeDebounceTime(
            PhysicalValue minimumDebounceTimeAllowed,
            PhysicalValue maximumDebounceTimeAllowed,
            int pulsesPerRevolution,
            PhysicalValue? shaftCircumference,
            PhysicalValue? shaftProjectionOrNotchLength,
            PhysicalValue? fastestMeasurableSpeed)
        {
            // Preliminary checks
            if ((pulsesPerRevolution < 1)
                || (fastestMeasurableSpeed is null)
                || (shaftCircumference is null)
                || (shaftProjectionOrNotchLength is null)
                || (fastestMeasurableSpeed.Value < 1)
                || (shaftCircumference.Value < 1))
                return null;


            // Getting values in millimeter or rev/s to increase precision
            decimal hardwareShaftCircumference = (decimal)shaftCircumference!.ConvertTo(Lantaria.SystemUnitsProvider.Units.Millimeter).Value;
            // Lengths are converted to millimetres and the speed to revolutions per second before
            // the cast to decimal. The preliminary checks do not test the projection length, so a
            // zero length gives a duty cycle of 0, a debounce of 0 and, after clamping, the 100 ns
            // minimum.
            decimal hardwareShaftProjectionOrNotchLength = (decimal)shaftProjectionOrNotchLength!.ConvertTo(Lantaria.SystemUnitsProvider.Units.Millimeter).Value;
            // Example: 10000 rpm becomes about 166.67 rev/s, so periodMs is 1 / 0.16667 / pulses,
            // about 6 ms for one pulse per revolution.
            decimal hardwareFastestMeasurableSpeed = (decimal)fastestMeasurableSpeed!.ConvertTo(Lantaria.SystemUnitsProvider.Units.RevolutionPerSecond).Value;

            // Computing period in seconds from maximum of given speed, then to milliseconds (to reduce decimal approximation error)
            decimal periodMs = 1M / (hardwareFastestMeasurableSpeed / 1000M) / pulsesPerRevolution;

            // Computing shaft projection  or notch duty cycle (Spmax)
            decimal shaftProjectionOrNotchDutyCycle = hardwareShaftProjectionOrNotchLength / (hardwareShaftCircumference / pulsesPerRevolution);

            // This is the fraction of each pulse pitch not covered by the projection. Taking the
            // minimum picks the shorter of the two signal phases. With 400 mm, 30 mm and 1 pulse,
            // the duty cycle is 0.075 and its complement 0.925, so 0.075 is used: 6 ms × 0.075 =
            // 0.45 ms. With 14 pulses the duty cycle becomes 30 / (400 / 14) = 1.05 and the
            // complement -0.05, so the debounce goes negative and the final clamp returns the 100
            // ns minimum.
            decimal shaftProjectionOrNotchDutyCycleBaseRangeMax = 1 - shaftProjectionOrNotchDutyCycle;

            // Uses the min of the two values
            decimal shaftProjectionOrNotchDutyCycleBaseRangeMin = Math.Min(shaftProjectionOrNotchDutyCycle, shaftProjectionOrNotchDutyCycleBaseRangeMax);

            // Computing debounce duty (Dbmax)
            decimal debounceDutyCycle = periodMs * shaftProjectionOrNotchDutyCycleBaseRangeMin;

            // These constants convert milliseconds into steps of 100 ns (ms × 1,000,000 / 100) and
            // back again. Math.Ceiling rounds the debounce up to the next full step, so 0.45 ms
            // becomes 4500 steps.
            decimal hundred = 100M;
            // The same factor is used on the way back: steps × 100 / 1,000,000 gives milliseconds,
            // and the final / 1000 gives seconds.
            decimal million = 1000000M;

            // Calculs in hundreds of nanoseconds (minimal hardware representation resolution)
            decimal adjustedDebounceTimeOutdutyCycleMultipliedByTwentecentFor10THS = Math.Ceiling(debounceDutyCycle * million / hundred);
            // The limits are converted into the same 100 ns steps: the 100 ns minimum becomes 1
            // step and the 6553500 ns maximum becomes 65535 steps.
            decimal minimumDebounceTimeAllowedInTH_S = (decimal)minimumDebounceTimeAllowed.ConvertTo(Lantaria.SystemUnitsProvider.Units.Nanosecond).Value / hundred;
            // The return clamps the rounded step count into [minimum, maximum] with Math.Min then
            // Math.Max, so a negative or zero result becomes the minimum. It converts the count
            // back to seconds and returns it as a float PhysicalValue; for example, 4500 steps
            // gives 0.00045 s.
            decimal maximumDebounceTimeAllowedInTH_S = (decimal)maximumDebounceTimeAllowed.ConvertTo(Lantaria.SystemUnitsProvider.Units.Nanosecond).Value / hundred;

            // Return the adjusted value
            return new PhysicalValue((float)((((Math.Max(minimumDebounceTimeAllowedInTH_S, Math.Min(maximumDebounceTimeAllowedInTH_S, adjustedDebounceTimeOutdutyCycleMultipliedByTwentecentFor10THS)) * hundred) / million) / 1000M)), Lantaria.SystemUnitsProvider.Units.Second);
        }

        #endregion Methods
    }
}
