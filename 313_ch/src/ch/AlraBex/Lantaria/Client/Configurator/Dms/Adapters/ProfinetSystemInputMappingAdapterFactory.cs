/*
 * Concrete Profinet factory for system inputs. It binds the generic base to
 * ProfinetSystemInputMappableItem and ProfinetSystemInputFieldbusRegister. It builds a
 * ProfinetSystemInputMappingAdapter from either a new item or an existing register, and throws
 * NotSupportedException for anything else.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Profinet;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ProfinetSystemInputMappingAdapterFactory : ProfinetMappingAdapterFactory<ProfinetSystemInputMappableItem, ProfinetSystemInputFieldbusRegister>
    {
        public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item)
        {
            // The type test is left to CanUse from the base factory; a failed test throws rather
            // than returning null.
            if (CanUse(item))
            {
                return new ProfinetSystemInputMappingAdapter(server, item as ProfinetSystemInputMappableItem);
            }
            throw new NotSupportedException();
        }

        public override IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // This overload builds an adapter for an existing register rather than for a new
                // item.
                return new ProfinetSystemInputMappingAdapter(server, register as ProfinetSystemInputFieldbusRegister);
            }
            throw new NotSupportedException();
        }
    }
}
