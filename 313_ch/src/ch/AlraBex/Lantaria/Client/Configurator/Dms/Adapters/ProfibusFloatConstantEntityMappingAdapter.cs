/*
 * Adapts a DMS physical-value constant entity to a Profibus fieldbus register. The register kept
 * in the base Configuration is the only store for the entity. ConstantEntity reads the entity from
 * it, and setting CommunicationInterfaceMappableItem writes the item's entity back into it. Built
 * from an item, the adapter first creates an empty register and then fills it through that setter.
 * Built from a register, it wraps a new item around the register's entity. The node name and
 * rectifier name are derived from the entity for display.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters {
    using global::System;
    using global::System.Collections.Generic;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using Core = ch.AlraBex.Lantaria.Client.Configurator;
    using Configuration = ch.AlraBex.Lantaria.Configuration;
    using CommonConfiguration = ch.AlraBex.Lantaria.Common.Configuration;
    using DmsConfiguration = ch.AlraBex.Lantaria.Configuration.Dms;
    using Xmsi = ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

    /// <summary>
    /// Profibus Fieldbusregisteradapter for Constant Entities mapping
    /// </summary>
    public sealed class ProfibusFloatConstantEntityMappingAdapter : ProfibusFloatValueMappingAdapter {
        /// <summary>
        /// Null when Configuration holds a different register type, because of the as cast.
        /// </summary>
        private Xmsi.ProfibusPhysicalValueConstantEntityFieldbusRegister Register => this.Configuration as Xmsi.ProfibusPhysicalValueConstantEntityFieldbusRegister;
        public Configuration.Dms.IDmsConstantEntity ConstantEntity => this.Register.ConstantEntity;

        public override string ConfigurationNodeName {
            get {
                string returnValue = string.Empty;

                // Without an entity the node name stays empty.
                if (this.ConstantEntity != null) {
                    // Only nodes of the measurement-block type pass this filter.
                    Func<CommonConfiguration.IConfigurationNode, bool> func = delegate (CommonConfiguration.IConfigurationNode node) {
                        return (node.Type.Equals(DmsConfiguration.DmsConfigurationNodeTypeProvider.DmsMeasurementBlock));
                    };
                    // Builds the provider's backslash-separated path in the hardware view and
                    // appends the entity name. For example, a provider path A\B and an entity
                    // named C give A\B\C.
                    returnValue = this.ConstantEntity.Provider.GetStringHierarchy(this.View, @"\", true, false, false, func, false, out IEnumerable<CommonConfiguration.IConfigurationNode> orderedNodes, null, CommonConfiguration.ConfigurationView.Hardware)
                        + @"\" + this.ConstantEntity.Name;
                }

                return returnValue;
            }
        }

        public override Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem {
            get => base.CommunicationInterfaceMappableItem;
            set {
                // Only this item type is accepted. The base item is stored first, then the entity
                // is written into the register. If the entity is not a
                // DmsPhysicalValueConstantEntity, the as cast writes null.
                if (value is DmsXmsiConstantEntityCommunicationInterfaceMappableItem item) {
                    base.CommunicationInterfaceMappableItem = value;
                    this.Register.ConstantEntity = item.Entity as Configuration.Dms.DmsPhysicalValueConstantEntity;
                }
                else {
                    // Any other item type, including null, throws before anything is changed.
                    throw new ArgumentException("Item passed must be a DmsPhysicalValueConstantEntity.");
                }
            }
        }

        /// <summary>
        /// The entity's own rectifier is the preferred one; with no entity there is none.
        /// </summary>
        public override Rectifier PreferredRectifier => this.ConstantEntity?.Rectifier;

        public override string RectifierName {
            get {
                // Rectifier comes from the base. When it equals the entity's rectifier, its name
                // is tagged with the default text: for a rectifier named R1, the result is "R1 ["
                // followed by the default text and "]".
                if (this.Rectifier != null && this.ConstantEntity != null) {
                    if (this.Rectifier == this.ConstantEntity.Rectifier) {
                        return this.ConstantEntity.Rectifier.Name + @" [" + Properties.Resources.DefaultString + @"]";
                    }
                    return this.Rectifier.Name;
                }
                // Shown when either the rectifier or the entity is missing.
                return Properties.Resources.NotApplicable;
            }
        }

        /// <summary>
        /// Null while no entity is set.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => this.ConstantEntity?.PhysicalQuantity;
        #region Constructors
        internal ProfibusFloatConstantEntityMappingAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem mappableItem)
            : base(server) {
            // The register has to exist before the setter below runs, because the setter writes
            // the entity into it.
            this.Configuration = new Xmsi.ProfibusPhysicalValueConstantEntityFieldbusRegister();
            // A null item throws ArgumentNullException here instead of reaching the setter's
            // ArgumentException.
            this.CommunicationInterfaceMappableItem = mappableItem ?? throw new ArgumentNullException(nameof(mappableItem));
        }

        internal ProfibusFloatConstantEntityMappingAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Xmsi.ProfibusPhysicalValueConstantEntityFieldbusRegister register)
            : base(server, register) {

            //From Register to CommunicationInterfaceMappableItem
            this.CommunicationInterfaceMappableItem = new DmsXmsiConstantEntityCommunicationInterfaceMappableItem(register.ConstantEntity);
        }
        #endregion
    }

    /// <summary>
    /// The generic arguments pair the constant-entity item type with the physical-value constant
    /// register.
    /// </summary>
    public class ProfibusFloatConstantEntityMappingAdapterFactory : ProfibusMappingAdapterFactory<DmsXmsiConstantEntityCommunicationInterfaceMappableItem, Xmsi.ProfibusPhysicalValueConstantEntityFieldbusRegister> {
        public override Core.CommunicationInterfaceBase.IProfibusMappingAdapter CreateAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem item) {
            if (this.CanUse(item))
                return new ProfibusFloatConstantEntityMappingAdapter(server, item);
            throw new NotSupportedException();
        }

        public override Core.CommunicationInterfaceBase.IProfibusMappingAdapter CreateAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Xmsi.ProfibusFieldbusRegister register) {
            if (this.CanUse(register))
                return new ProfibusFloatConstantEntityMappingAdapter(server, register as Xmsi.ProfibusPhysicalValueConstantEntityFieldbusRegister);
            throw new NotSupportedException();
        }
    }
}
