/*
 * Diagram editor code-behind for an RLC-16 logical function, where the diagram's event handlers
 * keep the view model's gates, connectors and bus usage in step with what the user draws. A new
 * connector is accepted only when the bus-usage helper agrees, inside an undo/redo transaction
 * that is committed on success; otherwise the addition is cancelled and an error box is shown.
 * Adding a shape is refused when an AND or OR gate already exists, and deleted connectors and
 * gates are handed to the bus-usage helper. The handlers cast DataContext to
 * Rlc16LogicalFunctionViewModel, so that view model must be set before diagram events fire.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;
using ch.AlraBex.Lantaria.Localization.Clients;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Localization;
using DevExpress.Xpf.Diagram;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.DeviceView
{
    /// <summary>
    /// Interaction logic for the <see cref="Rlc16LogicalFunctionView" /> class.
    /// </summary>
    public partial class Rlc16LogicalFunctionView
    {
        /// <summary>
        /// Fixed owner id under which the visible gate shapes are registered for this diagram.
        /// </summary>
        private static readonly Guid _logicalFunctionShapeOwnerId = new Guid("D24C8CF2-BE12-401B-98D9-0C3ED6BE2EC0");
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Rlc16LogicalFunctionView));

        private readonly IDialogService _dialogService;

        /// <summary>
        /// Contructor.
        /// </summary>
        public Rlc16LogicalFunctionView()
        {
            InitializeComponent();

            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();

            // The diagram's own undo/redo is off; connector additions are recorded through
            // UndoRedoManager transactions in the handlers instead.
            Diagram.AllowUndoRedo = false;
            DiagramControlLocalizer.Active = new LogicalFunctionDiagramDesignerControlLocalizerEx();
            // Only the AND and OR shapes are registered as visible gate shapes.
            LogicalFunctionDiagramHelper.RegisterVisibleShapes(Diagram, _logicalFunctionShapeOwnerId, new[] { LogicalFunctionShape.And, LogicalFunctionShape.Or });
        }

        private void OnDiagramPreviewMouseMove(object sender, MouseEventArgs e)
        {
            LogicalFunctionDiagramHelper.HandleDiagramPreviewMouseMove(Diagram, e);
        }

        private void OnDiagramConnectorAdding(object sender, DiagramDiagramConnectorAddingEventArgs e)
        {
            Rlc16LogicalFunction logicalFunction = ((Rlc16LogicalFunctionViewModel)DataContext).LogicalFunction;
            // Both connector ends are expected to be shapes whose DataContext is a gate; these
            // casts run before the try block.
            LogicalFunctionGate gateFrom = (LogicalFunctionGate)((DiagramShape)e.Connector.BeginItem).DataContext;
            LogicalFunctionGate gateTo = (LogicalFunctionGate)((DiagramShape)e.Connector.EndItem).DataContext;

            bool success = false;
            // The transaction is committed only on the success path; if the bus update fails or
            // throws, it is disposed without Commit.
            using (Transaction? transaction = UndoRedoManager.Instance.StartTransaction(ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction.ConnectorAdded))
            {
                try
                {
                    // The bus-usage check decides whether this gate-to-gate connection is allowed
                    // at all.
                    success = BusUsageHelper.TryUpdateBusUsageAfterNewRlc16LogicalFunctionConnection(logicalFunction, gateFrom, gateTo);

                    if (success)
                    {
                        LogicalFunctionConnector newConnector = new LogicalFunctionConnector() { ConnectionToItemPointIndex = e.Connector.EndItemPointIndex, ConnectionFromItemPointIndex = e.Connector.BeginItemPointIndex, ConnectedTo = gateTo, ConnectedFrom = gateFrom };
                        // Setting DataItem binds the drawn connector to the new model connector,
                        // which is then added to the function's collection.
                        e.DataItem = newConnector;
                        logicalFunction.Connectors.Add(newConnector);
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and success stays false, so the code below cancels
                    // the connector.
                    _logger.Error(ex, $"An error occurred when handling connector(s): '{e.DataItem}'.");
                }
            }

            // Reached both when the bus update refuses the connection and when an exception was
            // caught.
            if (!success)
            {
                e.Cancel = true;
                _dialogService.ShowErrorBox(ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction.ErrorCannotCreateConnection, "RLC-16 Logical Function");
            }
        }

        private void OnDiagramItemAdding(object sender, DiagramDiagramItemAddingEventArgs e)
        {
            Rlc16LogicalFunctionViewModel viewModel = (Rlc16LogicalFunctionViewModel)DataContext;
            if (e.Item is DiagramShape { Shape: var currentShape } diagramShape)
            {
                if ("OrGate".Equals(currentShape.Name) || "AndGate".Equals(currentShape.Name))
                {
                    // Any existing AND or OR gate blocks both kinds, so a function holds at most
                    // one: with an AND gate present, dropping an OR gate is cancelled.
                    if (viewModel.LogicalFunction.Gates.OfType<LogicalFunctionOrGate>().Any() || viewModel.LogicalFunction.Gates.OfType<LogicalFunctionAndGate>().Any())
                    {
                        e.Cancel = true;
                        _dialogService.ShowErrorBox(ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction.ErrorOnlyOneGateCanBeAdded, "RLC-16 Logical Function");
                    }
                }
            }
        }

        private void OnCustomLayoutItems(object sender, DiagramCustomLayoutItemsEventArgs e)
        {
            // Marking the layout as handled without moving anything keeps items at the positions
            // they already have.
            e.Handled = true;
        }

        private void OnGenerateItem(object? sender, DiagramGenerateItemEventArgs e)
        {
            LogicalFunctionDiagramHelper.HandleGenerateItem(Diagram, e);
        }

        private void OnItemsDeleting(object sender, DiagramItemsDeletingEventArgs e)
        {
            Rlc16LogicalFunction rlc16LogicalFunction = ((Rlc16LogicalFunctionViewModel)DataContext).LogicalFunction;
            // Deleted items are split by DataContext type into connectors and gates; other items
            // are ignored.
            var connectors = e.Items.Select(i => i.DataContext).OfType<LogicalFunctionConnector>();
            var gates = e.Items.Select(i => i.DataContext).OfType<LogicalFunctionGate>();

            // Bus usage is updated while deletion is in progress; this handler never cancels the
            // deletion.
            BusUsageHelper.UpdateBusUsageOnRlc16LogicalFunctionDeletingItems(rlc16LogicalFunction, connectors, gates);
        }

        private void OnGenerateConnector(object? sender, DiagramGenerateConnectorEventArgs? e)
        {
            // The event args are assumed non-null here despite the nullable signature.
            LogicalFunctionDiagramHelper.HandleGenerateConnector(e!);
        }
    }
}
