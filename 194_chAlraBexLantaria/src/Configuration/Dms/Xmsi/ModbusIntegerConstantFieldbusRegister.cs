/*
 * Represents a Modbus integer register whose value is a fixed DmsXmsiIntegerConstant rather than a
 * live module value. The persistence definition stores the constant under the "Token" property and
 * chains to the base integer register definition for the inherited fields. Assigning the constant,
 * whether directly, during loading, cloning or reference removal, runs through one setter that
 * derives the engineering limits from the constant's sign. Validation reports a missing constant
 * as an activation error, and RemoveReference clears the constant when that node is deleted
 * elsewhere.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using Common.Configuration.CloneManager;
using Lantaria.Common.Configuration.Serialization.Xml;
using Common.Configuration.Validation;
using Common.Configuration.Validation.Validators;
using Common.Configuration.ConfigurationValidationFramework;
using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.CloneManager;
using Lantaria.Common.Configuration.Validation;

/// <summary>
/// Modbus fieldbus integer constant register
/// </summary>
public class ModbusIntegerConstantFieldbusRegister : ModbusIntegerFieldbusRegister, IDmsIntegerConstantFieldbusRegister
{
    /// <summary>
    /// Backing field read directly by ReferencedModule and the getter; writes go through Constant
    /// so the limit rule is applied.
    /// </summary>
    private DmsXmsiIntegerConstant _constant;
    /// <summary>
    /// Persistance definition
    /// </summary>
    public static readonly PersistedElementDefinition<ModbusIntegerConstantFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ModbusIntegerConstantFieldbusRegister>
        (
            "ModbusFieldbusConstantIntegerRegister(v2)",
            new IPropertyDefinition<ModbusIntegerConstantFieldbusRegister>[]
            {
                new ObjectDefinition<ModbusIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>("Token", fieldbusRegister => fieldbusRegister.Constant, (fieldbusRegister, constant) => fieldbusRegister.Constant = constant)
            },
            id => new ModbusIntegerConstantFieldbusRegister(id),
            ModbusIntegerFieldbusRegister.PersistanceDefinition
        );

    /// <summary>
    /// Element definition
    /// </summary>
    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Constant of the register.
    /// </summary>
    public DmsXmsiIntegerConstant Constant
    {
        get => _constant;
        set
        {
            // Assigning null only clears the constant; the existing Min/Max engineering values are
            // left as they were.
            if (value != null)
            {
                // if no constant and no limits are set yet, or a new constant is set, adjust min max
                if ((_constant == null && !MaxEngValue.HasValue) || (value != _constant && _constant != null))
                {
                    
                    // The constant becomes one end of the range and zero the other, e.g. 5 gives
                    // Min 0 and Max 5.
                    if (value.Value > 0)
                    {
                        MaxEngValue = value.Value;
                        MinEngValue = 0;
                    }
                    else if (value.Value < 0)
                    {
                        // Negative example: -3 gives Min -3 and Max 0.
                        MinEngValue = value.Value;
                        MaxEngValue = 0;
                    }
                    else
                    {   // arbitrary limits
                        // A zero constant would give an empty range, so a symmetric -1..1 span is
                        // used instead.
                        MinEngValue = -1;
                        MaxEngValue = 1;
                    }
                }
            }
            // Stored last so the comparisons above see the previous constant.
            _constant = value;
        } 
    }

    /// <summary>
    /// Get the configuration item referenced by de fieldbus register.
    /// </summary>
    public override object ConfigurationItem => Constant;

    /// <summary>
    /// Technology module which is referenced by the fieldbus register
    /// </summary>
    public override DmsModule ReferencedModule => _constant?.Module;

    /// <summary>
    /// Create a new instance form the given id
    /// </summary>
    /// <param name="id"></param>
    public ModbusIntegerConstantFieldbusRegister(Guid id)
        :
        base(id)
    {
    }

    /// <summary>
    /// Create a new instance
    /// </summary>
    public ModbusIntegerConstantFieldbusRegister()
    {
    }

    /// <summary>
    /// Validate node
    /// </summary>
    protected override void ValidateNode(ValidationResultCollection results)
    {
        // Base checks run first so their results come before the constant check in the collection.
        base.ValidateNode(results);

        // A register without a constant cannot be activated, so null is reported at
        // ActivationError level with the given message key.
        this.ValidateProperty(fr => Constant, ValidationResultLevel.ActivationError, "#1147768040#", new NotNullValidator<IDmsIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>(), results);
    }

    #region ICloneAble Members
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is ModbusIntegerConstantFieldbusRegister source)
        {
            // Uses the clone manager's copy of the source constant; assigning through the property
            // applies the limit rule against this register's state after base.CopyFrom.
            Constant = cloneManager.GetClone(source.Constant);
        }
    }
    #endregion ICloneAble Members

    #region IConfigurationNode implementation

    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // Only reacts when the removed node is this register's constant; other removals leave the
        // register untouched.
        if (Constant != null && Equals(objToRemove, Constant))
        {
            Constant = null;
            // Records this register as changed so the caller can process it; the engineering
            // limits are not reset.
            modifiedObjects.Add(this);
        }
    }
    #endregion
}
