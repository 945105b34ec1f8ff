/*
 * Base class for factories that build GOOSE mapping adapters. A concrete factory fixes one
 * mappable-item type and one register type, and the CanUse checks test an input against those
 * types. The subclass's CreateAdapter overloads then turn an accepted item or register into an
 * adapter.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Goose
{
    public abstract class GooseMappingAdapterFactory<TMappableItem, TRegister> : IGooseMappingAdapterFactory
        where TMappableItem : ICommunicationInterfaceMappableItem
        where TRegister : GooseRegister
    {
        public abstract IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface,
            ICommunicationInterfaceMappableItem item);

        public abstract IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface, GooseRegister register);

        /// <summary>
        /// Only this item check is virtual; the register check below cannot be overridden. A null
        /// argument fails the type test and returns false.
        /// </summary>
        public virtual bool CanUse(ICommunicationInterfaceMappableItem item)
        {
            return item is TMappableItem;
        }

        public bool CanUse(GooseRegister register)
        {
            return register is TRegister;
        }
    }
}
