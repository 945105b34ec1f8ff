/*
 * Declares a factory that checks whether it can handle a mappable item or a Profinet register, and
 * builds a Profinet mapping adapter inside a slot adapter from either one.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfinetMappingAdapterFactory
    {
        bool CanUse(ICommunicationInterfaceMappableItem item);

        bool CanUse(ProfinetFieldbusRegister register);

        IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item);

        IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register);
    }
}
