/*
 * Edits a logical function model of gates and connectors on a DevExpress diagram and keeps the
 * diagram and the model in step in both directions. Diagram events for connection changes,
 * deletions and moves update the model, and each such model edit is grouped into a single
 * undo/redo transaction. PropertyChanged handlers are subscribed when items are added and push
 * model changes back onto the shapes and connectors. Four ContainerZone properties mark the input,
 * left gate, right gate and output columns. Moves are kept inside these zones, and new connections
 * are limited by column index. The control height, page height and zone heights follow the lowest
 * gate shape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Diagram.Core;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Windows.Extension;
using ch.AlraBex.Lantaria.UndoRedo;
using LogicalFunctionModel = ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.LogicalFunction;
using LogicalFunctionResources = ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;

public class LogicalFunctionDiagramDesignerControl : DiagramDesignerControl
{
    /// <summary>
    /// Width given to the shapes layout panel on every render.
    /// </summary>
    private const int TOOLS_SMALL_SIZE = 134;
    private const string SHAPE_LISTBOX_NAME = "ShapesListBox";
    /// <summary>
    /// Margin added below the top of the deepest shape, and also the whole height when no deepest
    /// shape is known.
    /// </summary>
    private const double HEIGHT_TO_ADD = 300;
    /// <summary>
    /// Shape with the largest Y seen so far. It is null until the first gate is added, or when no
    /// shape can be found for any gate.
    /// </summary>
    private DiagramShape _deepestShape;

    /// <summary>
    /// Measured from the shape's top-left Y, not its bottom. Example: deepest shape at Y 450 gives
    /// 750, and no deepest shape gives 300.
    /// </summary>
    private double CalculatedHeight => _deepestShape != null ? _deepestShape.Position.Y + HEIGHT_TO_ADD : HEIGHT_TO_ADD;

    #region Dependency property declaration

    /// <summary>
    /// Context-menu command for invertible gates. CreateContextMenu adds the menu item only when
    /// this is non-null.
    /// </summary>
    public static readonly DependencyProperty InvertCommandProperty =
        DependencyProperty.Register(nameof(InvertCommand), typeof(DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments>),
            typeof(LogicalFunctionDiagramDesignerControl), new PropertyMetadata(null));

    /// <summary>
    /// Context-menu command for vote gates. It receives the same right-click arguments as
    /// InvertCommand.
    /// </summary>
    public static readonly DependencyProperty UpdateVotingNumberCommandProperty =
        DependencyProperty.Register(nameof(UpdateVotingNumberCommand), typeof(DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments>),
            typeof(LogicalFunctionDiagramDesignerControl), new PropertyMetadata(null));

    /// <summary>
    /// Model whose Gates and Connectors collections are edited on deletion and searched for the
    /// deepest gate.
    /// </summary>
    public static readonly DependencyProperty LogicalFunctionProperty =
        DependencyProperty.Register(nameof(LogicalFunction), typeof(LogicalFunctionModel),
            typeof(LogicalFunctionDiagramDesignerControl), new PropertyMetadata(null));

    /// <summary>
    /// Zones are registered without change callbacks. SetControlsAndPropertiesHeight assigns new
    /// ContainerZone instances rather than changing the existing ones.
    /// </summary>
    public static readonly DependencyProperty InputZoneProperty =
        DependencyProperty.Register(nameof(InputZone), typeof(ContainerZone),
            typeof(LogicalFunctionDiagramDesignerControl), new PropertyMetadata(null));

    public static readonly DependencyProperty LeftGateZoneProperty =
        DependencyProperty.Register(nameof(LeftGateZone), typeof(ContainerZone),
            typeof(LogicalFunctionDiagramDesignerControl), new PropertyMetadata(null));

    /// <summary>
    /// May be null. GetCorrectGateZone then sends every gate to LeftGateZone, and GetColumnId skips
    /// this zone.
    /// </summary>
    public static readonly DependencyProperty RightGateZoneProperty =
        DependencyProperty.Register(nameof(RightGateZone), typeof(ContainerZone),
            typeof(LogicalFunctionDiagramDesignerControl), new PropertyMetadata(null));

    public static readonly DependencyProperty OutputZoneProperty =
        DependencyProperty.Register(nameof(OutputZone), typeof(ContainerZone),
            typeof(LogicalFunctionDiagramDesignerControl), new PropertyMetadata(null));

    #endregion

    #region Public dependency properties

    public DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments> InvertCommand
    {
        get { return (DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments>)GetValue(InvertCommandProperty); }
        set { SetValue(InvertCommandProperty, value); }
    }

    public DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments> UpdateVotingNumberCommand
    {
        get { return (DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments>)GetValue(UpdateVotingNumberCommandProperty); }
        set { SetValue(UpdateVotingNumberCommandProperty, value); }
    }

    public LogicalFunctionModel LogicalFunction
    {
        get { return (LogicalFunctionModel)GetValue(LogicalFunctionProperty); }
        set { SetValue(LogicalFunctionProperty, value); }
    }


    public ContainerZone InputZone
    {
        get {
            return (ContainerZone)GetValue(InputZoneProperty);
        }
        set {
            SetValue(InputZoneProperty, value);
        }
    }

    public ContainerZone LeftGateZone
    {
        get {
            return (ContainerZone)GetValue(LeftGateZoneProperty);
        }
        set {
            SetValue(LeftGateZoneProperty, value);
        }
    }

    public ContainerZone RightGateZone
    {
        get {
            return (ContainerZone)GetValue(RightGateZoneProperty);
        }
        set {
            SetValue(RightGateZoneProperty, value);
        }
    }

    public ContainerZone OutputZone
    {
        get {
            return (ContainerZone)GetValue(OutputZoneProperty);
        }
        set {
            SetValue(OutputZoneProperty, value);
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Zones are tested in the order input, left gate, right gate, output, and the first zone that
    /// contains the point wins. Null zones never match. A point on a zone edge counts as outside,
    /// and the result is -1 when no zone contains the point.
    /// </summary>
    public int GetColumnId(Point position)
    {
        if (IsInZone(InputZone, position)) {
            return InputZone.Index;
        }

        if (IsInZone(LeftGateZone, position)) {
            return LeftGateZone.Index;
        }

        if (IsInZone(RightGateZone, position)) {
            return RightGateZone.Index;
        }

        return IsInZone(OutputZone, position)
            ? OutputZone.Index
            : -1;
    }

    /// <summary>
    /// Resizes only when UpdateDeepestShape reports a change. That happens when the shape is lower
    /// than the current deepest, is the current deepest, or when none was known yet.
    /// </summary>
    public void UpdateControlsAndPropertiesHeight(DiagramShape diagramShape)
    {
        if (UpdateDeepestShape(diagramShape)) {
            SetControlsAndPropertiesHeight();
        }
    }

    #endregion

    #region Constructor

    public LogicalFunctionDiagramDesignerControl()
    {
        // Removes the default keyboard shortcuts of printing, exporting, file, rotate, font
        // formatting, clipboard and select-all commands. Those commands then cannot be triggered
        // from the keyboard.
        Commands.RegisterHotKeys(hotKeys =>
        {
            hotKeys.ClearHotKeys(DiagramCommandsBase.PrintCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ExportDiagramCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.PrintCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.SaveFileCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.SaveFileAsCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.RotateCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.NewFileCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.OpenFileCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ToggleFontItalicCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ToggleFontBoldCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ToggleFontStrikethroughCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ToggleFontUnderlineCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ExportToPdfCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ExportToSvgCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.IncreaseFontSizeCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.ShowPrintPreviewCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.CopyCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.CutCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.PasteCommand);
            hotKeys.ClearHotKeys(DiagramCommandsBase.SelectAllCommand);
        });
    }

    #endregion

    /// <summary>
    /// Acts only when a connector end is dragged from one gate onto another gate. Ends dropped on
    /// or taken from non-gate items are left to the base handling alone.
    /// </summary>
    protected override void OnConnectionChanged(DiagramConnectionChangedEventArgs e)
    {
        base.OnConnectionChanged(e);

        if (e.Connector.DataContext is LogicalFunctionConnector connector
            && e.OldItem?.DataContext is LogicalFunctionGate previousGate
            && e.NewItem?.DataContext is LogicalFunctionGate currentGate) {
            // Disposing the transaction ends it, and Commit is reached only when the switch does
            // not throw.
            using var transaction = UndoRedoManager.Instance.StartTransaction(LogicalFunctionResources.ConnectorMoved);

            // Moving the begin point changes the source gate, so the connector moves between
            // OutputConnectors lists. Moving the end point changes the target gate and its
            // InputConnectors. The point index is copied so the model remembers which connection
            // point is used.
            switch (e.ConnectorPointType) {
                case ConnectorPointType.BeginPoint:
                    previousGate.OutputConnectors.Remove(connector);
                    currentGate.OutputConnectors.Add(connector);
                    connector.ConnectedFrom = currentGate;
                    connector.ConnectionFromItemPointIndex = e.Connector.BeginItemPointIndex;
                    break;

                case ConnectorPointType.EndPoint:
                    previousGate.InputConnectors.Remove(connector);
                    currentGate.InputConnectors.Add(connector);
                    connector.ConnectedTo = currentGate;
                    connector.ConnectionToItemPointIndex = e.Connector.EndItemPointIndex;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            transaction.Commit();
        }
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        base.OnRender(drawingContext);

        // Runs on every render, and each lookup may find nothing before the template is built, so
        // every step is guarded.
        var shapesLayoutPanel =
            LayoutTreeHelper.GetVisualChildren(this).OfType<LayoutPanel>().FirstOrDefault(c => c.Name == SHAPE_LISTBOX_NAME);

        if (shapesLayoutPanel != null) {
            shapesLayoutPanel.ItemWidth = new GridLength(TOOLS_SMALL_SIZE);
        }

        var toolbox = LayoutTreeHelper.GetVisualChildren(this).OfType<DiagramToolboxControl>().FirstOrDefault();
        if (toolbox == null) {
            return;
        }

        // Hides the toolbox search box.
        var searchControl = LayoutTreeHelper.GetVisualChildren(toolbox).OfType<SearchControl>().FirstOrDefault();
        if (searchControl != null) {
            searchControl.Visibility = Visibility.Collapsed;
        }

        // Hides only the first ListBox whose name differs from "ShapeList", so the shape list
        // itself stays visible.
        var stackPanel = LayoutTreeHelper.GetVisualChildren(toolbox).OfType<ListBox>().FirstOrDefault(c => c.Name != "ShapeList");
        if (stackPanel != null) {
            stackPanel.Visibility = Visibility.Collapsed;
        }
    }

    protected override IEnumerable<IBarManagerControllerAction> CreateContextMenu()
    {
        // Only the primary selection is considered. A selected connector or empty space yields an
        // empty menu.
        var selectedDiagramShape = PrimarySelection as DiagramShape;
        var contextMenu = new List<IBarManagerControllerAction>();

        if (selectedDiagramShape?.DataContext is LogicalFunctionGate selectedLogicalFunctionGate) {
            // The arguments pass the diagram and the right-clicked shape to whichever command
            // runs.
            var arguments = new LogicalFunctionDiagramDesignerControlRightClickArguments()
            {
                Diagram = this,
                Item = selectedDiagramShape
            };

            // Because of the else-if, a gate that is both invertible and a vote gate only gets the
            // Invert entry.
            if (selectedLogicalFunctionGate is IInvertibleLogicalFunctionGate) {
                if (InvertCommand != null) {
                    contextMenu.Add(new BarButtonItem()
                    {
                        Content = LogicalFunctionResources.Invert_MenuItem,
                        Command = InvertCommand,
                        CommandParameter = arguments
                    });
                }
            }
            else if (selectedLogicalFunctionGate is LogicalFunctionVoteGate) {
                contextMenu.Add(new BarButtonItem()
                {
                    Content = LogicalFunctionResources.VotingNumber_MenuItem,
                    Command = UpdateVotingNumberCommand,
                    CommandParameter = arguments
                });
            }
        }

        return contextMenu;
    }

    protected override IEnumerable<IBarManagerControllerAction> CreateContextToolBar()
    {
        // Returning no actions leaves the context toolbar empty.
        return Enumerable.Empty<BarButtonItem>();
    }

    protected override void OnItemsChanged(DiagramItemsChangedEventArgs e)
    {
        base.OnItemsChanged(e);

        // Subscriptions made here are undone in OnItemsDeleting, so each handler attached here
        // must also be detached there.
        if (e.Action == ItemsChangedAction.Added) {
            switch (e.Item.DataContext) {
                case LogicalFunctionGate gate: {
                    gate.PropertyChanged += OnLogicalFunctionGatePropertyChanged;
                    var deviceInput = gate as LogicalFunctionInputGate;
                    // Climbs from the input gate's boolean entity to the nearest IDevice in the
                    // hardware view, so device renames refresh the shape text. The result is null
                    // when there is no entity or device. OnItemsDeleting repeats this exact lookup
                    // to unsubscribe, so both must stay identical.
                    var device = deviceInput?.BooleanEntity?.ConfigurationNode.FindClosestParentOfType<IDevice>(ConfigurationView.Hardware);
                    if (device != null) {
                        device.PropertyChanged += OnDevicePropertyChanged;
                    }

                    // A null shape here only takes effect when no deepest shape is known yet.
                    UpdateControlsAndPropertiesHeight(e.Item as DiagramShape);
                    break;
                }

                case LogicalFunctionConnector connector:
                    connector.PropertyChanged += OnLogicalFunctionConnectorPropertyChanged;
                    break;
            }
        }
        else if (e.Action == ItemsChangedAction.Removed) {
            // For a removed connector the cast gives null, and HandleDeletedDeepestShape then does
            // nothing.
            HandleDeletedDeepestShape(e.Item as DiagramShape);
        }

        // Runs after every add or remove and rewrites the text of all vote and input gate shapes
        // from DisplayName. Its cost grows with the number of items.
        foreach (var item in Items.OfType<DiagramShape>().Where(i => i.DataContext is LogicalFunctionVoteGate)) {
            item.Content = ((LogicalFunctionVoteGate)item.DataContext).DisplayName;
        }

        foreach (var item in Items.OfType<DiagramShape>().Where(i => i.DataContext is LogicalFunctionInputGate)) {
            item.Content = ((LogicalFunctionInputGate)item.DataContext).DisplayName;
        }
    }

    protected override void OnItemsDeleting(DiagramItemsDeletingEventArgs e)
    {
        // Keyed by Id so that a connector reached both directly and through a deleted gate is
        // removed only once.
        var logicalFunctionConnectorsToBeDeleted = new Dictionary<Guid, LogicalFunctionConnector>();
        var logicalFunctionGatesToBeDeleted = new Dictionary<Guid, LogicalFunctionGate>();

        // ToArray takes a snapshot, so the loop does not read e.Items while base handling runs
        // later.
        foreach (var item in e.Items.ToArray()) {
            switch (item.DataContext) {
                case LogicalFunctionGate selectedGate: {
                    // A deleted gate takes all its attached connectors with it. Otherwise the
                    // model would keep connectors pointing at a removed gate.
                    foreach (var diagramConnector in
                             item.IncomingConnectors.Union(item.OutgoingConnectors).ToArray()) {
                        var logicalFunctionConnector = diagramConnector.DataContext as LogicalFunctionConnector;
                        // Only connectors still present in the model are collected. A connector
                        // between two deleted gates is found twice, and the ContainsKey check
                        // skips the second one.
                        if (logicalFunctionConnector != null && LogicalFunction.Connectors.Contains(logicalFunctionConnector) &&
                            !logicalFunctionConnectorsToBeDeleted.ContainsKey(logicalFunctionConnector.Id)) {
                            logicalFunctionConnectorsToBeDeleted.Add(logicalFunctionConnector.Id, logicalFunctionConnector);
                        }
                    }

                    // Gates no longer in the model are not collected, so nothing is removed twice.
                    if (LogicalFunction.Gates.Contains(selectedGate)) {
                        logicalFunctionGatesToBeDeleted.Add(selectedGate.Id, selectedGate);
                    }

                    break;
                }

                case LogicalFunctionConnector selectedConn: {
                    if (!logicalFunctionConnectorsToBeDeleted.ContainsKey(selectedConn.Id) && LogicalFunction.Connectors.Contains(selectedConn)) {
                        logicalFunctionConnectorsToBeDeleted.Add(selectedConn.Id, selectedConn);
                    }

                    break;
                }
            }
        }

        // When nothing maps to the model, the method returns without setting Cancel and without
        // touching the model.
        if (!logicalFunctionConnectorsToBeDeleted.Any() && !logicalFunctionGatesToBeDeleted.Any()) {
            return;
        }

        // Cancel the event to handle it ourselves
        e.Cancel = true;

        // Delete items and add a transaction
        using var transaction = UndoRedoManager.Instance.StartTransaction(LogicalFunctionResources.RemoveGatesAndConnectors);

        // Delete the items from the diagram itself
        base.OnItemsDeleting(e);

        // Delete the connectors from the data model
        foreach (var connector in logicalFunctionConnectorsToBeDeleted.Values) {
            // Unsubscribing first means later changes to the removed connector no longer reach
            // this control.
            connector.PropertyChanged -= OnLogicalFunctionConnectorPropertyChanged;
            LogicalFunction.Connectors.Remove(connector);
        }

        // Delete the gates from the data model
        foreach (var gate in logicalFunctionGatesToBeDeleted.Values) {
            // The same device lookup as in OnItemsChanged, so the handler added there is removed
            // here.
            var deviceInput = gate as LogicalFunctionInputGate;
            var device = deviceInput?.BooleanEntity?.ConfigurationNode.FindClosestParentOfType<IDevice>(ConfigurationView.Hardware);
            if (device != null) {
                device.PropertyChanged -= OnDevicePropertyChanged;
            }

            gate.PropertyChanged -= OnLogicalFunctionGatePropertyChanged;
            LogicalFunction.Gates.Remove(gate);
        }

        // Assume nothing bad happens and commit the transaction
        transaction.Commit();
    }

    protected override void OnItemsMoving(DiagramItemsMovingEventArgs e)
    {
        base.OnItemsMoving(e);

        // The exact type comparison means only plain DiagramConnector items count. A move made
        // only of such connectors is cancelled.
        if (e.Items.All(i => i.Item.GetType() == typeof(DiagramConnector))) {
            // If Only connectors are to be moved, don't move them. They will update themselves when the gates they are connected to move
            e.Cancel = true;
        }
        else {
            foreach (var movingItem in e.Items) {
                if (movingItem.Item is DiagramShape selectedDiagramShape) {
                    // Every shape is pinned to a zone chosen by its shape Id. A shape Id not
                    // listed here throws.
                    switch (selectedDiagramShape.Shape.Id) {
                        case LogicalFunctionDiagramHelper.VOTING_INPUT_ID:
                            movingItem.NewDiagramPosition = KeepItInsideZone(InputZone, movingItem);
                            break;
                        case LogicalFunctionDiagramHelper.VOTING_OUTPUT_ID:
                            movingItem.NewDiagramPosition = KeepItInsideZone(OutputZone, movingItem);
                            break;
                        case LogicalFunctionDiagramHelper.VOTING_AND_ID:
                        case LogicalFunctionDiagramHelper.VOTING_OR_ID:
                        case LogicalFunctionDiagramHelper.VOTING_NOT_ID:
                        case LogicalFunctionDiagramHelper.VOTEGATE_ID:
                            // Gate shapes go to the left or right middle column, as
                            // GetCorrectGateZone decides from the connected gates.
                            movingItem.NewDiagramPosition = KeepItInsideZone(GetCorrectGateZone(movingItem), movingItem);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    // Intermediate move stages only adjust the drop position. The model is written
                    // only when the move finishes.
                    if (selectedDiagramShape.DataContext is LogicalFunctionGate selectedLogicalFunctionGate
                        && e.Stage == DiagramActionStage.Finished) {
                        // The column comes from the clamped top-left corner. It is -1 when that
                        // corner is not strictly inside any zone.
                        selectedLogicalFunctionGate.ColumnIndex = GetColumnId(movingItem.NewDiagramPosition);
                        // If the gate raises PropertyChanged for Position,
                        // OnLogicalFunctionGatePropertyChanged also repositions the shape and
                        // recomputes the deepest shape.
                        selectedLogicalFunctionGate.Position = movingItem.NewDiagramPosition.ToPoint2D();

                        // Connectors are rerouted so they follow the gate's final position.
                        selectedDiagramShape.GetAttachedConnectors().ForEach(connector => { connector.UpdateRoute(); });

                        UpdateControlsAndPropertiesHeight(selectedDiagramShape);
                    }
                }
            }
        }
    }

    protected override void OnAddingNewItem(DiagramAddingNewItemEventArgs e)
    {
        if (e.Item is DiagramConnector diagramConnector) {
            if (diagramConnector.BeginItem != null) {
                if (diagramConnector.EndItem != null) {
                    // A connector is accepted when its source gate is in the left gate column, or
                    // when the target's column is exactly one more than the source's. Example:
                    // source column 3 to target 4 passes, and 3 to 5 passes only if 3 is the left
                    // gate column. An output or NOT gate that already has an input cannot take
                    // another. Both ends must be gates, because the DataContext casts require it.
                    if ((((LogicalFunctionGate)diagramConnector.BeginItem.DataContext).ColumnIndex == LeftGateZone.Index ||
                         ((LogicalFunctionGate)diagramConnector.EndItem.DataContext).ColumnIndex - ((LogicalFunctionGate)diagramConnector.BeginItem.DataContext).ColumnIndex == 1) &&
                        !(diagramConnector.EndItem.DataContext is LogicalFunctionOutputGate endOutputGate && endOutputGate.Inputs.Any()) &&
                        !(diagramConnector.EndItem.DataContext is LogicalFunctionNotGate endNotGate && endNotGate.Inputs.Any())) {
                        base.OnAddingNewItem(e);
                        // Every added item, accepted or not, gets CanEdit false, which turns off
                        // in-place text editing.
                        e.Item.CanEdit = false;
                        return;
                    }
                }
            }

            // Connectors with a missing end, or that break the column rules, are rejected.
            e.Cancel = true;
        }

        e.Item.CanEdit = false;
    }

    protected override void OnQueryConnectionPoints(DiagramQueryConnectionPointsEventArgs e)
    {
        // The border highlight is always hidden, and only individual connection points may stay
        // visible.
        e.ItemConnectionBorderState = ConnectionElementState.Hidden;

        // Hovering the item at the connector's other end hides all its points, so a gate cannot
        // connect to itself.
        if (Equals(e.OppositeItem, e.HoveredItem)) {
            e.ItemConnectionBorderState = ConnectionElementState.Hidden;
            foreach (var itemConnectionPointState in e.ItemConnectionPointStates) {
                itemConnectionPointState.State = ConnectionElementState.Hidden;
            }
        }

        if (e.OppositeItem is DiagramShape oppositeItemShape &&
            e.HoveredItem is DiagramShape hoveredItemShape) {
            // All points are hidden when the hovered gate is not in a later column than the
            // opposite gate. They are also hidden for input to output, for input to the right gate
            // column, and when the hovered output gate already has an input. These checks mirror
            // the acceptance rules in OnAddingNewItem.
            if (!(((LogicalFunctionGate)oppositeItemShape.DataContext).ColumnIndex < ((LogicalFunctionGate)hoveredItemShape.DataContext).ColumnIndex) ||
                (oppositeItemShape.DataContext is LogicalFunctionInputGate && hoveredItemShape.DataContext is LogicalFunctionOutputGate) ||
                (oppositeItemShape.DataContext is LogicalFunctionInputGate && RightGateZone != null && ((LogicalFunctionGate)hoveredItemShape.DataContext).ColumnIndex == RightGateZone.Index) ||
                (hoveredItemShape.DataContext is LogicalFunctionOutputGate outputGate && outputGate.Inputs.Any())) {
                e.ItemConnectionBorderState = ConnectionElementState.Hidden;
                foreach (var itemConnectionPointState in e.ItemConnectionPointStates) {
                    itemConnectionPointState.State = ConnectionElementState.Hidden;
                }
            }
            else {
                if (((LogicalFunctionGate)oppositeItemShape.DataContext).ColumnIndex < ((LogicalFunctionGate)hoveredItemShape.DataContext).ColumnIndex) {
                    // Otherwise the last connection point is hidden whenever the hovered item has
                    // more than one point.
                    var lastItemConnectionPointStates = e.ItemConnectionPointStates.LastOrDefault();
                    if (e.ItemConnectionPointStates.Count > 1
                        && lastItemConnectionPointStates != null) {
                        lastItemConnectionPointStates.State = ConnectionElementState.Hidden;
                    }
                }
            }
        }

        base.OnQueryConnectionPoints(e);
    }

    protected override void OnQueryItemsAction(DiagramQueryItemsActionEventArgs e)
    {
        switch (e.Action) {
            case ItemsActionKind.CopySelection:
            case ItemsActionKind.CutSelection:
                // Copy and cut are refused here, and the paste shortcut is also cleared in the
                // constructor.
                e.Allow = false;
                break;
        }

        base.OnQueryItemsAction(e);
    }

    protected override void OnItemInitializing(DiagramItemInitializingEventArgs e)
    {
        if (e.Item is DiagramConnector diagramConnector) {
            // Set before the base call so the connector is initialised without an end arrow.
            diagramConnector.EndArrow = null;
        }

        base.OnItemInitializing(e);
    }

    #region Private Methods

    private static Point KeepItInsideZone(ContainerZone zone, MovingItem movingItem)
    {
        var containerTop = zone.Position.Y;
        var containerBottom = zone.Position.Y + zone.Height;

        // X always centres the item horizontally in the zone, whatever the drop point. Example:
        // zone X 100 and width 200 with an item 80 wide gives x = 200 - 40 = 160.
        var x = (zone.Position.X + zone.Width / 2) - movingItem.Item.Width / 2;
        // Fallback Y when the drop point leaves the zone vertically. It is the old Y, so a
        // rejected move keeps the item at its previous vertical position.
        var y = movingItem.OldDiagramPosition.Y;

        // Only the top edge is tested, strictly inside the zone, so the item's bottom may extend
        // below the zone.
        if (movingItem.NewDiagramPosition.Y > containerTop && movingItem.NewDiagramPosition.Y < containerBottom) {
            y = movingItem.NewDiagramPosition.Y;
        }

        return new Point(x, y);
    }

    /// <summary>
    /// Chooses the middle column for a gate by looking at the gates it reads from (Inputs) and the
    /// gates its output connectors lead to. A neighbour in the right column forces left, a
    /// neighbour in the left column forces right, and the right check wins when both apply.
    /// Example: no neighbours, new X 250 and right zone X 300 gives LeftGateZone.
    /// </summary>
    private ContainerZone GetCorrectGateZone(MovingItem movingItem)
    {
        if (RightGateZone == null) {
            return LeftGateZone;
        }

        var inputGates = new List<LogicalFunctionGate>();
        var hasInputParameter = false;

        if (movingItem.Item.DataContext is LogicalFunctionGate selectedLogicalFunctionGate) {
            foreach (var gate in selectedLogicalFunctionGate.Inputs) {
                inputGates.Add(gate);

                if (gate is LogicalFunctionInputGate) {
                    hasInputParameter = true;
                }
            }

            foreach (var outputLogicalFunctionConnector in selectedLogicalFunctionGate.OutputConnectors) {
                inputGates.Add(outputLogicalFunctionConnector.ConnectedTo);
            }
        }

        if (inputGates.Any(cg => cg.ColumnIndex == RightGateZone.Index)) {
            return LeftGateZone;
        }

        if (inputGates.Any(cg => cg.ColumnIndex == LeftGateZone.Index)) {
            return RightGateZone;
        }

        // When the gate reads directly from an input gate, the old X decides, so dragging does not
        // switch its column. Otherwise the drop X decides.
        var oldMiddleGateZoneX = hasInputParameter
            ? movingItem.OldDiagramPosition.X
            : movingItem.NewDiagramPosition.X;

        return oldMiddleGateZoneX < RightGateZone.Position.X ? LeftGateZone : RightGateZone;
    }

    private static bool IsInZone(ContainerZone zone, Point movingItem)
    {
        // A null zone contains nothing, which lets callers pass optional zones directly.
        if (zone == null) {
            return false;
        }

        var containerLeft = zone.Position.X;
        var containerRight = zone.Position.X + zone.Width;
        var containerTop = zone.Position.Y;
        var containerBottom = zone.Position.Y + zone.Height;


        // All four comparisons are strict, so a point on any edge is outside.
        return movingItem.Y > containerTop && movingItem.Y < containerBottom && movingItem.X > containerLeft && movingItem.X < containerRight;
    }

    private DiagramShape GetDeepestDiagramShape()
    {
        if (LogicalFunction != null) {
            // Uses the model's Y, not the shape's. With descending order, gates whose Position is
            // null sort after every gate that has one. The result is null when there is no model,
            // no gate, or no shape for the lowest gate.
            var logicalFunctionGate = LogicalFunction.Gates.OrderByDescending(i => i.Position?.Y).FirstOrDefault();
            if (TryGetDiagramShape(logicalFunctionGate, out var deepestDiagramShape)) {
                return deepestDiagramShape;
            }
        }

        return null;
    }

    private void SetControlsAndPropertiesHeight()
    {
        // Every size is taken from the same CalculatedHeight, so the control, page and zones stay
        // equal in height.
        Height = CalculatedHeight;
        PageSize = new Size(PageSize.Width, CalculatedHeight);

        if (LeftGateZone != null) {
            // Each non-null zone is replaced by a copy with the new height and unchanged index,
            // position and width. A zone starting below Y 0 therefore ends below the page height.
            LeftGateZone = new ContainerZone()
            {
                Height = CalculatedHeight,
                Index = LeftGateZone.Index,
                Position = LeftGateZone.Position,
                Width = LeftGateZone.Width
            };
        }

        if (RightGateZone != null) {
            RightGateZone = new ContainerZone()
            {
                Height = CalculatedHeight,
                Index = RightGateZone.Index,
                Position = RightGateZone.Position,
                Width = RightGateZone.Width
            };
        }

        if (InputZone != null) {
            InputZone = new ContainerZone()
            {
                Height = CalculatedHeight,
                Index = InputZone.Index,
                Position = InputZone.Position,
                Width = InputZone.Width
            };
        }

        if (OutputZone != null) {
            OutputZone = new ContainerZone()
            {
                Height = CalculatedHeight,
                Index = OutputZone.Index,
                Position = OutputZone.Position,
                Width = OutputZone.Width
            };
        }
    }

    /// <summary>
    /// A lower shape replaces the deepest one. When the given shape is the current deepest, it
    /// stays deepest without any other shape being checked, even if it has moved up. With nothing
    /// known, any shape is taken, null included. Example: deepest at Y 400 and a shape moved to 500
    /// makes the new height 800.
    /// </summary>
    private bool UpdateDeepestShape(DiagramShape diagramShape)
    {
        if (_deepestShape != null) {
            if (diagramShape != null && diagramShape.Position.Y > _deepestShape.Position.Y) {
                _deepestShape = diagramShape;
                return true;
            }

            if (_deepestShape.Equals(diagramShape)) {
                return true;
            }
        }
        else {
            _deepestShape = diagramShape;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Full recompute from the model, followed by an unconditional resize.
    /// </summary>
    private void HandleModifiedDeepestShape()
    {
        _deepestShape = GetDeepestDiagramShape();
        SetControlsAndPropertiesHeight();
    }

    private void HandleDeletedDeepestShape(DiagramShape deletedDiagramShape)
    {
        // Only removing the current deepest shape forces a recompute. Other removals leave the
        // height unchanged.
        if (_deepestShape != null && _deepestShape.Equals(deletedDiagramShape)) {
            HandleModifiedDeepestShape();
        }
    }

    /// <summary>
    /// Subscribed only to gates in OnItemsChanged, which the cast in the Position case relies on.
    /// Each case finds the gate's shape by DataContext and does nothing when no shape exists.
    /// </summary>
    private void OnLogicalFunctionGatePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName) {
            case nameof(LogicalFunctionGate.Position): {
                var gate = (LogicalFunctionGate)sender;
                if (gate.Position != null && TryGetDiagramShape(gate, out var diagramShape)) {
                    // Moves the shape and its connectors, then recomputes the deepest shape from
                    // the model, because the moved gate may have been or become the lowest.
                    UpdateDiagramItemPosition(diagramShape, gate.Position.Value);
                    HandleModifiedDeepestShape();
                }

                break;
            }
            case nameof(IInvertibleLogicalFunctionGate.Inverted): {
                if (sender is IInvertibleLogicalFunctionGate gate && TryGetDiagramShape(gate, out var diagramShape)) {
                    // A change of inversion replaces the shape template with the one
                    // LogicalFunctionDiagramHelper gives for the gate.
                    diagramShape.Shape = LogicalFunctionDiagramHelper.GetShape(gate);
                }

                break;
            }
            case nameof(LogicalFunctionVoteGate.VotingNumber): {
                if (sender is LogicalFunctionVoteGate gate && TryGetDiagramShape(gate, out var diagramShape)) {
                    // The shape text is refreshed from DisplayName whenever the voting number
                    // changes.
                    diagramShape.Content = gate.DisplayName;
                }

                break;
            }
            case nameof(LogicalFunctionInputGate.DisplayName): {
                if (sender is LogicalFunctionInputGate gate && TryGetDiagramShape(gate, out var diagramShape)) {
                    diagramShape.Content = gate.DisplayName;
                }

                break;
            }
        }
    }

    /// <summary>
    /// Mirrors the connector's model endpoints and point indexes onto its diagram connector and
    /// reroutes after each change. A missing connector or shape is skipped silently.
    /// </summary>
    private void OnLogicalFunctionConnectorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName) {
            case nameof(LogicalFunctionConnector.ConnectionFromItemPointIndex): {
                var logicalFunctionConnector = (LogicalFunctionConnector)sender;
                if (TryGetDiagramConnector(logicalFunctionConnector, out var diagramConnector)) {
                    diagramConnector.BeginItemPointIndex = logicalFunctionConnector.ConnectionFromItemPointIndex;
                    diagramConnector.UpdateRoute();
                }

                break;
            }
            case nameof(LogicalFunctionConnector.ConnectionToItemPointIndex): {
                var logicalFunctionConnector = (LogicalFunctionConnector)sender;
                if (TryGetDiagramConnector(logicalFunctionConnector, out var diagramConnector)) {
                    diagramConnector.EndItemPointIndex = logicalFunctionConnector.ConnectionToItemPointIndex;
                    diagramConnector.UpdateRoute();
                }

                break;
            }
            case nameof(LogicalFunctionConnector.ConnectedFrom): {
                var logicalFunctionConnector = (LogicalFunctionConnector)sender;
                if (TryGetDiagramConnector(logicalFunctionConnector, out var diagramConnector) &&
                    TryGetDiagramShape(logicalFunctionConnector.ConnectedFrom, out var diagramShape)) {
                    diagramConnector.BeginItem = diagramShape;
                    diagramConnector.UpdateRoute();
                }

                break;
            }
            case nameof(LogicalFunctionConnector.ConnectedTo): {
                var logicalFunctionConnector = (LogicalFunctionConnector)sender;
                if (TryGetDiagramConnector(logicalFunctionConnector, out var diagramConnector) &&
                    TryGetDiagramShape(logicalFunctionConnector.ConnectedTo, out var diagramShape)) {
                    diagramConnector.EndItem = diagramShape;
                    diagramConnector.UpdateRoute();
                }

                break;
            }
        }
    }

    /// <summary>
    /// A device rename refreshes every input gate shape, not only the ones under the renamed
    /// device.
    /// </summary>
    private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(IDevice.Name)) {
            foreach (var item in Items.OfType<DiagramShape>().Where(i => i.DataContext is LogicalFunctionInputGate)) {
                item.Content = ((LogicalFunctionInputGate)item.DataContext).DisplayName;
            }
        }
    }

    /// <summary>
    /// Linear search matching the shape whose DataContext is this exact gate object. The shared
    /// lookups for shapes and connectors cost time proportional to the number of diagram items.
    /// </summary>
    private bool TryGetDiagramShape(ILogicalFunctionGate logicalFunctionGate, out DiagramShape diagramShape)
    {
        diagramShape = Items.OfType<DiagramShape>().FirstOrDefault(i => i.DataContext == logicalFunctionGate);
        return diagramShape != null;
    }

    private bool TryGetDiagramConnector(LogicalFunctionConnector logicalFunctionConnector, out DiagramConnector diagramConnector)
    {
        diagramConnector = Items.OfType<DiagramConnector>().FirstOrDefault(i => i.DataContext == logicalFunctionConnector);
        return diagramConnector != null;
    }

    private static void UpdateDiagramItemPosition(DiagramItem diagramItem, Points.Point2D position)
    {
        // Converts the model point to a WPF point and reroutes attached connectors so their lines
        // follow the shape.
        diagramItem.Position = PointExtension.ToWindowsPoint(position);
        diagramItem.GetAttachedConnectors().ForEach(connector => { connector.UpdateRoute(); });
    }
    #endregion
}
