/*
 * Defines a processing block for an Mpc4g2 device that holds a fixed set of scalar data entities:
 * DC channels, auxiliary inputs, digital power supply readings, analog output values and states,
 * and one temperature. Each entity is stored in the inherited DataEntities dictionary under its
 * resource Guid. A static persisted element definition gives a getter and a private setter per
 * entity, so the persistence layer can read them and restore them onto blocks it creates through
 * the Guid constructor. Two static Guid arrays split the entities into a temperature group and a
 * voltage/current group. GetDataEntityPhysicalQuantity uses that split, and the min/max display
 * methods build on its result unless an active analog output supplies its own electrical limits.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// The display name uses the same resource key that the persistence definition takes as its element
/// name and that ProcessingTypeName returns.
/// </summary>
[LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.DeviceVoltagesTemperaturesProcessingBlock_Name))]
public class Mpc4g2VoltagesTemperaturesProcessingBlock : Mpc4g2DeviceProcessingBlock
{
    /// <summary>
    /// Every entity in this array counts as a voltage or a current. Which of the two it is gets
    /// decided at runtime from the input channel or analog output that references it. The default
    /// constructor creates one entity per Guid listed here. A Guid added here needs a matching
    /// property and persistence entry to be reachable through this class.
    /// </summary>
    static readonly Guid[] _voltageCurrentEntityResourceIds = new[]
    {
        Mpc4g2ConfigurationNodeTypeProvider.DcCh1,
        Mpc4g2ConfigurationNodeTypeProvider.DcCh2,
        Mpc4g2ConfigurationNodeTypeProvider.DcCh3,
        Mpc4g2ConfigurationNodeTypeProvider.DcCh4,
        Mpc4g2ConfigurationNodeTypeProvider.DcAux1,
        Mpc4g2ConfigurationNodeTypeProvider.DcAux2,
        Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_M10V,
        Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_P10V,
        Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_AGND,
        Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_REF,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput1Value,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput2Value,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput3Value,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput4Value,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput1State,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput2State,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput3State,
        Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput4State
    };

    /// <summary>
    /// Holds only the temperature entity. GetDataEntityPhysicalQuantity checks this array before
    /// the voltage/current one, so a Guid placed in both arrays would be reported as a temperature.
    /// </summary>
    static readonly Guid[] _temperatureEntityResourceIds = new[]
    {
        Mpc4g2ConfigurationNodeTypeProvider.IvpTemperature
    };

    /// <summary>
    /// Each ObjectDefinition pairs a property name with a getter lambda and a setter lambda. The
    /// lambdas sit inside this class, so they can reach the private setters. The factory uses the
    /// Guid constructor, which creates no entities. A restored block therefore gets its entities
    /// only through these setters. The base block's definition is linked as the final argument.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock> PersistanceDefinition
        = new(
            nameof(ProcessingBlocks.DeviceVoltagesTemperaturesProcessingBlock_Name),
            new IPropertyDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock>[] {
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DcCh1),
                processingBlock => processingBlock.DcCh1,
                (processingBlock, dcCh1) => processingBlock.DcCh1 = dcCh1,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DcCh2),
                processingBlock => processingBlock.DcCh2,
                (processingBlock, dcCh2) => processingBlock.DcCh2 = dcCh2,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DcCh3),
                processingBlock => processingBlock.DcCh3,
                (processingBlock, dcCh3) => processingBlock.DcCh3 = dcCh3,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DcCh4),
                processingBlock => processingBlock.DcCh4,
                (processingBlock, dcCh4) => processingBlock.DcCh4 = dcCh4,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DcAux1),
                processingBlock => processingBlock.DcAux1,
                (processingBlock, dcAux1) => processingBlock.DcAux1 = dcAux1,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DcAux2),
                processingBlock => processingBlock.DcAux2,
                (processingBlock, dcAux2) => processingBlock.DcAux2 = dcAux2,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DigitalPowerSupplyM10V),
                processingBlock => processingBlock.DigitalPowerSupplyM10V,
                (processingBlock, digitalPowerSupply1V2) => processingBlock.DigitalPowerSupplyM10V = digitalPowerSupply1V2,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DigitalPowerSupplyP10V),
                processingBlock => processingBlock.DigitalPowerSupplyP10V,
                (processingBlock, digitalPowerSupply2V5) => processingBlock.DigitalPowerSupplyP10V = digitalPowerSupply2V5,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DigitalPowerSupplyAGND),
                processingBlock => processingBlock.DigitalPowerSupplyAGND,
                (processingBlock, digitalPowerSupplyAGND) => processingBlock.DigitalPowerSupplyAGND = digitalPowerSupplyAGND,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(DigitalPowerSupplyRef),
                processingBlock => processingBlock.DigitalPowerSupplyRef,
                (processingBlock, digitalPowerSupplyRef) => processingBlock.DigitalPowerSupplyRef = digitalPowerSupplyRef,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(IvpTemperature),
                processingBlock => processingBlock.IvpTemperature,
                (processingBlock, dynamicChannel2Cmv) => processingBlock.IvpTemperature = dynamicChannel2Cmv,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput1Value),
                processingBlock => processingBlock.AnalogOutput1Value,
                (processingBlock, analogOutput1Value) => processingBlock.AnalogOutput1Value = analogOutput1Value,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput2Value),
                processingBlock => processingBlock.AnalogOutput2Value,
                (processingBlock, analogOutput2Value) => processingBlock.AnalogOutput2Value = analogOutput2Value,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput3Value),
                processingBlock => processingBlock.AnalogOutput3Value,
                (processingBlock, analogOutput3Value) => processingBlock.AnalogOutput3Value = analogOutput3Value,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput4Value),
                processingBlock => processingBlock.AnalogOutput4Value,
                (processingBlock, analogOutput4Value) => processingBlock.AnalogOutput4Value = analogOutput4Value,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput1State),
                processingBlock => processingBlock.AnalogOutput1State,
                (processingBlock, analogOutput1State) => processingBlock.AnalogOutput1State = analogOutput1State,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput2State),
                processingBlock => processingBlock.AnalogOutput2State,
                (processingBlock, analogOutput2State) => processingBlock.AnalogOutput2State = analogOutput2State,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput3State),
                processingBlock => processingBlock.AnalogOutput3State,
                (processingBlock, analogOutput3State) => processingBlock.AnalogOutput3State = analogOutput3State,
                true),
            new ObjectDefinition<Mpc4g2VoltagesTemperaturesProcessingBlock, Mpc4g2DeviceScalarDataEntity>
            (
                nameof(AnalogOutput4State),
                processingBlock => processingBlock.AnalogOutput4State,
                (processingBlock, analogOutput4State) => processingBlock.AnalogOutput4State = analogOutput4State,
                true),
            },
            id => new Mpc4g2VoltagesTemperaturesProcessingBlock(id),
            Mpc4g2DeviceProcessingBlock.PersistanceDefinition);
    #region Construction and Destruction

    /// <summary>
    /// Creates the voltage/current entities first, then the temperature entity, and does so for
    /// both arrays. A block built here has every property non-null, as far as
    /// InitializeDataEntities registers each Guid.
    /// </summary>
    public Mpc4g2VoltagesTemperaturesProcessingBlock()
    {
        InitializeDataEntities(_voltageCurrentEntityResourceIds);
        InitializeDataEntities(_temperatureEntityResourceIds);
    }

    /// <summary>
    /// Used by the persistence factory. It skips InitializeDataEntities, so every entity property
    /// returns null until its setter has run.
    /// </summary>
    public Mpc4g2VoltagesTemperaturesProcessingBlock(Guid id) : base(id) { }

    #endregion

    #region Properties

    /// <summary>
    /// This is the block's own resource Guid, which is distinct from the configuration node Type
    /// returned just below.
    /// </summary>
    protected override Guid ResourceId => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2VoltagesAndTemperatureProcessingBlock;

    public override ConfigurationNodeType Type => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2VoltageAndTemperatureProcessingBlock;

    /// <summary>
    /// A constant string, the same for every instance of this block.
    /// </summary>
    protected override string HardwareUserId => "HARDWARE_USER_ID";

    /// <summary>
    /// This block offers no sensor position choices.
    /// </summary>
    public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;

    public Mpc4g2DeviceScalarDataEntity DcCh1
    {
        // Every entity property follows this pattern. It looks up DataEntities by the property's
        // Guid and returns null instead of throwing when the key is absent.
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DcCh1, out var entity) ? entity : null;
        // The setter is private and is reached through the persistence definition's setter
        // lambdas. SetDataEntity stores the value under the same Guid that the getter reads.
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DcCh1, value);
    }

    public Mpc4g2DeviceScalarDataEntity DcCh2
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DcCh2, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DcCh2, value);
    }

    public Mpc4g2DeviceScalarDataEntity DcCh3
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DcCh3, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DcCh3, value);
    }

    public Mpc4g2DeviceScalarDataEntity DcCh4
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DcCh4, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DcCh4, value);
    }

    public Mpc4g2DeviceScalarDataEntity DcAux1
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DcAux1, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DcAux1, value);
    }

    public Mpc4g2DeviceScalarDataEntity DcAux2
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DcAux2, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DcAux2, value);
    }

    /// <summary>
    /// The property name omits the underscore, but the key is the DigitalPowerSupply_M10V Guid,
    /// which is also listed in the voltage/current array.
    /// </summary>
    public Mpc4g2DeviceScalarDataEntity DigitalPowerSupplyM10V
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_M10V, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_M10V, value);
    }

    public Mpc4g2DeviceScalarDataEntity DigitalPowerSupplyP10V
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_P10V, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_P10V, value);
    }

    public Mpc4g2DeviceScalarDataEntity DigitalPowerSupplyAGND
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_AGND, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_AGND, value);
    }

    public Mpc4g2DeviceScalarDataEntity DigitalPowerSupplyRef
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_REF, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.DigitalPowerSupply_REF, value);
    }

    /// <summary>
    /// The only property backed by the temperature array. Its quantity is therefore Temperature,
    /// and its fallback display range is -30 to 30 in the reference unit.
    /// </summary>
    public Mpc4g2DeviceScalarDataEntity IvpTemperature
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.IvpTemperature, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.IvpTemperature, value);
    }

    /// <summary>
    /// Analog output value entities are matched to an output through ValueDataEntity. That match
    /// drives both the current/voltage choice and the output-specific min/max display range.
    /// </summary>
    public Mpc4g2DeviceScalarDataEntity AnalogOutput1Value
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput1Value, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput1Value, value);
    }

    public Mpc4g2DeviceScalarDataEntity AnalogOutput2Value
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput2Value, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput2Value, value);
    }

    public Mpc4g2DeviceScalarDataEntity AnalogOutput3Value
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput3Value, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput3Value, value);
    }

    public Mpc4g2DeviceScalarDataEntity AnalogOutput4Value
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput4Value, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput4Value, value);
    }

    /// <summary>
    /// State entities are in the voltage/current array. The range methods match outputs only
    /// through ValueDataEntity, so a state entity gets the fixed fallback bounds unless some
    /// output's ValueDataEntity is this entity.
    /// </summary>
    public Mpc4g2DeviceScalarDataEntity AnalogOutput1State
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput1State, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput1State, value);
    }

    public Mpc4g2DeviceScalarDataEntity AnalogOutput2State
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput2State, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput2State, value);
    }

    public Mpc4g2DeviceScalarDataEntity AnalogOutput3State
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput3State, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput3State, value);
    }

    public Mpc4g2DeviceScalarDataEntity AnalogOutput4State
    {
        get => DataEntities.TryGetValue(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput4State, out var entity) ? entity : null;
        private set => SetDataEntity(Mpc4g2ConfigurationNodeTypeProvider.AnalogOutput4State, value);
    }

    /// <summary>
    /// Returns the static definition, so every instance shares one persistence description.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Returns the localized text for the same key that the class attribute uses.
    /// </summary>
    public override string ProcessingTypeName => ProcessingBlocks.DeviceVoltagesTemperaturesProcessingBlock_Name;

    #endregion
    
    #region Protected Methods

    /// <summary>
    /// Maps an entity to a physical quantity by checking which static array holds its resource
    /// Guid. The min/max display methods and GetDefaultPhysicalQuantity both rely on this method.
    /// </summary>
    internal override PhysicalQuantity GetDataEntityPhysicalQuantity(Mpc4g2DeviceScalarDataEntity entity)
    {
        // The Guid comes from the base class. The array checks below then compare it against the
        // resource ids this class registered.
        var resourceId = GetDataEntityResourceId(entity);

        // Temperature is checked first and needs no device lookup.
        if (_temperatureEntityResourceIds.Contains(resourceId))
        {
            return SystemUnitsProvider.PhysicalQuantities.Temperature;
        }
        
        if (_voltageCurrentEntityResourceIds.Contains(resourceId))
        {
            // Searches the enabled single channels of the entity's own device for an enabled
            // Mpc4g2InputChannel whose DcInputDataEntity is this entity. The null-conditional
            // operators make the result null when the device or its channels are missing.
            var inputChannel = entity.DeviceProcessingBlock.Device?.Channels?
                .ActiveElements.OfType<Mpc4g2SingleChannel>().Where(i => !i.IsDisabled)
                .Select(m => m.InputChannel)
                .OfType<Mpc4g2InputChannel>()
                .Where(i => !i.IsDisabled)
                .FirstOrDefault(i => i.DcInputDataEntity == entity);
                
            // Finds the first active analog output that is not disabled and whose ValueDataEntity
            // is this entity. A missing device or output list yields null.
            var analogOutput = entity.DeviceProcessingBlock.Device?.AnalogOutputs?.ActiveElements
                .Where(i => !i.IsDisabled).FirstOrDefault(analogOutput => analogOutput.ValueDataEntity == entity);

            // The result is Current when either match uses current transmission, and Voltage
            // otherwise. For example, DcAux1 with no referencing channel and no referencing output
            // gives Voltage, because both null-conditional comparisons are false.
            return inputChannel?.SignalTransmissionMode == SignalTransmissionMode.Current ||
                   analogOutput?.SignalTransmissionMode == SignalTransmissionMode.Current
                ? SystemUnitsProvider.PhysicalQuantities.Current
                : SystemUnitsProvider.PhysicalQuantities.Voltage;
        }
        
        // Reached only for a Guid in neither array, such as an entity that belongs to another
        // block type.
        throw new NotSupportedException("The given data entity is not supported");
    }
    
    /// <summary>
    /// Gives the upper end of the display range. An active analog output referencing the entity
    /// takes priority, and a fixed bound per quantity is used otherwise.
    /// </summary>
    internal override PhysicalValue GetMaxFullDisplayValue(Mpc4g2DeviceScalarDataEntity dataEntity)
    {
        // Here outputs are filtered by IsActive alone. Only outputs whose ValueDataEntity is this
        // entity can match.
        var analogOutput = dataEntity.DeviceProcessingBlock.Device?.AnalogOutputs?.ActiveElements
            .Where(i => i.IsActive).FirstOrDefault(analogOutput => analogOutput.ValueDataEntity == dataEntity);
            
        if (analogOutput is not null)
        {
            // The output's own maximum is returned as it stands, without the unit conversion
            // applied to the fallback bounds below.
            return analogOutput.MaximumElectricalOutput;
        }
      
        // This call throws NotSupportedException for an entity in neither resource array, so the
        // fallback path never sees such entities.
        var dataEntityPhysicalQuantity = GetDataEntityPhysicalQuantity(dataEntity);
            
        float maxValue;

        if (dataEntityPhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Voltage)
        {
            // Voltage fallback: 24 is interpreted in the voltage reference unit and then converted
            // to the default unit in the return statement.
            maxValue = 24;
        }
        else if (dataEntityPhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Current)
        {
            // Current fallback: 0.05 is taken in the current reference unit. If that unit were the
            // ampere, the bound would be 50 mA before conversion to the default unit.
            maxValue = 0.05f;
        }
        // Temperature value
        else if(dataEntityPhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Temperature)
        {
            // Temperature fallback of 30 in the temperature reference unit, converted afterwards
            // like the other bounds.
            maxValue = 30;
        }
        else
        {
            // GetDataEntityPhysicalQuantity as written here returns only Temperature, Current or
            // Voltage, or throws. This branch is therefore reached only if that method returns
            // some other quantity.
            throw new NotSupportedException("The given data entity is not supported.");
        }
      
        // Each bound is built in the quantity's reference unit so that the literals above stay
        // unit-independent. ConvertTo then expresses it in the default unit the display uses.
        return new PhysicalValue(maxValue, dataEntityPhysicalQuantity.ReferenceUnit, true)
            .ConvertTo(dataEntityPhysicalQuantity.DefaultUnit);
    }
    
    /// <summary>
    /// Mirrors GetMaxFullDisplayValue, with negated fallback bounds. An active output referencing
    /// the entity supplies MinimumElectricalOutput instead.
    /// </summary>
    internal override PhysicalValue GetMinFullDisplayValue(Mpc4g2DeviceScalarDataEntity dataEntity)
    {
        // Uses the same IsActive filter and ValueDataEntity match as the maximum lookup, so both
        // ends of a range come from the same output.
        var analogOutput = dataEntity.DeviceProcessingBlock.Device?.AnalogOutputs?.ActiveElements
            .Where(i => i.IsActive).FirstOrDefault(analogOutput => analogOutput.ValueDataEntity == dataEntity);
            
        if (analogOutput is not null)
        {
            // Returned without conversion, in whatever unit the output holds its minimum.
            return analogOutput.MinimumElectricalOutput;
        }
      
        var dataEntityPhysicalQuantity = GetDataEntityPhysicalQuantity(dataEntity);
            
        float minValue;

        if (dataEntityPhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Voltage)
        {
            // Symmetric with the voltage maximum, so the fallback range runs from -24 to 24 in the
            // reference unit.
            minValue = -24;
        }
        else if (dataEntityPhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Current)
        {
            // Symmetric with the current maximum: -0.05 to 0.05 in the reference unit.
            minValue = -0.05f;
        }
        // Temperature
        else if(dataEntityPhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Temperature)
        {
            // Symmetric with the temperature maximum: -30 to 30 in the reference unit.
            minValue = -30;
        }
        else
        {
            // As with the maximum, reached only if the quantity method yields a quantity other
            // than the three handled here.
            throw new NotSupportedException("The given data entity is not supported.");
        }
      
        // Converted from the reference unit to the default unit exactly like the maximum, so both
        // bounds share one unit.
        return new PhysicalValue(minValue, dataEntityPhysicalQuantity.ReferenceUnit, true)
            .ConvertTo(dataEntityPhysicalQuantity.DefaultUnit);
    }

    #endregion

    #region Explicit IMpc4g2ProcessingBlock Members

    /// <summary>
    /// This block has no protection section. Callers get null here, and SetProtectionSection
    /// throws, so a caller has to test for null rather than try to assign one.
    /// </summary>
    public override IMpc4g2ProtectionConfigurationSection GetProtectionSection() => null;

    public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection) => throw new NotSupportedException();

    /// <summary>
    /// Only the Vector dimension is handled. The entity is cast to Mpc4g2DeviceScalarDataEntity, so
    /// passing another IMpc4g2StaticDataEntity type throws InvalidCastException before the quantity
    /// lookup runs.
    /// </summary>
    public override PhysicalQuantity GetDefaultPhysicalQuantity(ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
    {
        switch (dimension)
        {
            case ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ScalarComponentDimension.Vector:
                return GetDataEntityPhysicalQuantity((Mpc4g2DeviceScalarDataEntity) dataEntity);
            default:
                // Every dimension other than Vector is rejected.
                throw new NotSupportedException();
        }
    }

    #endregion
}
