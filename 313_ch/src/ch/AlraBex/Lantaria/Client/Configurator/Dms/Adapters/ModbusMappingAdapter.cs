/*
 * Common Modbus base for the float and integer value adapters. It extends FieldbusMappingAdapter
 * and satisfies IModbusMappingAdapter by exposing the raw Configuration object and its Modbus
 * memory space. Its constructors pass the server, and optionally an existing register, to the
 * base.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ModbusMappingAdapter : FieldbusMappingAdapter, IModbusMappingAdapter
    {
        #region IModbusMappingAdapter Members

        /// <summary>
        /// This hands callers the same object that the subclasses cast to their register types.
        /// </summary>
        public object ConfigurationObject
        {
            get { return Configuration; }
        }

        #region MemorySpace

        public override ModbusMemorySpace MemorySpace
        {
            get
            {
                // A direct cast throws InvalidCastException if Configuration is not a
                // ModbusFieldbusRegister, unlike the subclasses' as casts, which yield null.
                return ((ModbusFieldbusRegister)Configuration).MemorySpace;
            }
            set
            {
                ((ModbusFieldbusRegister)Configuration).MemorySpace = value;
            }
        }

        #endregion

        #endregion

        protected ModbusMappingAdapter(IModbusServerAdapter server)
            : base(server)
        {
        }

        protected ModbusMappingAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
            : base(server, register)
        {
        }
    }
}
