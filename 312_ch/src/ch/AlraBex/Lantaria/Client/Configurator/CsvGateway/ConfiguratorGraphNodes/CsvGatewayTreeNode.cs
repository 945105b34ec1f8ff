/*
 * Wraps a CsvGateway configuration object as a configurator graph node by passing it unchanged to
 * the ConfigurationNodeGraphNode base, and adds no members of its own.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.ConfiguratorGraphNodes
{
    internal class CsvGatewayTreeNode : ConfigurationNodeGraphNode<global::ch.AlraBex.Lantaria.CsvGateway.Configuration.CsvGateway>
    {
        public CsvGatewayTreeNode(global::ch.AlraBex.Lantaria.CsvGateway.Configuration.CsvGateway configurationObject) : base(configurationObject)
        {
        }
    }
}
