/*
 * Models one analog output of a DMS Xtran module as a configuration node: it chooses between an AC
 * and a DC signal path and turns the user's scaling settings into the electrical range the
 * hardware emits. OutputType picks the path, and that choice drives SignalTransmissionMode,
 * PhysicalQuantity and the fixed electrical limits (-5 to 5 V for AC, 4 to 20 mA for DC), so most
 * getters are recomputed on every read rather than stored. The scaling getters fall back to
 * defaults when the stored value is null or its unit group no longer fits the current quantity, so
 * they stay consistent after the input or output type changes. RemoveReference, CopyFrom and
 * ValidateNode extend the base node to clear inputs that point at removed nodes, to copy settings
 * when cloning, and to check the configuration before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Persisted through PersistanceDefinition, which chains to AnalogOutput.PersistanceDefinition and
/// rebuilds instances through the Guid constructor. Restored objects therefore do not get the
/// defaults set by the parameterless constructor; they take OutputType and OutputScalingMode from
/// the persisted values instead.
/// </summary>
public class DmsXtranAnalogOutput : AnalogOutput
{
    /// <summary>
    /// Backing field for SensitivityElectricalValue. It can hold a value whose unit no longer fits
    /// the current transmission mode; the getter then ignores the value but does not clear it.
    /// </summary>
    private PhysicalValue _sensitivityElectricalValue;
    /// <summary>
    /// Backing field for SensitivityPhysicalUnit, kept as set even after it stops matching
    /// PhysicalQuantity.
    /// </summary>
    private Unit _sensitivityPhysicalUnit;
    /// <summary>
    /// Backing field for Offset, checked against the transmission mode's units group only when it
    /// is read.
    /// </summary>
    private PhysicalValue _offset;

    /// <summary>
    /// Backing fields for the physical range used by MinimumMaximum scaling. The getters substitute
    /// 0 and 1 when these are unset or in the wrong units group.
    /// </summary>
    private PhysicalValue _minimum;
    private PhysicalValue _maximum;

    /// <summary>
    /// Stored output type. OutputType reports DC instead of this value while the parent module is a
    /// DmsXstatModule, but the full-display getters read this field directly.
    /// </summary>
    private DmsXtranAnalogOutputType _outputType;

    /// <summary>
    /// Holds necessary information needed to persist or restore an object of this instance
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranAnalogOutput> PersistanceDefinition =
        new PersistedElementDefinition<DmsXtranAnalogOutput>(nameof(DmsXtranAnalogOutput), new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<DmsXtranAnalogOutput>[] {
            new ObjectDefinition<DmsXtranAnalogOutput, int>(nameof(OutputId),
                analogOutput => analogOutput.OutputId,
                (analogOutput, outputId) => analogOutput.OutputId = outputId, true),
            new ObjectDefinition<DmsXtranAnalogOutput, IDmsScalarComponent>("DcInput",
                analogOutput => analogOutput.DcInput,
                (analogOutput, dcInput) => analogOutput.DcInput = dcInput, true),
            new ObjectDefinition<DmsXtranAnalogOutput, IDmsXtranProcessedWaveform>("AcInput",
                analogOutput => analogOutput.AcInput,
                (analogOutput,
                    acInput) => analogOutput.AcInput = acInput,
                true),
            new ObjectDefinition<DmsXtranAnalogOutput, IDmsXtranProcessedWaveform>("AdvancedAcInputA",
                analogOutput => analogOutput.AdvancedAcInputA,
                (analogOutput,
                    advancedAcInputA) => analogOutput.AdvancedAcInputA = advancedAcInputA,
                true),
            new ObjectDefinition<DmsXtranAnalogOutput, DmsXtranDcOutputBehaviour>(
                nameof(DcOutputBehaviour),
                analogOutput => analogOutput.DcOutputBehaviour,
                (analogOutput,
                    dcOutputBehaviour) => analogOutput.DcOutputBehaviour = dcOutputBehaviour,
                true),
            new ObjectDefinition<DmsXtranAnalogOutput, DmsXtranAcAnalogOutputOperator>(
                nameof(AdvancedAcInputOperator),
                analogOutput => analogOutput.AdvancedAcInputOperator,
                (analogOutput,
                    advancedAcInputOperator) => analogOutput.AdvancedAcInputOperator = advancedAcInputOperator,
                true),
            new ObjectDefinition<DmsXtranAnalogOutput, DmsXtranAnalogOutputType>(
                nameof(OutputType),
                analogOutput => analogOutput.OutputType,
                (analogOutput,
                    outputType) => analogOutput.OutputType = outputType,
                true),
            new ObjectDefinition<DmsXtranAnalogOutput, DmsXtranOutputScalingMode>(
                nameof(OutputScalingMode),
                analogOutput => analogOutput.OutputScalingMode,
                (analogOutput,
                    outputScalingMode) => analogOutput.OutputScalingMode = outputScalingMode,
                true),
            new ObjectDefinition<DmsXtranAnalogOutput, PhysicalValue>(
                nameof(Minimum),
                analogOutput => analogOutput.Minimum,
                (analogOutput,
                    minimum) => analogOutput.Minimum = minimum,
                true),
            new ObjectDefinition<DmsXtranAnalogOutput, PhysicalValue>(
                nameof(Maximum),
                analogOutput => analogOutput.Maximum,
                (analogOutput,
                    maximum) => analogOutput.Maximum = maximum,
                true) },
            id => new DmsXtranAnalogOutput(id),
            AnalogOutput.PersistanceDefinition);

    /// <summary>
    /// Defines the allowed set of output indices.
    /// </summary>
    /// <remarks>This array is used to verify valid output positions on the module.</remarks>
    public static readonly int[] OutputIds = { 0, 1 };

    /// <summary>
    /// Current type of this object
    /// </summary>
    protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranAnalogOutput;

    /// <summary>
    /// <see cref="DmsXtranModule"/> this object belongs too
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public DmsXtranModule Module => GetValue<DmsXtranModule>(nameof(Module));

    /// <summary>
    /// Returns the persistence object of this instance
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Output I.D.
    /// </summary>
    public int OutputId { get; set; }


    /// <summary>
    /// DC signal input
    /// </summary>
    public IDmsScalarComponent DcInput { get; set; }

    /// <summary>
    /// AC signal input
    /// </summary>
    public IDmsXtranProcessedWaveform AcInput { get; set; }

    /// <summary>
    /// AC signal input for advanced mode
    /// </summary>
    public IDmsXtranProcessedWaveform AdvancedAcInputA { get; set; }

    /// <summary>
    /// DC output behaviour used for interpreting the generated DC output
    /// </summary>
    public DmsXtranDcOutputBehaviour DcOutputBehaviour { get; set; }

    /// <summary>
    /// Advanced AC input operator
    /// </summary>
    public DmsXtranAcAnalogOutputOperator AdvancedAcInputOperator { get; set; }

    /// <summary>
    /// Output type
    /// </summary>
    public DmsXtranAnalogOutputType OutputType
    {
        // An Xstat module forces DC whatever is stored. The setter still writes the field, so the
        // stored choice shows again once Module is not an Xstat module.
        get => Module is DmsXstatModule
            ? DmsXtranAnalogOutputType.Dc
            : _outputType;
        set => _outputType = value;
    }

    /// <summary>
    /// Output scaling mode
    /// </summary>
    public DmsXtranOutputScalingMode OutputScalingMode { get; set; }


    /// <summary>
    /// Sensitivity electrical value
    /// </summary>
    public override PhysicalValue SensitivityElectricalValue
    {
        // Returns the stored value only when its unit is in the units group of the quantity for
        // the current transmission mode. Otherwise, or when nothing is stored, it returns 1 in
        // that quantity's default unit. A value set under one mode therefore reads as 1 after a
        // switch to a mode whose quantity uses another units group.
        get =>
            _sensitivityElectricalValue == null
                ? new PhysicalValue(1,
                    SignalTransmissionMode.GetPhysicalQuantity()
                        .DefaultUnit)
                : _sensitivityElectricalValue.Unit.UnitsGroup.Equals(
                    SignalTransmissionMode.GetPhysicalQuantity()
                        .UnitsGroup)
                    ? _sensitivityElectricalValue
                    : new PhysicalValue(1,
                        SignalTransmissionMode.GetPhysicalQuantity()
                            .DefaultUnit);
        // Stores the value unchanged; the units-group check happens only on read.
        set => _sensitivityElectricalValue = value;
    }

    /// <summary>
    /// Sensitivity physical unit
    /// </summary>
    public override Unit SensitivityPhysicalUnit
    {
        // Null while no input supplies a PhysicalQuantity. Otherwise it returns the stored unit if
        // that unit is in the quantity's units group, and the quantity's default unit if not.
        get =>
            PhysicalQuantity == null
                ? null
                : _sensitivityPhysicalUnit != null
                    ? _sensitivityPhysicalUnit.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup)
                        ? _sensitivityPhysicalUnit
                        : PhysicalQuantity.DefaultUnit
                    : PhysicalQuantity.DefaultUnit;
        set => _sensitivityPhysicalUnit = value;
    }

    /// <summary>
    /// Offset
    /// </summary>
    public override PhysicalValue Offset
    {
        // Same fallback pattern as SensitivityElectricalValue, but the default is 0, so a missing
        // or mismatched offset adds nothing.
        get =>
            _offset == null
                ? new PhysicalValue(0, SignalTransmissionMode.GetPhysicalQuantity()
                    .DefaultUnit)
                : _offset.Unit.UnitsGroup.Equals(
                    SignalTransmissionMode.GetPhysicalQuantity()
                        .UnitsGroup)
                    ? _offset
                    : new PhysicalValue(0, SignalTransmissionMode
                        .GetPhysicalQuantity()
                        .DefaultUnit);
        set => _offset = value;
    }

    /// <summary>
    /// Minimum physical value
    /// </summary>
    public PhysicalValue Minimum
    {
        // Null while no input is selected, because there is then no quantity to express the limit
        // in. A missing or mismatched value reads as 0 in the quantity's default unit.
        get =>
            PhysicalQuantity == null
                ? null
                : _minimum != null
                    ? _minimum.Unit.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup)
                        ? _minimum
                        : new PhysicalValue(0, PhysicalQuantity.DefaultUnit)
                    : new PhysicalValue(0, PhysicalQuantity.DefaultUnit);
        set => _minimum = value;
    }

    /// <summary>
    /// Maximum physical value
    /// </summary>
    public PhysicalValue Maximum
    {
        // Mirrors Minimum with a default of 1, so unset limits give the range 0 to 1 and Maximum
        // stays above Minimum by default.
        get =>
            PhysicalQuantity == null
                ? null
                : _maximum != null
                    ? _maximum.Unit.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup)
                        ? _maximum
                        : new PhysicalValue(1,
                            PhysicalQuantity.DefaultUnit)
                    : new PhysicalValue(1,
                        PhysicalQuantity.DefaultUnit);
        set => _maximum = value;
    }

    /// <summary>
    /// Signal transmission mode
    /// </summary>
    public SignalTransmissionMode SignalTransmissionMode => OutputType switch
    {
        DmsXtranAnalogOutputType.Ac => SignalTransmissionMode.Ac,
        DmsXtranAnalogOutputType.Dc => SignalTransmissionMode.Dc,
        _ => throw new NotSupportedException()
    };


    /// <summary>
    /// Determines <see cref="ConfigurationPhysicalQuantity"/> for this analog output
    /// </summary>
    public override PhysicalQuantity PhysicalQuantity =>
        OutputType switch
        {
            DmsXtranAnalogOutputType.Ac => AcInput?.PhysicalQuantity,
            DmsXtranAnalogOutputType.Dc => DcInput?.PhysicalQuantity,
            _ => throw new NotSupportedException()
        };


    /// <summary>
    /// This is the electrical output in case of reaching the maximum physical hardware saturation
    /// </summary>
    public override PhysicalValue HardwareMinimumSaturationElectricalOutput
    {
        // For DC in Mode2 the saturation floor is 2 mA, below the nominal 4 mA. For AC and every
        // other DC behaviour it equals MinimumElectricalOutput.
        get =>
            OutputType switch
            {
                DmsXtranAnalogOutputType.Ac => MinimumElectricalOutput,
                DmsXtranAnalogOutputType.Dc when DcOutputBehaviour == DmsXtranDcOutputBehaviour.Mode2 => new PhysicalValue(
                    2, SystemUnitsProvider.Units.Milliampere),
                _ => MinimumElectricalOutput
            };
    }

    /// <summary>
    /// Nominal electrical minimum output
    /// </summary>
    public override PhysicalValue MinimumElectricalOutput
    {
        // Fixed nominal lower limits: -5 V for AC and 4 mA for DC. Together with
        // MaximumElectricalOutput they give the electrical span used by MinimumMaximum scaling.
        get =>
            OutputType switch
            {
                DmsXtranAnalogOutputType.Ac => new PhysicalValue(-5, SystemUnitsProvider.Units.Volt),
                DmsXtranAnalogOutputType.Dc => new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere),
                _ => throw new ArgumentOutOfRangeException()
            };
    }

    /// <summary>
    /// This is the electrical output in case of reaching the maximum physical hardware saturation
    /// </summary>
    public override PhysicalValue HardwareMaximumSaturationElectricalOutput
    {
        // For DC in Mode2 the saturation ceiling is 23 mA, above the nominal 20 mA; otherwise it
        // equals MaximumElectricalOutput.
        get =>
            OutputType switch
            {
                DmsXtranAnalogOutputType.Ac => MaximumElectricalOutput,
                DmsXtranAnalogOutputType.Dc when DcOutputBehaviour == DmsXtranDcOutputBehaviour.Mode2 => new PhysicalValue(
                    23, SystemUnitsProvider.Units.Milliampere),
                _ => MaximumElectricalOutput
            };
    }

    /// <summary>
    /// Nominal electrical maximum output
    /// </summary>
    public override PhysicalValue MaximumElectricalOutput
    {
        // Fixed nominal upper limits: 5 V for AC and 20 mA for DC.
        get =>
            OutputType switch
            {
                DmsXtranAnalogOutputType.Ac => new PhysicalValue(5, SystemUnitsProvider.Units.Volt),
                DmsXtranAnalogOutputType.Dc => new PhysicalValue(20, SystemUnitsProvider.Units.Milliampere),
                _ => throw new NotSupportedException()
            };
    }

    /// <summary>
    /// Indicates if the hardware output clipping should be performed.
    /// </summary>
    public bool HardwareOutputClipping => OutputType == DmsXtranAnalogOutputType.Dc ? true : false;


    /// <summary>
    /// Offset electrical output (reference after calculation)
    /// </summary>
    public PhysicalValue ResultingOffset
    {
        get
        {
            // In SensitivityOffset mode the user's Offset is returned as is. In MinimumMaximum
            // mode the offset is chosen so that Maximum maps to MaximumElectricalOutput: offset =
            // maxElectrical - Maximum * sensitivity, all in reference units. With reference values
            // 20 and 4 for the electrical limits and a range of 0 to 100, the sensitivity is 0.16
            // and the offset is 20 - 100 * 0.16 = 4, so Minimum maps to 4.
            return OutputScalingMode switch
            {
                DmsXtranOutputScalingMode.SensitivityOffset => Offset,
                DmsXtranOutputScalingMode.MinimumMaximum => new PhysicalValue(
                    MaximumElectricalOutput.ConvertToReference().Value -
                    Maximum.ConvertToReference().Value * ResultingSensitivityElectricalValue
                        .ConvertToReference()
                        .Value, SignalTransmissionMode.GetPhysicalQuantity()
                    .ReferenceUnit),
                _ => throw new NotSupportedException()
            };
        }
    }

    /// <summary>
    /// Sensitivity electrical output (reference after calculation)
    /// </summary>
    public PhysicalValue ResultingSensitivityElectricalValue
    {
        get
        {
            // In MinimumMaximum mode the sensitivity is the electrical span divided by the
            // physical span, (maxElectrical - minElectrical) / (Maximum - Minimum), in reference
            // units. For 20 and 4 over 0 to 100 that gives 16 / 100 = 0.16. ValidateNode requires
            // Maximum to be greater than Minimum in this mode, since their difference is the
            // divisor.
            return OutputScalingMode switch
            {
                DmsXtranOutputScalingMode.SensitivityOffset => SensitivityElectricalValue,
                DmsXtranOutputScalingMode.MinimumMaximum => new PhysicalValue(
                    (MaximumElectricalOutput.ConvertToReference().Value -
                     MinimumElectricalOutput.ConvertToReference().Value) / (Maximum.ConvertToReference().Value -
                                                                            Minimum.ConvertToReference().Value),
                    SignalTransmissionMode.GetPhysicalQuantity().ReferenceUnit),
                _ => throw new NotSupportedException()
            };
        }
    }

    /// <summary>
    /// Output physical unit (resulting)
    /// </summary>
    public Unit ResultingPhysicalUnit
    {
        get
        {
            // MinimumMaximum results are computed in reference units, so the matching unit is the
            // quantity's reference unit rather than the user's SensitivityPhysicalUnit.
            return OutputScalingMode switch
            {
                DmsXtranOutputScalingMode.SensitivityOffset => SensitivityPhysicalUnit,
                DmsXtranOutputScalingMode.MinimumMaximum => PhysicalQuantity.ReferenceUnit,
                _ => throw new NotSupportedException()
            };
        }
    }

    /// <summary>
    /// Full display value of output
    /// </summary>
    public PhysicalValue OutputMaxFullDisplayValue
    {
        get
        {
            // Takes the upper full-display bound from whichever input matches the stored output
            // type, and gives null when that input is not set.
            return _outputType switch
            {
                DmsXtranAnalogOutputType.Ac => AcInput?.MaxFullDisplayValue,
                DmsXtranAnalogOutputType.Dc => DcInput?.DataEntity.MaxFullDisplayValue,
                _ => throw new NotSupportedException()
            };
        }
    }

    /// <summary>
    /// Full display value of output
    /// </summary>
    public PhysicalValue OutputMinFullDisplayValue
    {
        get
        {
            // Lower counterpart of OutputMaxFullDisplayValue, with the same choice of input.
            return _outputType switch
            {
                DmsXtranAnalogOutputType.Ac => AcInput?.MinFullDisplayValue,
                DmsXtranAnalogOutputType.Dc => DcInput?.DataEntity.MinFullDisplayValue,
                _ => throw new NotSupportedException()
            };
        }
    }


    /// <summary>
    /// Creates a new instance of this class
    /// </summary>
    public DmsXtranAnalogOutput()
    {
        // A newly created output starts as DC with MinimumMaximum scaling. The Guid constructor
        // used for restoring leaves both to the persisted values.
        _outputType = DmsXtranAnalogOutputType.Dc;
        OutputScalingMode = DmsXtranOutputScalingMode.MinimumMaximum;
    }

    /// <summary>
    /// Creates a new instance of this class
    /// </summary>
    public DmsXtranAnalogOutput(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Removes a node reference and its output
    /// </summary>
    /// <param name="objToRemove">node to remove</param>
    /// <param name="modifiedObjects">collection of modified objects</param>
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // A removed static data entity clears DcInput only when it is the entity behind the
        // selected scalar component. This object is added to modifiedObjects once, however many
        // inputs are cleared.
        if (objToRemove is IDmsStaticDataEntity dsde)
        {
            if (DcInput != null)
            {
                if (DcInput.DataEntity.Id.Equals(dsde.Id))
                {
                    DcInput = null;
                    if (!modifiedObjects.Contains(this))
                    {
                        modifiedObjects.Add(this);
                    }
                }
            }
        }

        // One processing block can back both AC inputs, so each input is checked and cleared
        // separately. The Contains check keeps this object from appearing twice in
        // modifiedObjects.
        if (objToRemove is DmsXtranProcessingBlock removedProcessingBlock)
        {
            if (AcInput != null)
            {
                if (AcInput.ProcessingBlock.Id.Equals(removedProcessingBlock.Id))
                {
                    AcInput = null;
                    if (!modifiedObjects.Contains(this))
                    {
                        modifiedObjects.Add(this);
                    }
                }
            }

            if (AdvancedAcInputA != null)
            {
                if (AdvancedAcInputA.ProcessingBlock.Id.Equals(removedProcessingBlock.Id))
                {
                    AdvancedAcInputA = null;
                    if (!modifiedObjects.Contains(this))
                    {
                        modifiedObjects.Add(this);
                    }
                }
            }
        }

        // The base class then handles the references it owns itself.
        base.RemoveReference(objToRemove, modifiedObjects);
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
    {
        // The base copy runs first; everything below builds on it.
        base.CopyFrom(sourceNode, cloneManager);

        // When the source is of another type, only the base part is copied.
        if (!(sourceNode is DmsXtranAnalogOutput dmsXtranAnalogOutput))
        {
            return;
        }

        // Inputs are taken from the clone manager only when the clone origin is not of this node's
        // type; otherwise AcInput, AdvancedAcInputA and DcInput are left as they are.
        if (!cloneManager.Origin.Is(Type))
        {
            // Each AC input is replaced by what the clone manager returns for the source's
            // reference.
            AcInput = cloneManager.GetClone(dmsXtranAnalogOutput.AcInput);
            AdvancedAcInputA = cloneManager.GetClone(dmsXtranAnalogOutput.AdvancedAcInputA);

            var dcInputDataEntity = dmsXtranAnalogOutput.DcInput?.DataEntity;
            // With no DC input on the source, DcInput is left unchanged; if no cloned component
            // has the matching index, FirstOrDefault sets it to null.
            if (dcInputDataEntity != null)
            {
                IDmsStaticDataEntity clonedDcInputDataEntity = cloneManager.GetClone(dcInputDataEntity);
                // The DC input is re-resolved as the scalar component of the cloned data entity
                // with the same index as the component that was selected on the source.
                DcInput = clonedDcInputDataEntity.ScalarComponents.FirstOrDefault(s => s.Index == dmsXtranAnalogOutput.DcInput.Index);
            }
        }

        AdvancedAcInputOperator = dmsXtranAnalogOutput.AdvancedAcInputOperator;
        // The settings below are copied whatever the clone origin. Offset and
        // SensitivityElectricalValue are read through getters that never return null, so the copy
        // gets the effective value, including a default of 0 or 1, and Clone gives it its own
        // instance.
        Offset = dmsXtranAnalogOutput.Offset != null
            ? dmsXtranAnalogOutput.Offset.Clone()
            : null;

        OutputId = dmsXtranAnalogOutput.OutputId;
        // Read through the getter, so copying from an output on an Xstat module stores DC.
        OutputType = dmsXtranAnalogOutput.OutputType;
        OutputScalingMode = dmsXtranAnalogOutput.OutputScalingMode;
        SensitivityElectricalValue = dmsXtranAnalogOutput.SensitivityElectricalValue != null
            ? dmsXtranAnalogOutput.SensitivityElectricalValue.Clone()
            : null;
        // SensitivityPhysicalUnit, Minimum and Maximum are also read through their getters, so the
        // copy gets the effective values, and null when the source has no input. Minimum and
        // Maximum are assigned without Clone.
        SensitivityPhysicalUnit = dmsXtranAnalogOutput.SensitivityPhysicalUnit;
        Minimum = dmsXtranAnalogOutput.Minimum;
        Maximum = dmsXtranAnalogOutput.Maximum;
        DcOutputBehaviour = dmsXtranAnalogOutput.DcOutputBehaviour;
        IsDisabled = dmsXtranAnalogOutput.IsDisabled;
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
        // Base checks run first, and the checks below add to the same results collection.
        base.ValidateNode(results);


        // OutputId
        this.ValidateProperty(o => o.OutputId, ValidationResultLevel.SavingError,
            errorMessageId: DmsValidationResultMessageProvider.NotUniqueOnModuleActiveOnes,
            validator: new UniqueValidator<DmsXtranAnalogOutput, int>(o => o.Module.AnalogOutputs,
                o => o.IsActive),
            results: results);

        // OutputId/rangeValidator
        this.ValidateProperty(o => o.OutputId, ValidationResultLevel.SavingError,
            validator: new EnumerationValidator<DmsXtranAnalogOutput, int>(OutputIds), results: results);


        // DcInput and AcInput
        switch (OutputType)
        {
            // DC outputs need a DcInput that is set and whose signal still exists; AC outputs need
            // the same of AcInput. AdvancedAcInputA is not checked here.
            case DmsXtranAnalogOutputType.Dc:
                this.ValidateProperty(f => f.DcInput, ValidationResultLevel.SavingError,
                    validator: new NotNullValidator<DmsXtranAnalogOutput, IDmsScalarComponent>(), results: results);
                this.ValidateProperty(x => x.DcInput, ValidationResultLevel.SavingError,
                    validator: new DcInputSignalExistsValidator(), results: results);
                break;
            case DmsXtranAnalogOutputType.Ac:
                this.ValidateProperty(f => f.AcInput, ValidationResultLevel.SavingError,
                    validator: new NotNullValidator<DmsXtranAnalogOutput, IDmsXtranProcessedWaveform>(),
                    results: results);
                this.ValidateProperty(x => x.AcInput, ValidationResultLevel.SavingError,
                    validator: new AcInputSignalExistsValidator(), results: results);
                break;
        }


        // OutputScalingMode, Sensitivity, Offset, Min/Max
        switch (OutputScalingMode)
        {
            // SensitivityOffset mode needs a sensitivity, a physical unit and an offset, plus a
            // sensitivity above 0 in reference units. SensitivityPhysicalUnit is the only one of
            // these three whose getter can be null, which happens while no input is selected.
            case DmsXtranOutputScalingMode.SensitivityOffset:
                this.ValidateProperty(f => f.SensitivityElectricalValue, ValidationResultLevel.SavingError,
                    validator:
                    new NotNullValidator<DmsXtranAnalogOutput, PhysicalValue>(),
                    results: results);
                this.ValidateProperty(f => f.SensitivityPhysicalUnit, ValidationResultLevel.SavingError,
                    validator:
                    new NotNullValidator<DmsXtranAnalogOutput, Unit>(),
                    results: results);
                this.ValidateProperty(f => f.Offset, ValidationResultLevel.SavingError,
                    validator: new NotNullValidator<DmsXtranAnalogOutput, PhysicalValue>(),
                    results: results);
                this.ValidateProperty(e => e.SensitivityElectricalValue.ConvertToReference().Value,
                    ValidationResultLevel.SavingError, validator:
                    new ComparisonValidator<DmsXtranAnalogOutput, float>(ComparisonOperator.Greater, 0), results: results);
                break;

            // MinimumMaximum mode needs both limits, which are null while no input supplies a
            // quantity. Maximum must be strictly greater than Minimum, because their difference is
            // the divisor in ResultingSensitivityElectricalValue.
            case DmsXtranOutputScalingMode.MinimumMaximum:
                this.ValidateProperty(f => f.Minimum, ValidationResultLevel.SavingError, validator:
                    new NotNullValidator<DmsXtranAnalogOutput, PhysicalValue>(), results: results);
                this.ValidateProperty(f => f.Maximum, ValidationResultLevel.SavingError, validator:
                    new NotNullValidator<DmsXtranAnalogOutput, PhysicalValue>(), results: results);
                this.ValidateProperty(e => e.Maximum, ValidationResultLevel.SavingError,
                    validator: new ComparisonWithValidator<DmsXtranAnalogOutput, PhysicalValue>(
                        ComparisonOperator.Greater, e => e.Minimum, nameof(Minimum)), results: results);
                break;
        }


        // Real-value checks on the values the current scaling mode actually uses, reported at
        // Warning level rather than SavingError.
        if (OutputScalingMode == DmsXtranOutputScalingMode.SensitivityOffset)
        {
            this.ValidateProperty(f => f.SensitivityElectricalValue, ValidationResultLevel.Warning,
                validator: new PhysicalValueRealValueValidator<DmsXtranAnalogOutput>(), results: results);
            this.ValidateProperty(f => f.Offset, ValidationResultLevel.Warning,
                validator: new PhysicalValueRealValueValidator<DmsXtranAnalogOutput>(), results: results);
        }
        else if (OutputScalingMode == DmsXtranOutputScalingMode.MinimumMaximum)
        {
            this.ValidateProperty(f => f.Minimum, ValidationResultLevel.Warning,
                validator: new PhysicalValueRealValueValidator<DmsXtranAnalogOutput>(), results: results);
            this.ValidateProperty(f => f.Maximum, ValidationResultLevel.Warning,
                validator: new PhysicalValueRealValueValidator<DmsXtranAnalogOutput>(), results: results);
        }
    }

    /// <summary>
    /// Adds no entries: this node has no child nodes, and its inputs are handled as references in
    /// RemoveReference and CopyFrom.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }
}
