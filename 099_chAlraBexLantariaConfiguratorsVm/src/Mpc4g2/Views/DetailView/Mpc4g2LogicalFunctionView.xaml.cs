/*
 * Code-behind for the logical function diagram editor. Diagram events are forwarded to the shared
 * diagram helper, and automatic layout is suppressed. New connectors and vote gate shapes are tied
 * to the logical function gate objects held as shape DataContexts. When the user draws a
 * connector, a connector object linking the gates at both ends, with their point indexes, becomes
 * the diagram's data item.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Factory;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;
using DevExpress.Xpf.Diagram;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
  public partial class Mpc4g2LogicalFunctionView : UserControl
  {
    private static readonly Guid _logicalFunctionShapeOwnerId = new Guid("a849540e-1511-436b-b1e1-a11aa856bc98");

    private void OnDiagramPreviewMouseMove(object sender, MouseEventArgs e)
    {
      LogicalFunctionDiagramHelper.HandleDiagramPreviewMouseMove(Diagram, e);
    }

    private void OnDiagramConnectorAdding(object sender, DiagramDiagramConnectorAddingEventArgs e)
    {
      // Both ends must be shapes whose DataContext is a LogicalFunctionGate, or the casts throw.
      var connector = new LogicalFunctionConnector
      {
        ConnectionToItemPointIndex = e.Connector.EndItemPointIndex,
        ConnectionFromItemPointIndex = e.Connector.BeginItemPointIndex,
        ConnectedTo = (LogicalFunctionGate)((DiagramShape)e.Connector.EndItem).DataContext,
        ConnectedFrom = (LogicalFunctionGate)((DiagramShape)e.Connector.BeginItem).DataContext
      };
      // Setting DataItem hands the new connector to the diagram as the model object for this link.
      e.DataItem = connector;
    }

    private void OnCustomLayoutItems(object sender, DiagramCustomLayoutItemsEventArgs e)
    {
      // Marking the event handled skips the diagram's own layout of the generated items.
      e.Handled = true;
    }

    private void OnGenerateItem(object sender, DiagramGenerateItemEventArgs e)
    {
      LogicalFunctionDiagramHelper.HandleGenerateItem(Diagram, e);
    }

    private void OnGenerateConnector(object sender, DiagramGenerateConnectorEventArgs e)
    {
      LogicalFunctionDiagramHelper.HandleGenerateConnector(e);
    }

    private void OnItemsGenerated(object sender, DiagramItemsGeneratedEventArgs e)
    {
      // Only vote gate shapes get content here, so a generated vote gate shows its DisplayName as
      // soon as it appears; the view model refreshes it after a voting number change.
      foreach (var diagramShape in e.GeneratedItems.OfType<DiagramShape>()
                 .Where(i => i.Shape.Id.Equals(global::ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction.LogicalFunctionDiagramHelper.VOTEGATE_ID)))
      {
        diagramShape.Content = ((LogicalFunctionVoteGate)diagramShape.DataContext).DisplayName;
      }
    }
  }
}
