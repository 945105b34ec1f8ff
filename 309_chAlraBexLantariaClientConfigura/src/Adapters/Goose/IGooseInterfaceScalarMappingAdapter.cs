/*
 * Adds a physical dead-band value to the Goose mapping adapter for scalar mappings.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose
{
    public interface IGooseInterfaceScalarMappingAdapter : IGooseInterfaceMappingAdapter, ICommunicationInterfaceMappingAdapter
    {
        PhysicalValue DeadBandValue { get; set; }
    }
}
