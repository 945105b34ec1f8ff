/*
 * Factory for sign-of-life adapters. Each CreateAdapter checks its argument with the inherited
 * runtime type test and builds a ProfinetSignOfLifeMappingAdapter. For any other item or register
 * type, null included, it throws NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ProfinetSignOfLifeMappingAdapterFactory :
        ProfinetMappingAdapterFactory<DmsXmsiSignOfLifeCommunicationInterfaceMappableItem,
            ProfinetSignOfLifeFieldbusRegister>
    {
        public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server,
            ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ProfinetSignOfLifeMappingAdapter(server, item);
            }

            throw new NotSupportedException();
        }

        public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server,
            ProfinetFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // The register is passed without a cast because this adapter's constructor takes
                // any ProfinetFieldbusRegister; CanUse has already confirmed it is a
                // ProfinetSignOfLifeFieldbusRegister.
                return new ProfinetSignOfLifeMappingAdapter(server, register);
            }

            throw new NotSupportedException();
        }
    }
}
