/*
 * Marks a fieldbus mapping adapter as Profinet, exposing its configuration object and the slot
 * adapter it belongs to.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfinetMappingAdapter : IFieldbusMappingAdapter, ICommunicationInterfaceMappingAdapter
    {
        object ConfigurationObject { get; }

        IProfinetSlotAdapter Slot { get; }
    }
}
