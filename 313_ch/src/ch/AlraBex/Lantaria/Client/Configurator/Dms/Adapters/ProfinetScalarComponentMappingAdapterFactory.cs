/*
 * Factory for scalar component adapters. Each CreateAdapter checks its argument with the inherited
 * runtime type test and only then builds a ProfinetScalarComponentMappingAdapter. Any other item
 * or register type, and null, ends in NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ProfinetScalarComponentMappingAdapterFactory:
        ProfinetMappingAdapterFactory<DmsScalarComponentCommunicationInterfaceMappableItem, ProfinetScalarComponentFieldbusRegister>
    {
        public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ProfinetScalarComponentMappingAdapter(server, item);
            }
            throw new NotSupportedException();
        }

        public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // The as cast cannot give null here, because CanUse has already confirmed the
                // register type and rejects null.
                return new ProfinetScalarComponentMappingAdapter(server, register as ProfinetScalarComponentFieldbusRegister);
            }
            throw new NotSupportedException();
        }
    }
}
