/*
 * Wraps one configuration node as an OPC UA folder, so that groups, devices and machines appear as
 * browsable folders. The configuration node and its name are fixed at construction.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    #region Namespaces

    #endregion

    public class ConfigurationNodeState : FolderState
    {
        #region Construction and Destruction

        public ConfigurationNodeState(NodeState parent, IConfigurationNode configurationNode) : base(parent)
        {
            TypeDefinitionId = ObjectTypeIds.FolderType;
            ConfigurationNode = configurationNode;
            // Name is read once here; GenerateStateTree uses it as the browse name when
            // instantiating the node.
            Name = ConfigurationNode.Name;
        }

        #endregion

        #region Public Properties

        #region ConfigurationNode

        public IConfigurationNode ConfigurationNode { get; }

        #endregion

        #region Name

        public string Name { get; }

        #endregion

        #endregion
    }
}
