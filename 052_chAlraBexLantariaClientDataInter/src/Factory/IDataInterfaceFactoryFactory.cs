/*
 * Describes one kind of data interface, with its type, the features it supports, its serialization
 * names and its identifier type, and creates the factory for it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public interface IDataInterfaceFactoryFactory
    {
        DataInterfaceType Type { get; }

        bool IsLiveDataSupported { get; }

        bool IsEventsSupported { get; }

        bool IsCommandsSupported { get; }

        bool IsStatesSupported { get; }

        string[] DataInterfaceSerializationName { get; }

        System.Type DataInterfaceIdentifierType { get; }

        IDataInterfaceFactory Create();
    }
}
