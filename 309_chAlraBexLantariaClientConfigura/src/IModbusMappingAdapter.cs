/*
 * Marks a fieldbus mapping adapter as Modbus and exposes its underlying configuration object.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IModbusMappingAdapter : IFieldbusMappingAdapter, Adapters.ICommunicationInterfaceMappingAdapter
    {
        object ConfigurationObject { get; }
    }
}
