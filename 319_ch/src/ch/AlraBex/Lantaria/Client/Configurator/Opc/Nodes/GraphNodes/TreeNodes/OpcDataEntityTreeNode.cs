using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Opc.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Nodes.GraphNodes.TreeNodes
{
  internal class OpcDataEntityTreeNode : HierarchicalTreeNode<OpcDataEntityXmlGraphNode, OpcDataEntity, OpcProcessingBlockTreeNode>
  {
    public OpcDataEntityTreeNode(OpcDataEntityXmlGraphNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    protected override Type[] GetPaneTypes()
    {
      return new[]
        {
          typeof (OpcDataEntityPane),
        };
    }
  }
}
