/*
 * Marks a fieldbus mapping adapter as Profibus, exposing its configuration object and the slot
 * adapter it belongs to.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfibusMappingAdapter : IFieldbusMappingAdapter, ICommunicationInterfaceMappingAdapter
    {
        object ConfigurationObject { get; }

        IProfibusSlotAdapter Slot { get; }
    }
}
