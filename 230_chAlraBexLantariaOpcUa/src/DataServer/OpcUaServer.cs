using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using Calrito.Opc.Ua.Server;
using Opc.Ua;
using Opc.Ua.Server;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
    public class OpcUaServer : UaServer
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaServer));
        private NodeManager _nodeManager;
        private readonly IConfigurationRootNode _rootNode;
        private readonly IOpcUaDataProvider _dataProvider;

        public OpcUaServer(IConfigurationRootNode rootNode, IOpcUaDataProvider dataProvider)
        {
            _rootNode = rootNode;
            _dataProvider = dataProvider;
        }

        #region Protected Methods

        /// <summary>
        /// Creates the node managers for the server.
        /// </summary>
        /// <remarks>
        /// This method allows the sub-class create any additional node managers which it uses.
        /// The SDK always creates a CoreNodeManager which handles the built-in nodes defined by the spec.
        /// </remarks>
        protected override MasterNodeManager CreateMasterNodeManager(
            IServerInternal server,
            ApplicationConfiguration configuration)
        {
            List<INodeManager> nodeManagers = new List<INodeManager>();
            _nodeManager = new NodeManager(server, configuration, _rootNode, _dataProvider);
            nodeManagers.Add(_nodeManager);
            // Only this node manager is passed in; the SDK adds the core node manager for the
            // standard nodes itself.
            return new MasterNodeManager(server, configuration, null, nodeManagers.ToArray());
        }

        /// <summary>
        /// Logs an application certificate error.
        /// </summary>
        protected override void OnApplicationCertificateError(byte[] clientCertificate, ServiceResult result)
        {
            // The base call runs first so its handling of the error is kept; this override only
            // adds a log line.
            base.OnApplicationCertificateError(clientCertificate, result);
            _logger.Warning("Client certificate error. Result: " + result.ToLongString());
        }

        /// <summary>
        /// Returns the server properties.
        /// </summary>
        protected override ServerProperties LoadServerProperties()
        {
            return new ServerProperties
            {
                ManufacturerName = DataServerNamespaceNameProvider.ManufacturerName,
                ProductName = DataServerNamespaceNameProvider.ShortNamespaceName,
                ProductUri = DataServerNamespaceNameProvider.PreviousNamespaceName
            };
        }

        #endregion
    }
}
