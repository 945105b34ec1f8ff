/*
 * Declares the Goose server adapter, which extends the common server adapter with a bindable list
 * of mapping adapters that callers create from mappable items, remove one at a time or clear.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose
{
    public interface IGooseInterfaceAdapter : ICommunicationInterfaceServerAdapter
    {
        BindingList<IGooseInterfaceMappingAdapter> DataMappings { get; }

        IGooseInterfaceMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem communicationInterfaceMappableItem);
        void RemoveDataMapping(IGooseInterfaceMappingAdapter mappingAdapter);
        void ClearDataMappings();
    }
}
