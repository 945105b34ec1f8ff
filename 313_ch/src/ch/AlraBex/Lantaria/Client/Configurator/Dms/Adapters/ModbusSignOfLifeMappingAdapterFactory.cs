/*
 * Creates sign-of-life mapping adapters from either a sign-of-life item or a stored register. The
 * inherited CanUse check decides whether the input fits, and NotSupportedException is raised when
 * it does not.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ModbusSignOfLifeMappingAdapterFactory : ModbusMappingAdapterFactory<DmsXmsiSignOfLifeCommunicationInterfaceMappableItem,
                                                 ModbusSignOfLifeFieldbusRegister>
    {
        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ModbusSignOfLifeMappingAdapter(server, item);
            }
            throw new NotSupportedException();
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // The register is passed uncast because this adapter's constructor takes the base
                // ModbusFieldbusRegister type.
                return new ModbusSignOfLifeMappingAdapter(server, register);
            }
            throw new NotSupportedException();
        }
    }
}
