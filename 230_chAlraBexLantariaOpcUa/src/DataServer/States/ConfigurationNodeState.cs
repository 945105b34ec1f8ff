/*
 * Folder node standing for one displayed configuration node; it keeps that node and its name,
 * which NodeManager uses as the browse name when instantiating it.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public class ConfigurationNodeState : FolderState
    {
        public IConfigurationNode ConfigurationNode { get; }
        public string Name { get; }

        public ConfigurationNodeState(NodeState parent, IConfigurationNode configurationNode)
            : base(parent)
        {
            TypeDefinitionId = ObjectTypeIds.FolderType;
            ConfigurationNode = configurationNode;
            Name = ConfigurationNode.Name;
        }
    }
}
