/*
 * Graph node type for CSV gateway vector data entities; it only fixes the type parameter of
 * DataEntityGraphNode.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class CsvGatewayVectorDataEntityGraphNode : DataEntityGraphNode<CsvGatewayVectorDataEntity>
  {
    public CsvGatewayVectorDataEntityGraphNode(CsvGatewayVectorDataEntity dataEntity)
      : base(dataEntity)
    {
    }
  }
}
