/*
 * Declares a Modbus server adapter: the common server members plus the available memory spaces, a
 * configuration revision number, and a bindable list of fieldbus mappings that callers create from
 * mappable items, remove one at a time or clear.
 */
using System.ComponentModel;

using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IModbusServerAdapter : ICommunicationInterfaceServerAdapter
    {
        IEnumerable<ModbusMemorySpace> AvailableMemorySpaces { get; }
        BindingList<IFieldbusMappingAdapter> DataMappings { get; }
        int ConfigurationRevision { get; }

        IFieldbusMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem point);

        void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter);

        void ClearDataMappings();
    }
}
