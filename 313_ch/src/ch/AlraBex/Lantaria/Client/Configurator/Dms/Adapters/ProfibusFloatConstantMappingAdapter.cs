/*
 * Adapts a DMS float constant to a Profibus fieldbus register. The register kept in the base
 * Configuration holds the constant, and setting CommunicationInterfaceMappableItem is the only
 * shown way to change it. Built from an item, the adapter creates an empty register first and then
 * fills it through that setter. Built from a register, it wraps a new item around the register's
 * constant. The factory overrides CanUse so that only items whose constant really is a float
 * constant are accepted.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters {
    using global::System;
    using global::System.Collections.Generic;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using Core = ch.AlraBex.Lantaria.Client.Configurator;
    using CommonConfiguration = ch.AlraBex.Lantaria.Common.Configuration;
    using DmsConfiguration = ch.AlraBex.Lantaria.Configuration.Dms;
    using Xmsi = ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

    /// <summary>
    /// Profibus Fieldbusregisteradapter for Float Constants mapping
    /// </summary>
    public sealed class ProfibusFloatConstantMappingAdapter : ProfibusFloatValueMappingAdapter {
        /// <summary>
        /// Null when Configuration holds a different register type, because of the as cast.
        /// </summary>
        private Xmsi.ProfibusFloatConstantFieldbusRegister Register => this.Configuration as Xmsi.ProfibusFloatConstantFieldbusRegister;
        public Xmsi.DmsXmsiFloatConstant Constant => this.Register.Constant;

        public override string ConfigurationNodeName {
            get {
                string returnValue = string.Empty;
                // Without a constant the node name stays empty.
                if (Constant != null) {
                    // Only nodes of the measurement-block type pass this filter.
                    Func<CommonConfiguration.IConfigurationNode, bool> func = delegate (CommonConfiguration.IConfigurationNode node) {
                        return (node.Type.Equals(DmsConfiguration.DmsConfigurationNodeTypeProvider.DmsMeasurementBlock));
                    };
                    // The path is built from the constant itself in the hardware view, and unlike
                    // the entity adapter, no separate name is appended.
                    returnValue = this.Constant.GetStringHierarchy(this.View, @"\", true, false, false, func, false, out IEnumerable<CommonConfiguration.IConfigurationNode> orderedNodes, null, CommonConfiguration.ConfigurationView.Hardware);
                }

                return returnValue;
            }
        }

        public override Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem {
            get => base.CommunicationInterfaceMappableItem;
            set {
                // Stores the item in the base, then writes its constant into the register. A
                // constant that is not a DmsXmsiFloatConstant becomes null through the as cast.
                if (value is DmsXmsiFloatConstantCommunicationInterfaceMappableItem item) {
                    base.CommunicationInterfaceMappableItem = value;
                    this.Register.Constant = item.XmsiConstant as Xmsi.DmsXmsiFloatConstant;
                }
                else {
                    // Any other item type, including null, throws before anything is changed.
                    throw new ArgumentException("Item passed must be a DmsXmsiFloatConstant");
                }
            }
        }

        /// <summary>
        /// The constant's own preferred rectifier, or null while no constant is set.
        /// </summary>
        public override Rectifier PreferredRectifier => this.Constant?.PreferredRectifier;

        public override string RectifierName {
            get {
                // When the chosen rectifier equals the constant's preferred one, its name gets the
                // default tag, for example "R1 [" followed by the default text and "]". Any other
                // rectifier shows its plain name.
                if (this.Rectifier != null && this.Constant != null) {
                    if (this.Rectifier == this.Constant.PreferredRectifier) {
                        return this.Constant.PreferredRectifier.Name + @" [" + Properties.Resources.DefaultString + @"]";
                    }
                    return this.Rectifier.Name;
                }
                // Shown when either the rectifier or the constant is missing.
                return Properties.Resources.NotApplicable;
            }
        }

        /// <summary>
        /// Null while no constant is set.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => this.Constant?.PhysicalQuantity;
        #region Constructors
        internal ProfibusFloatConstantMappingAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem mappableItem)
            : base(server) {
            // The register has to exist before the setter below runs, because the setter writes
            // the constant into it.
            this.Configuration = new Xmsi.ProfibusFloatConstantFieldbusRegister();
            // A null item throws ArgumentNullException here instead of reaching the setter's
            // ArgumentException.
            this.CommunicationInterfaceMappableItem = mappableItem ?? throw new ArgumentNullException(nameof(mappableItem));
        }

        internal ProfibusFloatConstantMappingAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Xmsi.ProfibusFloatConstantFieldbusRegister register)
            : base(server, register) {

            //From Register to CommunicationInterfaceMappableItem
            this.CommunicationInterfaceMappableItem = new DmsXmsiFloatConstantCommunicationInterfaceMappableItem(register.Constant);
        }
        #endregion
    }

    public class ProfibusFloatConstantMappingAdapterFactory : ProfibusMappingAdapterFactory<DmsXmsiConstantCommunicationInterfaceMappableItem, Xmsi.ProfibusFloatConstantFieldbusRegister> {
        /// <summary>
        /// Accepts the general constant item type only when its XmsiConstant is a float constant.
        /// The setter then requires the float-specific item type.
        /// </summary>
        public override bool CanUse(Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem item) {
            return item is DmsXmsiConstantCommunicationInterfaceMappableItem xmsiItem && xmsiItem.XmsiConstant is Xmsi.DmsXmsiFloatConstant;
        }
        public override Core.CommunicationInterfaceBase.IProfibusMappingAdapter CreateAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Core.CommunicationInterfaceBase.ICommunicationInterfaceMappableItem item) {
            // The item is passed on uncast, and the constructor's setter performs its own type
            // check.
            if (this.CanUse(item))
                return new ProfibusFloatConstantMappingAdapter(server, item);
            throw new NotSupportedException();
        }

        public override Core.CommunicationInterfaceBase.IProfibusMappingAdapter CreateAdapter(Core.CommunicationInterfaceBase.IProfibusSlotAdapter server, Xmsi.ProfibusFieldbusRegister register) {
            // The as cast runs only after CanUse has accepted the register.
            if (this.CanUse(register))
                return new ProfibusFloatConstantMappingAdapter(server, register as Xmsi.ProfibusFloatConstantFieldbusRegister);
            throw new NotSupportedException();
        }
    }
}
