/*
 * Narrows a mappable item to one backed by a scalar component, exposed through ScalarComponent.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IScalarCommunicationInterfaceMappableItem : ICommunicationInterfaceMappableItem, IEquatable<ICommunicationInterfaceMappableItem>
    {
        IScalarComponent ScalarComponent { get; }
    }
}
