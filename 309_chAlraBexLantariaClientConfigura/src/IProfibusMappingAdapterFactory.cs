/*
 * Declares a factory that checks whether it can handle a mappable item or a Profibus register, and
 * builds a Profibus mapping adapter inside a slot adapter from either one.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfibusMappingAdapterFactory
    {
        bool CanUse(ICommunicationInterfaceMappableItem item);

        bool CanUse(ProfibusFieldbusRegister register);

        IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ICommunicationInterfaceMappableItem item);

        IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register);
    }
}
