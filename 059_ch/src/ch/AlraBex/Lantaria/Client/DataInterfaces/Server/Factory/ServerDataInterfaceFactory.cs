using System;
using System.Collections.Generic;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory
{
    /// <summary>
    /// Factory for instantiating <see cref="IDataInterface"/> instances corresponding to the server data interfaces (discovered/specified LANTARIA server).
    /// </summary>
    /// <remarks>
    /// The responsibility of this factory is to build a <see cref="IDataInterface"/> instance 
    /// given the standard parameters of its <see cref="IDataInterfaceIdentifier"/> 
    /// (as opposed to <see cref="ServerDataInterface"/> 
    /// whose instances result from the serialization of the corresponding <see cref="IDataInterface"/>).
    /// </remarks>
    public partial class ServerDataInterfaceFactory : IDataInterfaceFactory
    {
        public DataInterfaceType Type => ServerIdentifier.DataInterfaceType;

        public IServerDataInterface SelectedServer { get; set; }

        internal ServerDataInterfaceFactory()
        {
        }

        public IEnumerable<IDataInterface> CreateDataInterfaces()
        {
            // Always returns one element, which is null when no server has been selected.
            return new IServerDataInterface[] { SelectedServer };
        }

        /// <summary>
        /// Create a data interface of the given type: <see cref="DiscoveredServerIdentifier"/> or
        /// <see cref="SpecifiedServerIdentifier" />.
        /// </summary>
        /// <param name="xmlReader">The XML reader with the streamed data.</param>
        /// <returns>The server data interface.</returns>
        /// <exception cref="NotSupportedException">If the data interface type if not recognized.</exception>
        public IDataInterface CreateDataInterface(XmlReader xmlReader)
        {
            using (var node = xmlReader.ReadSubtree())
            {
                try
                {
                    // Moves the subtree reader onto its root element; the name is then read from
                    // the outer reader, which is on that same element.
                    node.Read();
                    var id = xmlReader.Name;

                    switch (id)
                    {
                        case XmlServerDataInterfaceConstants.DISCOVERED_DATA_INTERFACE_ELEMENT_NAME:
                            return new DiscoveredServerDataInterface(node);
                        case XmlServerDataInterfaceConstants.SPECIFIED_DATA_INTERFACE_ELEMENT_NAME:
                            return new SpecifiedServerDataInterface(node);
                        default:
                            // An element name that matches neither server type cannot be turned
                            // into an interface and is rejected.
                            throw new NotSupportedException();
                    }
                }
                catch (TimeoutException)
                {
                    // We fail to connect to remote server during de-serialization. 
                    return null;
                }
            }
        }

        /// <summary>
        /// Create a data interface of the given type: <see cref="DiscoveredServerDataInterface"/> or
        /// <see cref="SpecifiedServerDataInterface" />.
        /// </summary>
        /// <param name="dataInterfaceIdentifier">The identifier of the data interface.</param>
        /// <returns>The server data interface, or null if the identifier type is not recognized.</returns>
        public IDataInterface CreateDataInterface(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            // Only the two server identifier types are supported; any other type returns null
            // instead of throwing, unlike the XML overload.
            switch (dataInterfaceIdentifier)
            {
                case DiscoveredServerIdentifier discoveredIdentifier:
                    return new DiscoveredServerDataInterface(discoveredIdentifier);
                case SpecifiedServerIdentifier specifiedIdentifier:
                    return new SpecifiedServerDataInterface(specifiedIdentifier);
                default:
                    return null;
            }
        }

        public void Dispose()
        {
        }
    }
}
