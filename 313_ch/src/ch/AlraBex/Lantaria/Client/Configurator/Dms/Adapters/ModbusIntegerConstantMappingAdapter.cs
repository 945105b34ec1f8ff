/*
 * Maps an integer constant from the DMS configuration onto a Modbus register, and provides the
 * matching factory. The adapter keeps its constant on a ModbusIntegerConstantFieldbusRegister held
 * as Configuration. Unlike the float variant, the unit, rectifier and physical quantity are fixed:
 * the unit is the reference unit of one string-table-named quantity, there is no rectifier, and
 * the setters reject changes.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ModbusIntegerConstantMappingAdapter : ModbusIntegerValueMappingAdapter
    {
        #region Variables

        #endregion

        #region Properties

        /// <summary>
        /// A Configuration of another register type makes this null, and Constant then throws a
        /// NullReferenceException.
        /// </summary>
        private ModbusIntegerConstantFieldbusRegister Register => Configuration as ModbusIntegerConstantFieldbusRegister;

        public DmsXmsiIntegerConstant Constant => Register.Constant;

        public override string ConfigurationNodeName
        {
            get
            {
                string value = string.Empty;

                if (Constant != null)
                {
                    // Same hierarchy lookup as for float constants, limited to the Hardware view,
                    // with a predicate matching DmsMeasurementBlock nodes. It uses a different
                    // string-table separator entry.
                    value = Constant.GetStringHierarchy(View, StringTable.Get(103004), true, false, false, (node) => { return node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock); }, false, out _, null, new[] { ConfigurationView.Hardware });
                }

                return value;
            }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get => base.CommunicationInterfaceMappableItem;
            set
            {
                // A constant-item holding a non-integer constant passes this check, and the `as`
                // cast below then leaves Register.Constant null.
                if (!(value is DmsXmsiConstantCommunicationInterfaceMappableItem))
                {
                    throw new ArgumentException(StringTable.Get(105985));
                }

                base.CommunicationInterfaceMappableItem = value;
                Register.Constant = (value as DmsXmsiConstantCommunicationInterfaceMappableItem).XmsiConstant as DmsXmsiIntegerConstant;
            }
        }

        public override Unit Unit
        {
            get
            {
                // The unit comes from the fixed PhysicalQuantity below. If that lookup finds
                // nothing, this getter throws a NullReferenceException.
                return PhysicalQuantity.ReferenceUnit;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Rectifier Rectifier
        {
            get
            {
                return null;
            }
            set
            {
                // Integer constants have no rectifier, so any attempt to set one is refused rather
                // than ignored.
                throw new NotSupportedException();
            }
        }

        public override string RectifierName => Configurator.Dms.Properties.Resources.NotApplicable;

        /// <summary>
        /// The first quantity whose SystemName equals the string-table entry is returned, or null
        /// if none matches. The search runs on every read.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => global::ch.AlraBex.Lantaria.PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault((x) => x.SystemName == StringTable.Get(106136));

        #endregion

        #region Constructors

        internal ModbusIntegerConstantMappingAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem mappableItem) : base(server)
        {
            if (mappableItem == null)
            {
                throw new ArgumentNullException(StringTable.Get(106167));
            }

            // Configuration is assigned before the mappable item because that property's setter
            // writes into Register.
            Configuration = new ModbusIntegerConstantFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem;
        }

        internal ModbusIntegerConstantMappingAdapter(IModbusServerAdapter server, ModbusIntegerConstantFieldbusRegister register) : base(server, register)
        {
            CommunicationInterfaceMappableItem = new DmsXmsiIntegerConstantCommunicationInterfaceMappableItem(register.Constant);
        }

        #endregion

        #region Methods
        #endregion
    }

    public class ModbusIntegerConstantMappingAdapterFactory : ModbusMappingAdapterFactory<DmsXmsiConstantCommunicationInterfaceMappableItem, ModbusIntegerConstantFieldbusRegister>
    {
        public override bool CanUse(ICommunicationInterfaceMappableItem item)
        {
            // Both conditions must hold: the item is a constant-item, and its constant is a
            // DmsXmsiIntegerConstant.
            return item is DmsXmsiConstantCommunicationInterfaceMappableItem mappableItem && mappableItem.XmsiConstant is DmsXmsiIntegerConstant;
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ModbusIntegerConstantMappingAdapter(server, item);
            }

            throw new NotSupportedException();
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // The type has already been confirmed by CanUse, so the cast result is non-null.
                return new ModbusIntegerConstantMappingAdapter(server, register as ModbusIntegerConstantFieldbusRegister);
            }

            throw new NotSupportedException();
        }
    }
}
