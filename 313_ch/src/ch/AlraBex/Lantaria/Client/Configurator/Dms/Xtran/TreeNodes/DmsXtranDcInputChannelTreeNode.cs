/*
 * Shows an Xtran DC input channel graph node in the hardware view of the configurator tree, with
 * sort key 3 and a single parameter pane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.TreeNodes
{
  internal class DmsXtranDcInputChannelTreeNode
    : HierarchicalTreeNode
      <
        XtranDcInputChannelGraphNode,
        DmsXtranDcInputChannel,
        HierarchicalTreeNode
      >
      , IDmsXtranDcInputChannelTreeNode
  {
    /// <summary>
    /// Returns true to switch this node to the base class's old name binding; the analog output
    /// node does not override this flag.
    /// </summary>
    protected override bool UseOldNameBinding
    {
      get
      {
        return true;
      }
    }

    public DmsXtranDcInputChannelTreeNode
    (
      XtranDcInputChannelGraphNode graphNode,
      IConfiguratorTreeFactory factory
    )
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    public override int SortIndex
    {
      get
      {
        return 3;
      }
    }

    protected override Type[] GetPaneTypes()
    {
      return new[]
      {
        typeof(DmsXtranDcInputChannelPane)
      };
    }
  }
}
