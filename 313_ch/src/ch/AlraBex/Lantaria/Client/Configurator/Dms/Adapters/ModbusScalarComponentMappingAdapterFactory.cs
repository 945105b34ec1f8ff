/*
 * Creates scalar-component mapping adapters from either a mappable item or a stored register. The
 * generic arguments pair the scalar-component item type with its register type for the inherited
 * CanUse checks. Input that CanUse rejects raises NotSupportedException.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ModbusScalarComponentMappingAdapterFactory : ModbusMappingAdapterFactory<DmsScalarComponentCommunicationInterfaceMappableItem,
                                                  ModbusScalarComponentFieldbusRegister>
    {
        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ModbusScalarComponentMappingAdapter(server, item);
            }
            throw new NotSupportedException();
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // The `as` cast matches the register type named in the generic arguments, which
                // CanUse has just accepted.
                return new ModbusScalarComponentMappingAdapter(server, register as ModbusScalarComponentFieldbusRegister);
            }
            throw new NotSupportedException();
        }
    }
}
