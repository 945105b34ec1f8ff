/*
 * Models a sensor chain whose transducer is described by generic linear signal-converter
 * parameters. Changing the sensor family sets the physical quantity. Changing the quantity
 * installs the family factory's default parameters and picks an output type if none is set.
 * Assigning Parameters moves the change subscription to the new object, so later edits to its
 * output range or sensitivity refresh the sensor-OK limits and the system sensitivity. Tables of
 * default voltage and current ranges and offsets feed ApplyDefaultParameters, and the static
 * constructor registers the four persisted properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

public abstract class GenericTransducerSensorChain : SensorChain
{
    public static readonly PersistedElementDefinition<GenericTransducerSensorChain>
        PersistanceDefinition;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Stored in the base value store; a change is handled in HandleAfterNewValueSet, which derives
    /// PhysicalQuantity from the new family.
    /// </summary>
    public override SensorFamily SensorFamily
    {
        get => GetValue<SensorFamily>(nameof(SensorFamily));
        set => SetValue(value, nameof(SensorFamily));
    }

    public override PhysicalQuantity PhysicalQuantity
    {
        get => GetValue<PhysicalQuantity>(nameof(PhysicalQuantity));
        set => SetValue(value, nameof(PhysicalQuantity));
    }

    public LinearSignalConverterInputParameters Parameters
    {
        get => GetValue<LinearSignalConverterInputParameters>(nameof(Parameters));
        set
        {
            // Unsubscribes from the old object first; otherwise its edits would keep reaching this
            // chain after it is replaced.
            if (Parameters != null)
            {
                Parameters.PropertyChanged -= OnParametersPropertyChanged;
            }
            SetValue(value, nameof(Parameters));
            // A null value leaves the chain unsubscribed and skips both refreshes, so
            // SensorSystemSensitivity keeps its previous value.
            if (value != null)
            {
                value.PropertyChanged += OnParametersPropertyChanged;
                ResetSensorOkCheckParametersIfNeeded();
                UpdateSensorSystemSensibility();
            }
        }
    }

    public SensorOutputType CustomSensorOutputType
    {
        get => GetValue<SensorOutputType>(nameof(CustomSensorOutputType));
        set => SetValue(value, nameof(CustomSensorOutputType));
    }

    public override bool IsGeneric => true;

    public string SensorChainName => Name;

    public override Uri ImageUri => SensorFamily?.SketchImageUri;

    /// <summary>
    /// Yields null while no parameters are set.
    /// </summary>
    public override PhysicalValueRange SensorSystemRange => Parameters?.OutputRange;

    public override SensorComponentSignalConverterParameters TransmissionParameters => Parameters;

    public override SensorOutputType SensorOutputType => CustomSensorOutputType;

    public override string SignalSourceName => SensorFamily?.Name;

    /// <summary>
    /// Unlike SensorSystemRange, this reads Parameters without a null check, so it requires
    /// Parameters to be set.
    /// </summary>
    public override PhysicalValue SensorSystemInputOffset => Parameters.InputOffsetValue;

    public IEnumerable<PhysicalQuantity> AvailablePhysicalQuantities => SensorFamily?.AvailablePhysicalQuantities;

    /// <summary>
    /// Default output ranges per units group: 0–10 V for voltage and 4–20 mA for current.
    /// </summary>
    private readonly Dictionary<UnitsGroup, PhysicalValueRange> _defaultElectricalRanges =
        new()
        {
            {
                SystemUnitsProvider.UnitsGroups.Voltage,
                new PhysicalValueRange(0.0f, 10.0f, SystemUnitsProvider.Units.Volt)
            },
            {
                SystemUnitsProvider.UnitsGroups.Current,
                new PhysicalValueRange(4.0f, 20.0f, SystemUnitsProvider.Units.Milliampere)
            }
        };

    /// <summary>
    /// Each default offset equals the lower bound of the matching default range: 0 V and 4 mA.
    /// </summary>
    private readonly Dictionary<UnitsGroup, PhysicalValue> _defaultElectricalOffsets =
        new()
        {
            {
                SystemUnitsProvider.UnitsGroups.Voltage,
                new PhysicalValue(0.0f, SystemUnitsProvider.Units.Volt, true)
            },
            {
                SystemUnitsProvider.UnitsGroups.Current,
                new PhysicalValue(4.0f, SystemUnitsProvider.Units.Milliampere, true)
            }
        };

    protected GenericTransducerSensorChain() { }
    protected GenericTransducerSensorChain(Guid id) : base(id) { }

    /// <summary>
    /// Always reports success; requires Parameters to be non-null.
    /// </summary>
    public override bool TryGetSensorSystemOutputOffset(out PhysicalValue sensorSystemOutputOffset)
    {
        sensorSystemOutputOffset = Parameters.OutputOffsetValue;
        return true;
    }

    /// <summary>
    /// Returns the device's possible supply values unfiltered.
    /// </summary>
    public override IEnumerable<PhysicalValue> GetSensorPowerSupplyPossibleValues(
        IEnumerable<PhysicalValue> sensorPowerSupplyDevicePossibleValues) => sensorPowerSupplyDevicePossibleValues;

    /// <summary>
    /// With no family the name is empty. If the family offers no quantity list, the family name is
    /// used. Otherwise the quantity name and sensitivity are joined, e.g. a quantity named Force
    /// gives "Force @ " followed by the sensitivity's text. That text is empty when Parameters or
    /// Sensitivity is null.
    /// </summary>
    public override string GetDefaultName()
    {
        if (SensorFamily == null)
        {
            return "";
        }

        return AvailablePhysicalQuantities == null
            ? SensorFamily?.Name
            : $"{PhysicalQuantity?.Name} @ {Parameters?.Sensitivity}";
    }

    /// <summary>
    /// Always holds exactly one element, which is null while Parameters is unset.
    /// </summary>
    public override ReadOnlyCollection<ITransferFunctionInputParameters> GetTransferFunctions() =>
        new(new List<ITransferFunctionInputParameters> { Parameters });

    public override void CopyFrom(SensorChain originalSensorChain)
    {
        // Runs before the type check, so a source of the wrong type has already had its base
        // fields copied when the exception is thrown.
        base.CopyFrom(originalSensorChain);
        if (originalSensorChain is not GenericTransducerSensorChain genericTransducerSensorChain)
        {
            throw new InvalidOperationException(
                $"Sensor chain is not a {nameof(GenericTransducerSensorChain)} in copy constructor");
        }
        // These assignments can run HandleAfterNewValueSet, which installs factory defaults; the
        // Parameters line below then overwrites them, so this order matters.
        SensorFamily = genericTransducerSensorChain.SensorFamily;
        PhysicalQuantity = genericTransducerSensorChain.PhysicalQuantity;
        // Uses Copy() instead of the source instance. The as-cast yields null if Copy returns
        // another type, and a null assignment skips the subscription.
        Parameters = genericTransducerSensorChain.Parameters.Copy() as LinearSignalConverterInputParameters;
        // Takes the source's effective SensorOutputType into this chain's custom field.
        CustomSensorOutputType = originalSensorChain.SensorOutputType;
    }

    /// <summary>
    /// Throws KeyNotFoundException for any units group other than voltage or current.
    /// </summary>
    public PhysicalValueRange GetDefaultElectricalRange(UnitsGroup unitsGroup) =>
        _defaultElectricalRanges[unitsGroup];

    public PhysicalValue GetDefaultElectricalOffset(UnitsGroup unitsGroup) =>
        _defaultElectricalOffsets[unitsGroup];

    /// <summary>
    /// Requires a non-null Sensitivity. The input offset becomes zero in the sensitivity's input
    /// unit, and the output range and offset come from the output unit's group. E.g. an output unit
    /// in the current group gives a 4–20 mA range and a 4 mA offset.
    /// </summary>
    public void ApplyDefaultParameters(LinearSignalConverterInputParameters parameters)
    {
        if (parameters.Sensitivity == null)
        {
            throw new InvalidOperationException("Sensitivity cannot be null");
        }

        parameters.InputOffsetValue = new PhysicalValue(0.0f, parameters.Sensitivity.Value.InputSensitivityUnit, true);
        parameters.OutputRange =
            GetDefaultElectricalRange(parameters.Sensitivity.Value.OutputSensitivityUnit.UnitsGroup);
        parameters.OutputOffsetValue =
            GetDefaultElectricalOffset(parameters.Sensitivity.Value.OutputSensitivityUnit.UnitsGroup);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // Base handling runs first, before the dependent properties below are adjusted.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case nameof(SensorFamily):
                // The type pattern skips null, so clearing the family leaves PhysicalQuantity
                // unchanged while still announcing the quantity list change.
                if (newValue is SensorFamily newSensorFamily)
                {
                    // When this changes the value it re-enters this handler under
                    // PhysicalQuantity, which installs fresh default parameters.
                    PhysicalQuantity = newSensorFamily.SensorPhysicalQuantity;
                }
                RaisePropertyChanged(nameof(AvailablePhysicalQuantities));
                break;
            case nameof(PhysicalQuantity):
                // A cleared quantity falls back to the family default; this and the factory lookup
                // below require SensorFamily to be set.
                PhysicalQuantity ??= SensorFamily.SensorPhysicalQuantity;
                // Every quantity change replaces Parameters with the family factory's defaults,
                // discarding edited values; the setter then resubscribes and refreshes
                // sensitivity.
                Parameters =
                    SensorComponentSignalConverterParametersFactoryManager.GetFactory(SensorFamily.Id)
                        .CreateGenericTransducerSensorChainDefaultParameters();
                RaisePropertyChanged(nameof(AvailablePhysicalQuantities));
                // Only fills an unset output type, using the first type available for the family,
                // or null if there is none.
                if (CustomSensorOutputType == null)
                {
                    CustomSensorOutputType = SignalCouplingHelper.GetAvailableSensorOutputTypesForSensorFamily(
                        SensorFamily).FirstOrDefault();
                }
                break;
        }
    }

    private void OnParametersPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(Parameters.OutputRange):
                // If the new output range uses a different units group than the current upper
                // limit, e.g. moving from volts to milliamperes, the sensor-OK limits are reset;
                // the cast requires a GenericSensorOkCheck.
                if (!SensorOkCheckParameters.UpperLimitValue.Unit.UnitsGroup.Equals(Parameters.OutputRange
                        .MaximumPhysicalValue.Unit.UnitsGroup))
                {
                    ((GenericSensorOkCheck)SensorOkCheckParameters).SetDefaultLimits(this);
                }
                break;
            case nameof(Parameters.Sensitivity):
                UpdateSensorSystemSensibility();
                break;
        }
        // Raised for any parameter change, since the default name includes the sensitivity.
        RaisePropertyChanged(nameof(SensorChainName));
    }

    private void UpdateSensorSystemSensibility()
    {
        // Becomes null while Parameters is unset.
        SensorSystemSensitivity = Parameters?.Sensitivity;
        RaisePropertyChanged(nameof(SensorSystemSensitivity));
    }

    static GenericTransducerSensorChain()
    {
        // The setters go through the public properties, so restored values get the same
        // subscription and change handling as edits; the definition chains to the base SensorChain
        // definition.
        string profileName = nameof(GenericTransducerSensorChain);
        IPropertyDefinition<GenericTransducerSensorChain>[] propertiesDefinition =
        {
            new ObjectDefinition<GenericTransducerSensorChain,
                SensorFamily
            >(
                nameof(SensorFamily),
                conf => conf.SensorFamily,
                (conf, v) => conf.SensorFamily = v,
                true
            ),
            new ObjectDefinition<GenericTransducerSensorChain,
                LinearSignalConverterInputParameters
            >(
                nameof(Parameters),
                conf => conf.Parameters,
                (conf, v) => conf.Parameters = v,
                true
            ),
            new ObjectDefinition<GenericTransducerSensorChain,
                SensorOutputType
            >(
                nameof(CustomSensorOutputType),
                conf => conf.CustomSensorOutputType,
                (conf, v) => conf.CustomSensorOutputType = v,
                true
            ),
            new ObjectDefinition<GenericTransducerSensorChain,
                PhysicalQuantity
            >(
                nameof(PhysicalQuantity),
                conf => conf.PhysicalQuantity,
                (n, v) => n.PhysicalQuantity = v,
                true
            )
        };

        PersistanceDefinition =
            new PersistedElementDefinition<GenericTransducerSensorChain>(
                profileName, propertiesDefinition, SensorChain.PersistanceDefinition);
    }
}
