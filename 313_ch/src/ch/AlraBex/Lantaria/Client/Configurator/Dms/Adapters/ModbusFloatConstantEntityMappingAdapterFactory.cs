/*
 * Builds Modbus mapping adapters for constant-entity items and their physical-value fieldbus
 * registers. It has no CanUse override, so the generic base decides eligibility purely by runtime
 * type: a DmsXmsiConstantEntityCommunicationInterfaceMappableItem for items, and a
 * ModbusPhysicalValueConstantEntityFieldbusRegister for registers.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ModbusFloatConstantEntityMappingAdapterFactory : ModbusMappingAdapterFactory<DmsXmsiConstantEntityCommunicationInterfaceMappableItem, ModbusPhysicalValueConstantEntityFieldbusRegister>
    {
        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ModbusFloatConstantEntityMappingAdapter(server, item);
            }

            // Callers are expected to ask CanUse first; anything rejected here ends in
            // NotSupportedException rather than a null adapter.
            throw new NotSupportedException();
        }

        public override IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // The `as` cast cannot yield null here because CanUse(register) has just confirmed
                // the register type.
                return new ModbusFloatConstantEntityMappingAdapter(server, register as ModbusPhysicalValueConstantEntityFieldbusRegister);
            }

            throw new NotSupportedException();
        }
    }
}
