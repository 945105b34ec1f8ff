/*
 * Graph node type for CSV gateway processing blocks; it adds nothing to ProcessingBlockGraphNode
 * and only fixes its type parameter.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class CsvGatewayProcessingBlockGraphNode : ProcessingBlockGraphNode<CsvGatewayProcessingBlock>
  {
    public CsvGatewayProcessingBlockGraphNode(CsvGatewayProcessingBlock csvGatewayProcessingBlock)
      : base(csvGatewayProcessingBlock)
    {
    }
  }
}
