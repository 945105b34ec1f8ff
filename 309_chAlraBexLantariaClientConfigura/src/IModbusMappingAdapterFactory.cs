/*
 * Declares a factory that tells whether it can handle a mappable item or a Modbus fieldbus
 * register, and builds a Modbus mapping adapter for a given server from either one.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IModbusMappingAdapterFactory
    {
        bool CanUse(ICommunicationInterfaceMappableItem item);

        bool CanUse(ModbusFieldbusRegister register);

        IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item);

        IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register);
    }
}
