/*
 * Declares a mappable item with a name, a type description and equality against other mappable
 * items.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface ICommunicationInterfaceMappableItem : IEquatable<ICommunicationInterfaceMappableItem>
    {
        string TypeDescription { get; }
        string Name { get; }
    }
}
