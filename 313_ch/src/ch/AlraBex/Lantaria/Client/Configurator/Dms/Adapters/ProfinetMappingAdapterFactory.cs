/*
 * Generic factory base that decides by runtime type which adapters it can build. CanUse accepts a
 * mappable item only if it is a TMappableItem, and a register only if it is a TRegister.
 * Subclasses supply the two CreateAdapter methods: one for a new item and one for a stored
 * register.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ProfinetMappingAdapterFactory<TMappableItem, TRegister> : IProfinetMappingAdapterFactory
        where TMappableItem : ICommunicationInterfaceMappableItem
        where TRegister : ProfinetFieldbusRegister
    {
        public abstract IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item);

        public abstract IProfinetMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register);

        /// <summary>
        /// This check is virtual so subclasses can narrow it. A null item gives false because an is
        /// test always fails on null.
        /// </summary>
        public virtual bool CanUse(ICommunicationInterfaceMappableItem item)
        {
            return item is TMappableItem;
        }

        public bool CanUse(ProfinetFieldbusRegister register)
        {
            return register is TRegister;
        }
    }
}
