/*
 * Profibus float register whose value is a configured float constant rather than a live signal.
 * Assigning a constant also adjusts the rectifier, unit and engineering range so they match that
 * constant. The Unit and Rectifier getters hide stored values that no longer fit the current
 * constant. Reference removal, cloning and validation all go through the Constant property, so its
 * setter side effects apply in each case.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ProfibusFloatConstantFieldbusRegister : 
        ProfibusFloatFieldbusRegister, 
        IDmsFloatConstantFieldbusRegister
    {
        #region Fields

        /// <summary>
        /// Persists only the constant reference; unit, rectifier and range are handled by the
        /// parent definition or derived from the constant.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusFloatConstantFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusFloatConstantFieldbusRegister>(
            "ProfibusFloatConstantFieldbusRegister",
            new IPropertyDefinition<ProfibusFloatConstantFieldbusRegister>[]
            {
                new ObjectDefinition<ProfibusFloatConstantFieldbusRegister, DmsXmsiFloatConstant>(
                    "Constant",
                    fieldbusRegister => fieldbusRegister.Constant,
                    (fieldbusRegister, constant) => fieldbusRegister.Constant = constant,
                    false
                    ),
            },
            id => new ProfibusFloatConstantFieldbusRegister( id),
            ProfibusFloatFieldbusRegister.PersistanceDefinition
            );
        #endregion

        #region Properties

        /// <summary>
        /// Stored unit, returned by Unit only while it belongs to the constant's physical quantity
        /// group.
        /// </summary>
        private Unit _unit;

        /// <summary>
        /// Stored rectifier, returned by Rectifier only while it is compatible with the constant's
        /// preferred rectifier.
        /// </summary>
        private Rectifier _rectifier;

        private DmsXmsiFloatConstant _constant;

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public DmsXmsiFloatConstant Constant 
        {
            get { return _constant; }
            set
            { 
                if (value != null)
                {
                    // The constant's preferred rectifier replaces the stored one when none is set
                    // or the stored one does not list it as compatible.
                    if (_rectifier == null || !_rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier))
                    {
                        Rectifier = value.PreferredRectifier;
                    }
                    // The constant's own value unit is taken when no unit is set or the stored
                    // unit is not among the constant's physical quantity units.
                    if (_unit == null || !value.PhysicalQuantity.Units.Contains(_unit))
                    {
                        _unit = value.Value.Unit;
                    }
                    // The engineering range is reset on the first assignment when no maximum
                    // exists yet, or when one constant replaces a different one. Reassigning the
                    // same constant keeps a user-set range.
                    if ((_constant == null && !MaxEngValue.HasValue) || (value != _constant && _constant != null))
                    {
                        // The range spans from zero to the constant: 12.5 gives 0 to 12.5 and -4
                        // gives -4 to 0. A zero constant gets -1 to 1 so the range is not empty.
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
                // Assigning null skips every adjustment above, so unit, rectifier and range keep
                // their previous values.
                _constant = value;
            } 
        }

        public override object ConfigurationItem
        {
            get
            {
                return Constant;
            }
        }

        public override Unit Unit
        {
            get
            {
                // Without a constant, or with a unit from another units group, no unit is reported
                // even if one is stored.
                if (Constant != null)
                {
                    var physicalQuantity = Constant.PhysicalQuantity;
                    if (physicalQuantity != null && _unit != null && _unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
                    {
                        return _unit;
                    }
                }
                return null;
            }
            set
            {
                // Stored unchecked; the getter decides whether it is exposed.
                _unit = value;
            }
        }

        public override Unit DefaultUnit
        {
            get;
        }

        public override Rectifier Rectifier
        {
            get
            {
                // Returns null when there is no constant or preferred rectifier, or when the
                // stored rectifier is not in the preferred one's compatible list. Any exception
                // during the check also yields null.
                try
                {
                    if (Constant == null || Constant.PreferredRectifier == null || !Constant.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier))
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }

                return _rectifier;
            }
            set
            {
                _rectifier = value;
            }
        }

        public override DmsModule ReferencedModule
        {
            // Null when no constant is set.
            get { return _constant?.Module; }
        }
        #endregion

        #region Constructors

        public ProfibusFloatConstantFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfibusFloatConstantFieldbusRegister()
            : base()
        {
        }
        #endregion

        #region Methods

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Only the exact constant object clears the reference. The setter then leaves unit,
            // rectifier and range unchanged.
            if (Constant != null && object.Equals(objToRemove, Constant))
            {
                Constant = null;
                modifiedObjects.Add(this);
            }
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as ProfibusFloatConstantFieldbusRegister;
            if (source != null)
            {
                // Runs after the inherited copy. Because the assignment goes through the Constant
                // setter, the rectifier, unit and engineering range may be adjusted to fit the
                // cloned constant.
                Constant = cloneManager.GetClone(source.Constant);
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // A missing constant is an activation error regardless of IsActive.
            this.ValidateProperty(fr => Constant, ValidationResultLevel.ActivationError, "Error.ConstantMissing",
                new NotNullValidator<IDmsFloatConstantFieldbusRegister, DmsXmsiFloatConstant>(),
                results);
        }

        #endregion
    }
}
