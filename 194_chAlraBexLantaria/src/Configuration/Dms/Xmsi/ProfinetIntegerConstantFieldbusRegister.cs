/*
 * Profinet integer register whose value comes from a referenced integer constant. Assigning a
 * constant derives a default engineering range from the constant's value. The constant is reported
 * as the configuration item, and its module as the referenced module. CopyFrom and the persistence
 * definition both go through the Constant setter, so cloning and loading follow the same range
 * rule, and ValidateNode flags a register left without a constant.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ProfinetIntegerConstantFieldbusRegister : ProfinetIntegerFieldbusRegister, IDmsIntegerConstantFieldbusRegister
    {
        #region fields
        /// <summary>
        /// Backing field for Constant; null until a constant is assigned, and again after
        /// RemoveReference clears it.
        /// </summary>
        private DmsXmsiIntegerConstant _constant;
        #endregion

        #region properties
        /// <summary>
        /// Persists only the constant and chains to ProfinetIntegerFieldbusRegister's definition
        /// for everything else; the factory lambda passes its argument to the constructor to create
        /// new instances.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfinetIntegerConstantFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ProfinetIntegerConstantFieldbusRegister>(
                "Dms.Xmsi.Fieldbus.Profinet.ProfinetIntegerConstantFieldbusRegister",
                new IPropertyDefinition<ProfinetIntegerConstantFieldbusRegister>[]
                {
                    new ObjectDefinition<ProfinetIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>("Constant",
                                                 fieldbusRegister => fieldbusRegister.Constant,
                                                 (fieldbusRegister, constant) => fieldbusRegister.Constant = constant,
                                                 false),
                },
                fieldbusRegister => new ProfinetIntegerConstantFieldbusRegister(fieldbusRegister),
                ProfinetIntegerFieldbusRegister.PersistanceDefinition);


        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public DmsXmsiIntegerConstant Constant
        {
            get { return _constant; }
            set
            {
                if (value != null)
                {
                    // A range is derived only for a first constant on a register without
                    // MaxEngValue, or when an existing constant is replaced by a different one.
                    // Reassigning the same constant keeps the current range, as does a first
                    // constant when a maximum is already set.
                    if ((_constant == null && MaxEngValue == null) ||
                        (value != _constant && _constant != null))
                    {
                        // The range spans from zero to the constant's value: 250 gives 0..250, -40
                        // gives -40..0, and 0 gives -1..1 so the range is never empty.
                        if (value.Value > 0)
                        {
                            MaxEngValue = value.Value;
                            MinEngValue = 0;
                        }
                        else if (value.Value < 0)
                        {
                            MinEngValue = value.Value;
                            MaxEngValue = 0;
                        }
                        else
                        {
                            MinEngValue = -1;
                            MaxEngValue = 1;
                        }
                    }
                }
                // Stored in every case, including null, which leaves the engineering range
                // untouched.
                _constant = value;
            }
        }

        public override object ConfigurationItem
        {
            get { return Constant; }
        }

        public override DmsModule ReferencedModule
        {
            get
            {
                // Without a constant there is no module to report.
                if (_constant == null)
                {
                    return null;
                }

                return _constant.Module;
            }
        }
        #endregion

        #region constructors
        public ProfinetIntegerConstantFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfinetIntegerConstantFieldbusRegister()
        {
        }
        #endregion

        #region methods
        public override void RemoveReference(ConfigurationNode objToRemove, System.Collections.Generic.List<ConfigurationNode> modifiedObjects)
        {
            // Clearing goes through the setter, which keeps the range as it is. The register is
            // added to modifiedObjects so the caller sees the change, and ValidateNode then
            // reports the missing constant.
            if ((Constant != null) && object.Equals(objToRemove, Constant))
            {
                Constant = null;
                modifiedObjects.Add(this);
            }
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as ProfinetIntegerConstantFieldbusRegister;

            if (source != null)
            {
                // The constant is obtained through the clone manager rather than taken from the
                // source directly. If this node has no constant yet, the setter derives a range
                // only when MaxEngValue is still null after the base copy.
                Constant = cloneManager.GetClone(source.Constant);
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Reports an ActivationError when Constant is null.
            this.ValidateProperty<IDmsIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>(fr => Constant,
                ValidationResultLevel.ActivationError, "No constant defined",
                new NotNullValidator<IDmsIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>(), results);
        }
        #endregion
    }
}
