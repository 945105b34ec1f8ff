/*
 * Shows an Xtran analog output graph node in the hardware view of the configurator tree, with sort
 * key 2 and a single parameter pane. Unlike the sibling Xtran nodes, it passes its own interface
 * as the third generic argument instead of implementing that interface separately.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.TreeNodes
{
  internal class DmsXtranAnalogOutputTreeNode
    : HierarchicalTreeNode
      <
        DmsXtranAnalogOutputGraphNode,
        DmsXtranAnalogOutput,
        IDmsXtranAnalogOutputTreeNode
      >
  {
    public DmsXtranAnalogOutputTreeNode
    (
      DmsXtranAnalogOutputGraphNode graphNode,
      IConfiguratorTreeFactory factory
    )
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    public override int SortIndex
    {
      get
      {
        return 2;
      }
    }

    protected override Type[] GetPaneTypes()
    {
      return new[]
      {
        typeof(DmsXtranAnalogOutputPane),
      };
    }
  }
}
