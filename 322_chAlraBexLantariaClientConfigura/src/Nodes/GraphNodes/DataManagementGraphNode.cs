/*
 * Graph node wrapping a data-management configuration object with no properties beyond the base
 * node's; the type is fully qualified because it shares its name with its namespace.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;


namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

internal class DataManagementGraphNode : ConfigurationNodeGraphNode<ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement>
{
   public DataManagementGraphNode(ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement dataManagement)
    : base(dataManagement)
  {
  }
}
