/*
 * Declares a factory that reports whether it can handle a mappable item or a stored Goose
 * register, and builds a mapping adapter for a given Goose interface from either one.
 */
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose
{
    public interface IGooseMappingAdapterFactory
    {
        bool CanUse(ICommunicationInterfaceMappableItem item);
        bool CanUse(GooseRegister register);
        IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface, ICommunicationInterfaceMappableItem item);
        IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface, GooseRegister register);
    }
}
