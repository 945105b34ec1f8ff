/*
 * Maps a physical-value constant entity onto a Modbus float register. Register is a typed view of
 * Configuration. Setting CommunicationInterfaceMappableItem stores the item and also writes its
 * entity into that register, which keeps the two linked. The node name, rectifier and physical
 * quantity are all derived from the register's constant entity.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    using CommunicationInterfaceBase;
    using ch.AlraBex.Lantaria.Common.Configuration;

    public sealed class ModbusFloatConstantEntityMappingAdapter : ModbusFloatValueMappingAdapter
    {
        #region Private properties

        /// <summary>
        /// Null when Configuration is not a physical-value constant register.
        /// </summary>
        private ModbusPhysicalValueConstantEntityFieldbusRegister Register =>
            Configuration as ModbusPhysicalValueConstantEntityFieldbusRegister;

        #endregion

        #region Public properties

        public IDmsConstantEntity ConstantEntity => Register.ConstantEntity;

        public override string ConfigurationNodeName
        {
            get
            {
                var result = "";

                if (ConstantEntity == null)
                {
                    return result;
                }

                // Joins the provider's hardware-view hierarchy with "/" separators, using a
                // predicate that matches measurement-block nodes, then appends "/" and the entity
                // name. For example, a hierarchy string P and entity name N give "P/N".
                result = ConstantEntity.Provider.GetStringHierarchy(View, "/", true, false, false,
                        node => node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock), false,
                        out _, null, new[] { ConfigurationView.Hardware }) + "/" + ConstantEntity.Name;

                return result;
            }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get => base.CommunicationInterfaceMappableItem;
            set
            {
                // The type check runs before the base setter, so an item of the wrong type throws
                // ArgumentException and leaves both the item and the register unchanged.
                if (!(value is DmsXmsiConstantEntityCommunicationInterfaceMappableItem item)) throw new System.ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.WrongTypeAssignedToCommunicationMappableItem);
                base.CommunicationInterfaceMappableItem = value;
                // The register receives null when the item's entity is not a physical-value
                // constant.
                Register.ConstantEntity = item.Entity as DmsPhysicalValueConstantEntity;
            }
        }

        public override Rectifier PreferredRectifier => ConstantEntity?.Rectifier;

        public override string RectifierName
        {
            get
            {
                // A missing rectifier or a missing entity shows the NotApplicable resource text.
                if (Rectifier == null || ConstantEntity == null) return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                // When the chosen rectifier equals the entity's own (compared with ==), its name
                // is followed by the DefaultString resource in parentheses. A rectifier named X
                // gives "X (" + that text + ")".
                if (Rectifier == ConstantEntity.Rectifier) return ConstantEntity.Rectifier.Name + " (" + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + ")";
                return Rectifier.Name;
            }
        }

        public override PhysicalQuantity PhysicalQuantity => ConstantEntity?.PhysicalQuantity;

        #endregion

        #region Constructors

        public ModbusFloatConstantEntityMappingAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem mappableItem)
            : base(server)
        {
            // The register must exist before the item is assigned, because the property setter
            // writes the entity into Register.
            Configuration = new ModbusPhysicalValueConstantEntityFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem;
        }

        public ModbusFloatConstantEntityMappingAdapter(IModbusServerAdapter server, ModbusPhysicalValueConstantEntityFieldbusRegister register) :
            base(server, register)
        {
            // On this loading path the setter writes the register's own entity back into the same
            // register.
            CommunicationInterfaceMappableItem = new DmsXmsiConstantEntityCommunicationInterfaceMappableItem(register.ConstantEntity);
        }

        #endregion
    }
}
