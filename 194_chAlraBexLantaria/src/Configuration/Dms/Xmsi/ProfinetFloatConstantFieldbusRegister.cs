using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

/// <summary>
/// Profinet fieldbus register supplying the value of a float constant.
/// </summary>
public class ProfinetFloatConstantFieldbusRegister : ProfinetFloatFieldbusRegister, IDmsFloatConstantFieldbusRegister
{
    #region Static fields, properties and methods

    /// <summary>
    /// PersistanceDefinition of the <see cref="ProfinetFloatConstantFieldbusRegister"/> class.
    /// </summary>
    public new static readonly PersistedElementDefinition<ProfinetFloatConstantFieldbusRegister> PersistanceDefinition;

    /// <summary>
    /// The constant is persisted by reference and the factory recreates the register under its
    /// saved id.
    /// </summary>
    static ProfinetFloatConstantFieldbusRegister()
    {
        PersistanceDefinition = new PersistedElementDefinition<ProfinetFloatConstantFieldbusRegister>(
            "PROFINET-FLOAT-CONSTANT-REGISTER",
            new IPropertyDefinition<ProfinetFloatConstantFieldbusRegister>[]
            {
                new ObjectDefinition<ProfinetFloatConstantFieldbusRegister, DmsXmsiFloatConstant?>("CONSTANT",
                    fieldbusRegister => fieldbusRegister.Constant,
                    (fieldbusRegister, constant) => fieldbusRegister.Constant = constant,
                    false)
            },
            id => new ProfinetFloatConstantFieldbusRegister(id),
            ProfinetFloatFieldbusRegister.PersistanceDefinition);
    }

    #endregion

    /// <summary>
    /// The raw unit is kept even when the getter hides it, so it can reappear once a matching
    /// constant is set.
    /// </summary>
    private Unit? _unit;
    private DmsXmsiFloatConstant? _constant;

    /// <summary>
    /// Definition of the persistence for this object.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Constant to use to supply the fieldbus register.
    /// </summary>
    /// <seealso cref="DmsXmsiFloatConstant"/>
    public DmsXmsiFloatConstant? Constant
    {
        get => _constant;
        set
        {
            if (value is not null)
            {
                // Keeps the current rectifier while the new constant's preferred rectifier lists
                // it as compatible; otherwise takes the preferred one.
                if (_rectifier is null || !_rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier))
                {
                    Rectifier = value.PreferredRectifier;
                }
                // Keeps the chosen unit when it belongs to the new quantity; otherwise takes the
                // unit of the constant's value.
                if (_unit is null || !value.PhysicalQuantity.Units.Contains(_unit))
                {
                    _unit = value.Value.Unit;
                }

                // Engineering limits are set on first assignment when no maximum exists, or when
                // the constant is swapped for a different one; reassigning the same constant keeps
                // user limits.
                if (_constant is null && !MaxEngValue.HasValue ||
                    !ReferenceEquals(value, _constant) && _constant is not null) // Also assign default values if constant has changed.
                {
                    // The range spans zero to the value: 5 gives 0..5, -3 gives -3..0, and 0 gives
                    // -1..1 so the range is never empty.
                    if (value.Value.Value > 0)
                    {
                        MaxEngValue = value.Value.Value;
                        MinEngValue = 0;
                    }
                    else if (value.Value.Value < 0)
                    {
                        MinEngValue = value.Value.Value;
                        MaxEngValue = 0;
                    }
                    else
                    {
                        MinEngValue = -1;
                        MaxEngValue = 1;
                    }
                }
            }

            // Setting null only clears the reference; rectifier, unit and limits keep their last
            // values.
            _constant = value;
        }
    }

    /// <summary>
    /// Returns the referenced configuration item, if any.
    /// </summary>
    public override object? ConfigurationItem => Constant;

    /// <summary>
    /// Unit of the physical quantity.
    /// Should only be null if no <see cref="Rectifier"/>/<see cref="_constant"/> is selected.
    /// </summary>
    public override Unit? Unit
    {
        get
        {
            // Returns a unit only when a constant with a quantity is set and the stored unit is in
            // the same units group.
            if (Constant is null || Constant.PhysicalQuantity is not { } phyQuan || phyQuan == null ||
                _unit == null || !_unit.UnitsGroup.Equals(phyQuan.UnitsGroup))
            {
                return null; //no rectifier or constant selected or different Unit of Group selected and previously chosen constant.
            }

            return _unit;
        }
        set => _unit = value;
    }

    public override Unit? DefaultUnit => null;

    private Rectifier? _rectifier;
    /// <summary>
    /// Rectifier value (raw, rms, 1x, 2x, 3x, ...) to use from the source.
    /// </summary>
    public override Rectifier? Rectifier
    {
        get
        {
            try
            {
                // Hides the stored rectifier unless the constant's preferred rectifier lists it as
                // compatible.
                return Constant is not null && Constant.PreferredRectifier != null &&
                       Constant.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier)
                    ? _rectifier
                    : null;
            }
            catch (Exception)
            {
                // Any exception while checking compatibility is treated as no rectifier.
                return null; //This happens when loading a PhysicalQuantity.SN which is not copied with the Clone Manager.
            }
        }
        set => _rectifier = value;
    }

    /// <summary>
    /// The module referenced by this register.
    /// </summary>
    public override DmsModule? ReferencedModule => _constant?.Module;

    #region Constructors

    /// <summary>
    /// Creates a profinet fieldbus Float register with the preset id.
    /// </summary>
    /// <param name="id">Id provided for this register.</param>
    public ProfinetFloatConstantFieldbusRegister(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Creates a profinet fieldbus register with no preset values.
    /// </summary>
    public ProfinetFloatConstantFieldbusRegister()
    {
    }

    #endregion Constructors

    #region IAutoElementUpdatable Members

    /// <inheritdoc />
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // The link is dropped only when the removed node equals the constant itself.
        if (Constant is not null && Equals(objToRemove, Constant))
        {
            Constant = null;
            modifiedObjects.Add(this);
        }
    }

    #endregion IAutoElementUpdatable Members

    #region ILantariaCloneable Members

    /// <summary>
    /// Copies the specified source node into this.
    /// </summary>
    /// <param name="sourceNode">The source node to be coped.</param>
    /// <param name="cloneManager">The clone manager.</param>
    protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is ProfinetFloatConstantFieldbusRegister sourceFieldbus)
        {
            // Points the copy at the cloned constant; assigning through the property may also
            // reset rectifier, unit and engineering limits.
            Constant = cloneManager.GetClone(sourceFieldbus.Constant);
        }
    }

    #endregion ILantariaCloneable Members

    #region ValidateNode (from ConfigurationNodeBase)

    /// <summary>
    /// Validates this node.
    /// </summary>
    /// <param name="results">Results of the validation. It will be returned empty and will contain any validation results after validation of this node.</param>
    /// <remarks>Inheriters should call the base implementation after they finish validating their instance.</remarks>
    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // A register without a constant is always an error, regardless of whether it is active.
        this.ValidateProperty(fr => Constant, ValidationResultLevel.ActivationError, nameof(Constant),
            new NotNullValidator<IDmsFloatConstantFieldbusRegister, DmsXmsiFloatConstant>(), results);
    }

    #endregion ValidateNode (from ConfigurationNodeBase)
}
