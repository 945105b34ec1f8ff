/*
 * Holds the limit settings of a sensor OK check for chains whose conditioner is Ipc707Sil, keeping
 * every value in the Bindable store so it can be validated and persisted through the static
 * definition. A caller creates it with a chain and then calls SetDefaultLimits. That method picks
 * current or voltage defaults from the conditioner's output unit group, passes each value through
 * the chain's galvanic separator when one is present, and raises LimitsCalculated. Copy, Equals
 * and GetHashCode all work on the same seven stored values and ignore SensorChain, so a copy
 * compares equal to its source.
 */
using System.Text;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;
using ch.AlraBex.Lantaria.TransferFunctions;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class SensorOkCheck.
/// </summary>
/// <seealso cref="ch.AlraBex.Lantaria.Common.Configuration.Sensors.ISensorOkCheck" />
/// <exception cref="System.NotSupportedException"></exception>
public class Ipc707SilSensorOkCheck
    : Bindable, ISensorOkCheck, IPersistableElement<Ipc707SilSensorOkCheck>
{
    /// <summary>
    /// The logger
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Ipc707SilSensorOkCheck));

    /// <summary>
    /// The persistance definition for <see cref="Ipc707SilSensorOkCheck"/>.
    /// </summary>
    public static readonly PersistedElementDefinition<Ipc707SilSensorOkCheck> PersistanceDefinition;

    /// <summary>
    /// Gets the element definition.
    /// </summary>
    /// <value>The element definition.</value>
    public IElementDefinition ElementDefinition
    {
        // Returns the shared static definition, so every instance persists with the same property
        // list.
        get { return PersistanceDefinition; }
    }

    /// <summary>
    /// Raised at the end of SetDefaultLimits on both of its paths, whether the limits were cleared
    /// or computed.
    /// </summary>
    public event EventHandler LimitsCalculated;

    /// <summary>
    /// Gets or sets a value indicating whether this instance is enabled.
    /// </summary>
    /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
    public Boolean Enabled
    {
        // Each property reads and writes the Bindable store keyed by its own name. The same nameof
        // string names its entry in PersistanceDefinition, so renaming only one side would
        // separate storage from persistence.
        get { return this.GetValue<Boolean>(nameof(Enabled)); }
        set { this.SetValue(value, nameof(Enabled)); }
    }

    /// <summary>
    /// Gets or sets the normal operation value.
    /// </summary>
    /// <value>The normal operation value.</value>
    public PhysicalValue NormalOperationValue
    {
        get { return this.GetValue<PhysicalValue>(nameof(NormalOperationValue)); }
        set { this.SetValue(value, nameof(NormalOperationValue)); }
    }

    /// <summary>
    /// Gets or sets the sensor or cable failure value.
    /// </summary>
    /// <value>The sensor or cable failure value.</value>
    public PhysicalValue SensorOrCableFailureValue
    {
        get { return this.GetValue<PhysicalValue>(nameof(SensorOrCableFailureValue)); }
        set { this.SetValue(value, nameof(SensorOrCableFailureValue)); }
    }

    /// <summary>
    /// Gets or sets the upper limit value.
    /// </summary>
    [ComparePhysicalValueValidation(nameof(NormalOperationValue), ValueComparisonType.Greater, "")]
    [VoltageAndAmpereRangeValidation(-30d, 30d, -0.03f, 0.03f)]
    public PhysicalValue UpperLimitValue
    {
        // The validation attributes require this value to be greater than NormalOperationValue.
        // The defaults meet this, for example 14.2 mA above 13 mA, or 9.2 V above 8 V.
        get { return this.GetValue<PhysicalValue>(nameof(UpperLimitValue)); }
        set { this.SetValue(value, nameof(UpperLimitValue)); }
    }

    /// <summary>
    /// Gets or sets the lower limit value.
    /// </summary>
    [PhysicalValueIsInRangeValidation(nameof(NormalOperationValue), nameof(SensorOrCableFailureValue))]
    [VoltageAndAmpereRangeValidation(-30d, 30d, -0.03f, 0.03f)]

    public PhysicalValue LowerLimitValue
    {
        // Validation expects this value to lie between NormalOperationValue and
        // SensorOrCableFailureValue. The current defaults give 11 mA < 11.8 mA < 13 mA, and the
        // voltage defaults give 6 V < 6.8 V < 8 V.
        get { return this.GetValue<PhysicalValue>(nameof(LowerLimitValue)); }
        set { this.SetValue(value, nameof(LowerLimitValue)); }
    }

    /// <summary>
    /// Gets or sets the SS device failure value.
    /// </summary>
    /// <value>The SS device failure  value.</value>
    public PhysicalValue Ipc707FailureValue
    {
        get { return this.GetValue<PhysicalValue>(nameof(Ipc707FailureValue)); }
        set { this.SetValue(value, nameof(Ipc707FailureValue)); }
    }

    /// <summary>
    /// Gets or sets the the duration for the sensor ok check.
    /// </summary>
    [DurationRangeValidation(0f, DurationUnit.Second, 60f, DurationUnit.Second)]
    public Duration Delay
    {
        // Validation limits the delay to 0 to 60 seconds, and the public constructor starts it at
        // SensorOkCheckConstants.DefaultDelay.
        get { return this.GetValue<Duration>(nameof(Delay)); }
        set { this.SetValue(value, nameof(Delay)); }
    }

    /// <summary>
    /// The SensorChain where the SensorOkCheck is used.
    /// </summary>
    public ISensorChain SensorChain { get; set; }

    static Ipc707SilSensorOkCheck()
    {
        // Lists the seven persisted values with getter and setter pairs and builds loaded
        // instances through the private constructor, so a loaded check has no SensorChain until
        // one is assigned.
        PersistanceDefinition = new PersistedElementDefinition<Ipc707SilSensorOkCheck>(
            nameof(Ipc707SilSensorOkCheck),
            new IPropertyDefinition<Ipc707SilSensorOkCheck>[]
            {
                new ObjectDefinition<Ipc707SilSensorOkCheck, Boolean>(nameof(Enabled), c => c.Enabled, (c, v) => c.Enabled = v, true),
                new ObjectDefinition<Ipc707SilSensorOkCheck, PhysicalValue>(nameof(NormalOperationValue), c => c.NormalOperationValue, (c, v) => c.NormalOperationValue = v, true),
                new ObjectDefinition<Ipc707SilSensorOkCheck, PhysicalValue>(nameof(SensorOrCableFailureValue), c => c.SensorOrCableFailureValue, (c, v) => c.SensorOrCableFailureValue = v, true),
                new ObjectDefinition<Ipc707SilSensorOkCheck, PhysicalValue>(nameof(UpperLimitValue), c => c.UpperLimitValue, (c, v) => c.UpperLimitValue = v, true),
                new ObjectDefinition<Ipc707SilSensorOkCheck, PhysicalValue>(nameof(LowerLimitValue), c => c.LowerLimitValue, (c, v) => c.LowerLimitValue = v, true),
                new ObjectDefinition<Ipc707SilSensorOkCheck, PhysicalValue>(nameof(Ipc707FailureValue), c => c.Ipc707FailureValue, (c, v) => c.Ipc707FailureValue = v, true),
                new ObjectDefinition<Ipc707SilSensorOkCheck, Duration>(nameof(Delay), c => c.Delay, (c, v) => c.Delay = v, true),
            },
            () => new Ipc707SilSensorOkCheck(),
            null,
            null);
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="Ipc707SilSensorOkCheck"/> class.
    /// </summary>
    public Ipc707SilSensorOkCheck(ISensorChain sensorChain)
    {
        // Only Delay and Enabled get defaults here; all five limits stay unset until
        // SetDefaultLimits runs.
        SensorChain = sensorChain;
        Delay = SensorOkCheckConstants.DefaultDelay;
        Enabled = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Ipc707SilSensorOkCheck"/> class.
    /// </summary>
    /// <remarks>Only for serialization purpose.</remarks>
    [UsedImplicitly]
    private Ipc707SilSensorOkCheck()
    {
    }

    /// <summary>
    /// Copies this instance.
    /// </summary>
    /// <returns>ISensorOkCheck.</returns>
    public ISensorOkCheck Copy()
    {
        // Uses the private constructor, so the copy has no SensorChain; each PhysicalValue is
        // cloned so that editing the copy leaves the source untouched. A null limit, as after the
        // clearing branch of SetDefaultLimits, is copied as null.
        return new Ipc707SilSensorOkCheck
        {
            Enabled = Enabled,
            NormalOperationValue = NormalOperationValue?.Clone(),
            SensorOrCableFailureValue = SensorOrCableFailureValue?.Clone(),
            UpperLimitValue = UpperLimitValue?.Clone(),
            LowerLimitValue = LowerLimitValue?.Clone(),
            Ipc707FailureValue = Ipc707FailureValue?.Clone(),
            Delay = Delay,
        };
    }

    /// <summary>
    /// Sets the default limits.
    /// </summary>
    public void SetDefaultLimits(ISensorChain sensorChain)
    {
        // The decision reads the SensorChain property set in the constructor. Anything other than
        // a ComposedSensorChain carrying the Ipc707Sil conditioner, including one with a null
        // conditioner configuration, takes the clearing path.
        if (SensorChain is not ComposedSensorChain composedSensorChain
            || !Conditioners.Ipc707Sil.Equals(composedSensorChain.ConditionerConfiguration?.Conditioner))
        {
            // Clearing all five limits drops values that no longer apply, and the event still
            // fires so listeners see the empty state.
            NormalOperationValue = null;
            SensorOrCableFailureValue = null;
            UpperLimitValue = null;
            LowerLimitValue = null;
            Ipc707FailureValue = null;

            this.LimitsCalculated?.Invoke(this, EventArgs.Empty);
            return;
        }

        // The output unit group chooses the defaults. If it is neither the current nor the voltage
        // group, or any link in that path is null, neither branch runs and the limits already held
        // go on to the transform unchanged.
        if (SystemUnitsProvider.UnitsGroups.Current.Equals(composedSensorChain.ConditionerConfiguration?.ConditionerParameters?.OutputUnit?.UnitsGroup))
        {
            // The current defaults are in milliamperes, ordered 10 < 11 < 11.8 < 13 < 14.2 from
            // the Ipc707 failure value up to the upper limit.
            NormalOperationValue = new PhysicalValue(13f, SystemUnitsProvider.Units.Milliampere, true);
            SensorOrCableFailureValue = new PhysicalValue(11f, SystemUnitsProvider.Units.Milliampere, true);
            UpperLimitValue = new PhysicalValue(14.2f, SystemUnitsProvider.Units.Milliampere, true);
            LowerLimitValue = new PhysicalValue(11.8f, SystemUnitsProvider.Units.Milliampere, true);
            Ipc707FailureValue = new PhysicalValue(10f, SystemUnitsProvider.Units.Milliampere, true);

        }
        else if (SystemUnitsProvider.UnitsGroups.Voltage.Equals(composedSensorChain.ConditionerConfiguration?.ConditionerParameters?.OutputUnit?.UnitsGroup))
        {
            // The voltage defaults keep the same order, 5 < 6 < 6.8 < 8 < 9.2 V, with both failure
            // values below the normal operating point.
            NormalOperationValue = new PhysicalValue(8f, SystemUnitsProvider.Units.Volt, true);
            SensorOrCableFailureValue = new PhysicalValue(6f, SystemUnitsProvider.Units.Volt, true);
            UpperLimitValue = new PhysicalValue(9.2f, SystemUnitsProvider.Units.Volt, true);
            LowerLimitValue = new PhysicalValue(6.8f, SystemUnitsProvider.Units.Volt, true);
            Ipc707FailureValue = new PhysicalValue(5f, SystemUnitsProvider.Units.Volt, true);
        }

        // Each value goes through the transform separately. With no galvanic separator it comes
        // back as given, and on an Error result the untransformed value is kept for that one value
        // only.
        NormalOperationValue = TransformWithGalvanicSeparatorIfNeeded(NormalOperationValue);
        SensorOrCableFailureValue = TransformWithGalvanicSeparatorIfNeeded(SensorOrCableFailureValue);
        UpperLimitValue = TransformWithGalvanicSeparatorIfNeeded(UpperLimitValue);
        LowerLimitValue =TransformWithGalvanicSeparatorIfNeeded(LowerLimitValue);
        Ipc707FailureValue = TransformWithGalvanicSeparatorIfNeeded(Ipc707FailureValue);

        LimitsCalculated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Requires exactly the same runtime type, so a subclass instance never equals a base instance
    /// even when the values are identical.
    /// </summary>
    public override Boolean Equals(Object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        return obj.GetType() == GetType() && Equals((ISensorOkCheck)obj);
    }

    /// <summary>
    /// Returns false for null and for any other ISensorOkCheck implementation.
    /// </summary>
    public Boolean Equals(ISensorOkCheck sensorOkCheck)
    {
        if (ReferenceEquals(null, sensorOkCheck))
        {
            return false;
        }

        if (ReferenceEquals(this, sensorOkCheck))
        {
            return true;
        }

        // Static Equals handles nulls on either side, so two checks with cleared limits compare
        // equal. SensorChain is not compared.
        return sensorOkCheck is Ipc707SilSensorOkCheck type &&
               Equals(Enabled, type.Enabled) &&
               Equals(NormalOperationValue, type.NormalOperationValue) &&
               Equals(SensorOrCableFailureValue, type.SensorOrCableFailureValue) &&
               Equals(UpperLimitValue, type.UpperLimitValue) &&
               Equals(LowerLimitValue, type.LowerLimitValue) &&
               Equals(Ipc707FailureValue, type.Ipc707FailureValue) &&
               Equals(Delay, type.Delay);
    }

    /// <summary>
    /// 397 is used as the multiplier in an unchecked multiply-xor chain, so overflow wraps instead
    /// of throwing. A null limit contributes zero.
    /// </summary>
    public override int GetHashCode()
    {
        // Multiplication binds tighter than xor, so each step is (previous * 397) ^ next. The
        // field order (Enabled, the five limits, then Delay) matches Equals.
        unchecked
        {
            return
                (
                    (
                        (
                            (
                                (
                                    (
                                        (
                                            ((Enabled.GetHashCode() * 397) ^ (NormalOperationValue?.GetHashCode() ?? 0)) * 397) ^
                                        (SensorOrCableFailureValue?.GetHashCode() ?? 0)
                                    ) * 397
                                ) ^
                                (UpperLimitValue?.GetHashCode() ?? 0)
                            ) * 397
                        ) ^
                        (LowerLimitValue?.GetHashCode() ?? 0)
                    )
                    * 397 ^ (Ipc707FailureValue?.GetHashCode() ?? 0)
                )
                * 397 ^ Delay.GetHashCode();
        }
    }

    #region private methods

    private PhysicalValue TransformWithGalvanicSeparatorIfNeeded(PhysicalValue ipc707Output)
    {
        if (this.SensorChain is ComposedSensorChain composedSensorChain)
        {
            // The configuration object must exist here. A null separator inside it sends the input
            // back unchanged.
            if (composedSensorChain.GalvanicSeparatorConfiguration.GalvanicSeparator is not null)
            {
                // The engine fills this list through ref with result entries of every level, which
                // are then logged by severity.
                List<TransferFunctionResultInfo> resultInfoList = new List<TransferFunctionResultInfo>();

                PhysicalValue transformedValue = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(
                    ipc707Output,
                    composedSensorChain.GalvanicSeparatorConfiguration.GalvanicSeparatorParameters,
                    TransferFunctionCalculationMode.All,
                    ref resultInfoList
                );

                string message;
                // An Error result discards the computed value and returns the input, so a failed
                // conversion keeps the limit at its untransformed value.
                if (this.TryGetMessageFromResultInfo(resultInfoList, TransferFunctionErrorLevels.Error, out message))
                {
                    _logger.Error(message);
                    return ipc707Output;
                }
                // Warnings and infos are only logged, and the transformed value is still returned;
                // info entries go to the debug log.
                if (this.TryGetMessageFromResultInfo(resultInfoList, TransferFunctionErrorLevels.Warning, out message))
                {
                    _logger.Warning(message);
                }
                if (this.TryGetMessageFromResultInfo(resultInfoList, TransferFunctionErrorLevels.Info, out message))
                {
                    _logger.Debug(message);
                }

                return transformedValue;
            }

            return ipc707Output;
        }

        // This is reached only when the chain is not a ComposedSensorChain. SetDefaultLimits
        // checks that before calling, so its own calls do not get here.
        throw new NotSupportedException("Only ComposedSensorChains are supported!");
    }

    private bool TryGetMessageFromResultInfo(List<TransferFunctionResultInfo> results, TransferFunctionErrorLevel level, out string message)
    {
        // Each matching entry adds a line of the form "Level: message" ending in a newline, so two
        // warnings give two lines. When nothing matches, the method returns false with a null
        // message.
        IEnumerable<TransferFunctionResultInfo> infos = results.Where(i => i.ErrorLevel.Equals(level));
        if (infos.Any())
        {
            StringBuilder messageBuilder = new StringBuilder();
            foreach (TransferFunctionResultInfo info in infos)
            {
                messageBuilder.Append(info.ErrorLevel);
                messageBuilder.Append(": ");
                messageBuilder.Append(info.Message);
                messageBuilder.Append("\n");
            }

            message = messageBuilder.ToString();
            return true;
        }

        message = null;
        return false;
    }

    #endregion
}
