/*
 * Creates boolean-entity Modbus mapping adapters, either from a boolean-entity mappable item or
 * from an existing boolean-entity register. Each input must first pass the base class's CanUse
 * check, and any input it rejects raises NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    using CommunicationInterfaceBase;

    public class ModbusBooleanEntityMappingAdapterFactory
        : ModbusMappingAdapterFactory<DmsBooleanEntityCommunicationInterfaceMappableItem, ModbusBooleanEntityFieldbusRegister>
    {
        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server,
            ICommunicationInterfaceMappableItem item)
        {
            // The "as" casts below yield null for other types, so they depend on CanUse having
            // accepted only matching inputs.
            if (CanUse(item))
            {

                return new ModbusBooleanEntityMappingAdapter(
                    server,
                    item as DmsBooleanEntityCommunicationInterfaceMappableItem);

            }
            throw new NotSupportedException();
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server,
            ModbusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                return new ModbusBooleanEntityMappingAdapter(
                    server,
                    register as ModbusBooleanEntityFieldbusRegister);
            }
            throw new NotSupportedException();
        }
    }
}
