/*
 * Represents a Profibus integer register whose value comes from a DmsXmsiIntegerConstant.
 * Persistence adds the Constant reference to the base integer register's definition and supplies a
 * factory that builds instances through the Guid constructor. Assigning a new constant derives an
 * engineering range from its sign. The rest of the class exposes the constant as the configuration
 * item and its module as the referenced module, clears the constant when that object is removed,
 * maps it through the clone manager on copy, and reports an activation error while it is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ProfibusIntegerConstantFieldbusRegister 
                            : ProfibusIntegerFieldbusRegister
                            , IDmsIntegerConstantFieldbusRegister
    {
        #region public static readonly PersistedElementDefinition<ProfibusIntegerConstantFieldbusRegister> PersistanceDefinition
        public static readonly PersistedElementDefinition<ProfibusIntegerConstantFieldbusRegister>
            PersistanceDefinition = new PersistedElementDefinition<ProfibusIntegerConstantFieldbusRegister>(
                        "ProfibusIntegerConstantFieldbusRegister",
                        new IPropertyDefinition<ProfibusIntegerConstantFieldbusRegister>[]{
                                new ObjectDefinition<ProfibusIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>("Constant", 
                                                                                                                      delegate(ProfibusIntegerConstantFieldbusRegister fieldbusRegister)
                                                                                                                      {
                                                                                                                          return fieldbusRegister.Constant;
                                                                                                                      },
                                                                                                                      delegate(ProfibusIntegerConstantFieldbusRegister fieldbusRegister, DmsXmsiIntegerConstant constant)
                                                                                                                      {
                                                                                                                        fieldbusRegister.Constant = constant;
                                                                                                                      },
                                                                                                                       false)
                            },
                            delegate(Guid id)
                            {        
                                // Factory used by persistence; it calls the Guid constructor,
                                // which passes the id on to the base.
                                return new ProfibusIntegerConstantFieldbusRegister(id);
                            },
                            ProfibusIntegerFieldbusRegister.PersistanceDefinition);
        #endregion

        #region ProfibusIntegerConstantFieldbusRegister(Guid id)
        public ProfibusIntegerConstantFieldbusRegister(Guid id)
            : base(id)
        { }
        #endregion

        #region ProfibusIntegerConstantFieldbusRegister()
        public ProfibusIntegerConstantFieldbusRegister()
        { }
        #endregion

        #region ElementDefinition
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return ProfibusIntegerConstantFieldbusRegister.PersistanceDefinition;            
            }
        }
        #endregion

        #region IDmsIntegerConstantFieldbusRegister methods

        #region Constant
        private DmsXmsiIntegerConstant _constant;
        public DmsXmsiIntegerConstant Constant
        {
            get
            {
                return _constant;
            }
            set
            {
                if(value != null)
                {
                    // The range is derived only for a non-null constant, and only when this is the
                    // first constant while MaxEngValue is still unset or when it replaces a
                    // different constant. Reassigning the same constant, or setting the first one
                    // while MaxEngValue already has a value, keeps the existing bounds.
                    if ((_constant == null && MaxEngValue == null) || ((value != _constant) && (_constant != null)))
                    {
                        // The range always spans 0 and the constant: 250 gives 0 to 250, -40 gives
                        // -40 to 0, and 0 gives -1 to 1, so the width is never zero.
                        if(value.Value > 0)
                        {
                            MaxEngValue = value.Value;
                            MinEngValue = 0;
                        }else if(value.Value < 0)
                        {
                            MinEngValue = value.Value;
                            MaxEngValue = 0;
                        }
                        else
                        {
                            MinEngValue = -1.0f;
                            MaxEngValue = 1.0f;
                        }
                    }
                }
                // Stored in every case, null included; clearing the constant leaves the
                // engineering range as it was.
                _constant = value;
            }
        }
        #endregion

        #endregion

        #region protected methods

        #region RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        /// <summary>
        /// Removes all references on the object <see cref="objToRemove"/>.
        /// </summary>
        /// <param name="objToRemove">The object which must be removed from all its containers</param>
        /// <param name="modifiedObjects">The list of modified objects. This list is extended by the method.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Handles only the Constant reference. Clearing goes through the setter, and each
            // matching call adds this register to modifiedObjects once.
            if ((this.Constant != null) && object.Equals(objToRemove, this.Constant))
            {
                this.Constant = null;
                modifiedObjects.Add(this);
            }
        }
        #endregion RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)

        #region ConfigurationItem
        /// <summary>
        /// Null until a constant is assigned.
        /// </summary>
        public override object ConfigurationItem
        {
            get
            {
                return this.Constant;
            }
        }
        #endregion ConfigurationItem

        #region ReferencedModule
        public override DmsModule ReferencedModule
        {
            get
            {
                // Null when no constant is set; otherwise whatever module the constant reports.
                if (this._constant != null)
                {
                    return this._constant.Module;
                }

                return null;
            }
        }
        #endregion

        #region CopyFrom
        /// <summary>
        /// Base state is copied first. The constant is mapped through cloneManager.GetClone rather
        /// than shared, and the assignment runs the Constant setter. When this register has no
        /// constant yet and MaxEngValue is still null after the base copy, a range is derived from
        /// the cloned constant; when it replaces a different constant, the range is derived again.
        /// </summary>
        protected override void CopyFrom(Common.Configuration.ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            ProfibusIntegerConstantFieldbusRegister dmsIntegerConstantFieldBusRegister = sourceNode as ProfibusIntegerConstantFieldbusRegister;
            
            if (dmsIntegerConstantFieldBusRegister != null)
            {
                this.Constant = cloneManager.GetClone<DmsXmsiIntegerConstant>(dmsIntegerConstantFieldBusRegister.Constant);
            }
        }
        #endregion CopyFrom

        #region ValidateNode
        /// <summary>
        /// Besides the base checks, flags a missing Constant as an ActivationError; the constant
        /// also supplies ReferencedModule, which the message refers to.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            this.ValidateProperty<IDmsIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>(
                    (IDmsIntegerConstantFieldbusRegister fr) => this.Constant,
                    ValidationResultLevel.ActivationError, "A module must be selected",
                    new ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.NotNullValidator<IDmsIntegerConstantFieldbusRegister, DmsXmsiIntegerConstant>(),
                    results);
        }
        #endregion
        #endregion
    }
}
