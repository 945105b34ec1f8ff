/*
 * Maps a float constant from the DMS configuration onto a Modbus register, and provides the
 * factory that creates such adapters. The adapter's Configuration is a
 * ModbusFloatConstantFieldbusRegister, and the constant is stored on that register. Name,
 * rectifier and physical quantity are all read from the constant. The factory's CanUse check has
 * to pass before either CreateAdapter overload returns an adapter.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ModbusFloatConstantMappingAdapter : ModbusFloatValueMappingAdapter
    {
        #region Variables

        #endregion

        #region Properties

        /// <summary>
        /// If Configuration holds any other register type, the `as` cast yields null and every
        /// member that reads Constant throws a NullReferenceException.
        /// </summary>
        private ModbusFloatConstantFieldbusRegister Register => Configuration as ModbusFloatConstantFieldbusRegister;

        public DmsXmsiFloatConstant Constant => Register.Constant;

        public override string ConfigurationNodeName
        {
            get
            {
                string value = string.Empty;

                if (Constant != null)
                {
                    // The call produces the constant's hierarchy text in the Hardware view, using
                    // a predicate that matches nodes of type DmsMeasurementBlock. If no constant
                    // is assigned, the name stays empty.
                    value = Constant.GetStringHierarchy(View, StringTable.Get(102971), true, false, false, (node) => { return node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock); }, false, out _, null, new[] { ConfigurationView.Hardware });
                }

                return value;
            }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get => base.CommunicationInterfaceMappableItem;
            set
            {
                // Only the item's type is checked here. A constant-item wrapping a non-float
                // constant passes, and the `as` below then stores null on the register.
                if (!(value is DmsXmsiConstantCommunicationInterfaceMappableItem))
                {
                    throw new ArgumentException(StringTable.Get(102962));
                }

                base.CommunicationInterfaceMappableItem = value;
                Register.Constant = (value as DmsXmsiConstantCommunicationInterfaceMappableItem).XmsiConstant as DmsXmsiFloatConstant;
            }
        }

        public override Rectifier PreferredRectifier => Constant?.PreferredRectifier;

        /// <summary>
        /// If the active rectifier is the constant's preferred one, the text is its name with a
        /// default marker wrapped in two string-table fragments. Any other rectifier gives just its
        /// own name. If either the rectifier or the constant is missing, the text is NotApplicable.
        /// </summary>
        public override string RectifierName => Rectifier != null && Constant != null ? (Rectifier == Constant.PreferredRectifier ? Constant.PreferredRectifier.Name + StringTable.Get(103018) + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + StringTable.Get(103021) : Rectifier.Name) : global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

        public override PhysicalQuantity PhysicalQuantity => Constant?.PhysicalQuantity;

        #endregion

        #region Constructors

        internal ModbusFloatConstantMappingAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem mappableItem) : base(server)
        {
            if (mappableItem == null)
            {
                throw new ArgumentNullException(StringTable.Get(103023));
            }

            // The register must exist before the property assignment below, because that setter
            // writes the constant into Register.
            Configuration = new ModbusFloatConstantFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem;
        }

        internal ModbusFloatConstantMappingAdapter(IModbusServerAdapter server, ModbusFloatConstantFieldbusRegister register) : base(server, register)
        {
            // The register's existing constant is wrapped in a mappable item, so item and register
            // refer to the same constant from the start.
            CommunicationInterfaceMappableItem = new DmsXmsiFloatConstantCommunicationInterfaceMappableItem(register.Constant);
        }

        #endregion

        #region Methods
        #endregion
    }

    public class ModbusFloatConstantMappingAdapterFactory : ModbusMappingAdapterFactory<DmsXmsiConstantCommunicationInterfaceMappableItem, ModbusFloatConstantFieldbusRegister>
    {
        public override bool CanUse(ICommunicationInterfaceMappableItem item)
        {
            // This check narrows the base type test so that only items whose constant is a
            // DmsXmsiFloatConstant are accepted.
            return item is DmsXmsiConstantCommunicationInterfaceMappableItem && (item as DmsXmsiConstantCommunicationInterfaceMappableItem).XmsiConstant is DmsXmsiFloatConstant;
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ModbusFloatConstantMappingAdapter(server, item);
            }

            throw new NotSupportedException();
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // CanUse has already checked the register type, so the cast is non-null.
                return new ModbusFloatConstantMappingAdapter(server, register as ModbusFloatConstantFieldbusRegister);
            }

            throw new NotSupportedException();
        }
    }
}
