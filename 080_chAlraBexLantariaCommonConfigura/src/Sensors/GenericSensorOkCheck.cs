/*
 * Holds the enable flag, delay and lower and upper output limits that decide whether a sensor
 * chain counts as OK, and maps exactly those four properties for persistence. Property values live
 * in the Bindable base through GetValue and SetValue. After each set, HandleAfterNewValueSet keeps
 * the lower limit in the upper limit's unit. SetDefaultLimits and ResetDefaultLimits derive the
 * limits from the chain's ranges and then raise LimitsCalculated. Equality and hashing use the
 * same four values and ignore SensorChain.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;
using ch.AlraBex.Lantaria.Validation;
using static ch.AlraBex.Lantaria.Common.Configuration.Sensors.SensorOkCheckConstants;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Configuration class that must be added to a sensor chain of any type. Handles flexible criterias to decide
/// if a sensor chain is in an OK state. For example an OK state means, that the sensor is not bypassed and has an output electrical value in the range
/// Lower - Upper for a period of time.
/// </summary>
public class GenericSensorOkCheck : Bindable, ISensorOkCheck
{
    /// <inheritdoc cref="ISensorOkCheck.LimitsCalculated"/>
    public event EventHandler LimitsCalculated;

    /// <inheritdoc />
    public static readonly PersistedElementDefinition<GenericSensorOkCheck> PersistanceDefinition =
        new(
            nameof(GenericSensorOkCheck),
            new IPropertyDefinition<GenericSensorOkCheck>[]
            {
                new ObjectDefinition<GenericSensorOkCheck, bool>
                    (nameof(Enabled), isEnabled => isEnabled.Enabled, (isEnabled, value) => isEnabled.Enabled = value),
                new ObjectDefinition<GenericSensorOkCheck, PhysicalValue>
                    (nameof(UpperLimitValue), isEnabled => isEnabled.UpperLimitValue,
                        (isEnabled, value) => isEnabled.UpperLimitValue = value),
                new ObjectDefinition<GenericSensorOkCheck, PhysicalValue>
                    (nameof(LowerLimitValue), isEnabled => isEnabled.LowerLimitValue,
                        (isEnabled, value) => isEnabled.LowerLimitValue = value),
                new ObjectDefinition<GenericSensorOkCheck, Duration>
                    (nameof(Delay), isEnabled => isEnabled.Delay, (isEnabled, value) => isEnabled.Delay = value)
            },
            () => new GenericSensorOkCheck(),
            null,
            null);

    /// <summary>
    /// Returns the one static definition, so every instance shares it.
    /// </summary>
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Gets or sets a value indicating whether the check is active
    /// </summary>
    public bool Enabled
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Gets or sets the upper limit
    /// </summary>
    [ComparePhysicalValueValidation(nameof(LowerLimitValue), ValueComparisonType.Greater)]
    [VoltageAndAmpereRangeValidation(VOLTAGE_MIN_VALUE, VOLTAGE_MAX_VALUE, AMPERE_MIN_VALUE, AMPERE_MAX_VALUE)]
    public PhysicalValue UpperLimitValue
    {
        get => GetValue<PhysicalValue>();
        set => SetValue(value);
    }

    /// <summary>
    /// Gets or sets the lower limit
    /// </summary>
    [ComparePhysicalValueValidation(nameof(UpperLimitValue), ValueComparisonType.Less)]
    [VoltageAndAmpereRangeValidation(VOLTAGE_MIN_VALUE, VOLTAGE_MAX_VALUE, AMPERE_MIN_VALUE, AMPERE_MAX_VALUE)]
    public PhysicalValue LowerLimitValue
    {
        get => GetValue<PhysicalValue>();
        set => SetValue(value);
    }

    /// <summary>
    /// Gets or sets the delay
    /// </summary>
    [DurationRangeValidation(DELAY_MIN_DURATION, DurationUnit.Second, DELAY_MAX_DURATION, DurationUnit.Second)]
    public Duration Delay
    {
        get => GetValue<Duration>();
        set => SetValue(value);
    }

    /// <summary>
    /// Not persisted, copied or compared, so Copy and the persistence factory leave it null.
    /// </summary>
    public ISensorChain SensorChain { get; set; }


    /// <summary>
    /// Sets only Delay and Enabled. The limits stay unset until SetDefaultLimits or
    /// ResetDefaultLimits fills them.
    /// </summary>
    public GenericSensorOkCheck(ISensorChain sensorChain)
    {
        SensorChain = sensorChain;

        //Only default values
        Delay = SensorOkCheckConstants.DefaultDelay;
        Enabled = true;
    }

    /// <summary>
    /// Used by the persistence factory and by Copy, which assign every value afterwards, so no
    /// defaults are applied here.
    /// </summary>
    private GenericSensorOkCheck()
    {
    }

    /// <inheritdoc />
    public ISensorOkCheck Copy() => new GenericSensorOkCheck
    {
        Enabled = Enabled,
        UpperLimitValue = UpperLimitValue?.Clone(),
        LowerLimitValue = LowerLimitValue?.Clone(),
        Delay = Delay
    };

    /// <inheritdoc />
    public void SetDefaultLimits(ISensorChain sensorChain)
    {
        switch (sensorChain)
        {
            case ComposedSensorChain composed:
                // The list is passed by ref to both calculations, so errors from either end up in
                // it.
                var transferErrorInfos = new System.Collections.Generic.List<TransferFunctionResultInfo>();

                var sensorSystemInputRange = composed.SensorSystemInputRange;
                // Without an input range the limits stay unchanged, but LimitsCalculated is still
                // raised after the switch.
                if (sensorSystemInputRange == null)
                {
                    break;
                }

                // Maps the input minimum and maximum through the composed chain's transfer
                // functions in Offsets mode.
                var outputMin = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(sensorSystemInputRange.MinimumPhysicalValue, composed, TransferFunctionCalculationMode.Offsets, ref transferErrorInfos);
                var outputMax = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(sensorSystemInputRange.MaximumPhysicalValue, composed, TransferFunctionCalculationMode.Offsets, ref transferErrorInfos);

                // Any Error-level result keeps the previous limits.
                if (transferErrorInfos.Any(r => r.ErrorLevel.Equals(TransferFunctionErrorLevels.Error)))
                {
                    break;
                }

                // The transfer can be inverting. For example, input 0 maps to 10 and input 100
                // maps to 2, so max is 10, which equals outputMin: the upper limit becomes 10 and
                // the lower limit 2.
                var max = Math.Max(outputMin.Value, outputMax.Value);

                if (max.Equals(outputMin.Value))
                {
                    // The upper limit is set first. Its change handler rewrites an existing lower
                    // limit with the new unit, and the next line then replaces the lower limit
                    // anyway. If both outputs are equal, this branch gives both limits the same
                    // value.
                    UpperLimitValue = outputMin;
                    LowerLimitValue = outputMax;
                }
                else
                {
                    UpperLimitValue = outputMax;
                    LowerLimitValue = outputMin;
                }

                break;
            case GenericTransducerSensorChain trans:
                // Prefers the sensitivity's output unit and falls back to the unit of the output
                // range minimum.
                var unit = trans.Parameters.Sensitivity?.OutputSensitivityUnit ?? trans.Parameters.OutputRange.MinimumPhysicalValue.Unit;
                // An existing limit value is kept and only gets the new unit. The output range is
                // used only when a limit is null.
                LowerLimitValue =
                    new PhysicalValue(LowerLimitValue?.Value ?? trans.Parameters.OutputRange.MinimumPhysicalValue.Value, unit);
                UpperLimitValue =
                    new PhysicalValue(UpperLimitValue?.Value ?? trans.Parameters.OutputRange.MaximumPhysicalValue.Value, unit);
                break;
        }

        // Raised for every chain type, including unmatched types and both early breaks in the
        // composed case.
        LimitsCalculated?.Invoke(this, EventArgs.Empty);
    }

    /// <inheritdoc />
    public void ResetDefaultLimits(ISensorChain sensorChain)
    {
        if (sensorChain is ComposedSensorChain composed)
        {
            // Composed chains have no stored values to keep, so resetting is the same as
            // recalculating.
            SetDefaultLimits(composed);
            return;
        }

        if (sensorChain is not GenericTransducerSensorChain transducer)
        {
            return;
        }

        // Unlike SetDefaultLimits, this overwrites both limits with the output range regardless of
        // their current values.
        var unit = transducer.Parameters.Sensitivity?.OutputSensitivityUnit ?? transducer.Parameters.OutputRange.MinimumPhysicalValue.Unit;
        LowerLimitValue =
            new PhysicalValue(transducer.Parameters.OutputRange.MinimumPhysicalValue.Value, unit);
        UpperLimitValue =
            new PhysicalValue(transducer.Parameters.OutputRange.MaximumPhysicalValue.Value, unit);

        // Not reached for chains that are neither composed nor transducer, so those raise no event
        // here.
        LimitsCalculated?.Invoke(this, EventArgs.Empty);
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Requires the exact runtime type, so an instance of a derived type never equals a base
        // instance.
        return obj.GetType() == GetType() && Equals((GenericSensorOkCheck)obj);
    }

    /// <inheritdoc />
    public bool Equals(ISensorOkCheck sensorOkCheck)
    {
        if (sensorOkCheck == null)
        {
            return false;
        }

        if (ReferenceEquals(this, sensorOkCheck))
        {
            return true;
        }

        // Uses static object.Equals, so two null limits compare equal.
        return sensorOkCheck is GenericSensorOkCheck && 
               Equals(Enabled, ((GenericSensorOkCheck)sensorOkCheck).Enabled) &&
               Equals(Delay, ((GenericSensorOkCheck)sensorOkCheck).Delay) &&
               Equals(LowerLimitValue, ((GenericSensorOkCheck)sensorOkCheck).LowerLimitValue) &&
               Equals(UpperLimitValue, ((GenericSensorOkCheck)sensorOkCheck).UpperLimitValue);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Combines the same four values that Equals compares, multiplying by 397 and XOR-ing at
        // each step. A null limit contributes 0, which keeps equal objects' hashes equal.
        return (((Enabled.GetHashCode() * 397 ^ Delay.GetHashCode()) * 397 ^ (LowerLimitValue?.GetHashCode() ?? 0))
            * 397 ^ (UpperLimitValue?.GetHashCode() ?? 0));
    }

    /// <inheritdoc />
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // Runs the base handling before the unit is synchronized.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        // Only a non-null new upper limit triggers this, and only when a lower limit already
        // exists. Assigning the lower limit fires this handler again under the lower limit's name,
        // which fails this check, so there is no recursion. For example, a lower limit of 2 V
        // followed by a new upper limit of 20 mA leaves the lower limit at 2 mA.
        if (propertyName == nameof(UpperLimitValue) && newValue != null && LowerLimitValue != null)
        {
            LowerLimitValue = new PhysicalValue
            {
                Unit = UpperLimitValue.Unit,
                Value = LowerLimitValue.Value
            };
        }
    }
}
