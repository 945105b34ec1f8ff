/*
 * Tree node for a CSV gateway scalar data entity in the Hardware view. It wraps the entity's graph
 * node and opens CsvGatewayScalarDataEntityPane as its only parameter pane.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class CsvGatewayScalarDataEntityTreeNode : HierarchicalTreeNode<CsvGatewayScalarDataEntityGraphNode, CsvGatewayScalarDataEntity, HierarchicalTreeNode>
  {
    /// <summary>
    /// Returning true makes the base class use its old name binding for this node.
    /// </summary>
    protected override bool UseOldNameBinding
    {
      get { return true; }
    }

    public CsvGatewayScalarDataEntityTreeNode(CsvGatewayScalarDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    /// <summary>
    /// This array has one entry, so the node shows exactly one pane.
    /// </summary>
    protected override Type[] GetPaneTypes()
    {
      return new Type[] { typeof(CsvGatewayScalarDataEntityPane) };
    }
  }
}
