/*
 * Plugs the configuration-driven NodeManager into the OPC UA server base class. It keeps the
 * configuration root and data provider given at construction and passes them to the single node
 * manager, which is created when the SDK asks for the master node manager. It also logs
 * certificate errors after the base handling and reports fixed manufacturer and product
 * properties.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcUa.Server.DataServer;
using Opc.Ua;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer
{
    #region Namespaces


    #endregion

    internal class OpcUaServer : UaServer
    {
        public OpcUaServer(IConfigurationRootNode rootNode, IOpcUaDataProvider dataProvider)
        {
            _rootNode = rootNode;
            _dataProvider = dataProvider;
        }

        #region Protected Members

        protected override MasterNodeManager CreateMasterNodeManager(
            IServerInternal server,
            ApplicationConfiguration configuration)
        {
            var nodeManagers = new List<INodeManager>();

            // Exactly one node manager is created, and it is also kept in a field.
            _nodeManager = new NodeManager(server, configuration, _rootNode, _dataProvider);
            nodeManagers.Add(_nodeManager);

            return new MasterNodeManager(server, configuration, null, nodeManagers.ToArray());
        }

        /// <summary>
        /// The base class handles the error first; the warning only adds the result's long
        /// description to the log.
        /// </summary>
        protected override void OnApplicationCertificateError(byte[] clientCertificate, ServiceResult result)
        {
            base.OnApplicationCertificateError(clientCertificate, result);
            _logger.Warning("Application Certificate Error: " + result.ToLongString());
        }

        protected override ServerProperties LoadServerProperties()
        {
            return new ServerProperties
            {
                ManufacturerName = "Test",
                ProductName = "Test2",
                ProductUri = "Test3"
            };
        }

        #endregion

        #region Private Fields

        private NodeManager _nodeManager;

        private readonly IConfigurationRootNode _rootNode;
        private readonly IOpcUaDataProvider _dataProvider;
        private static readonly Logger _logger = LoggerProvider.GetLogger("OPCUA");

        #endregion
    }
}
