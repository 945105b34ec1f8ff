/*
 * Code-behind for a canvas editor of a machine train: it forwards its bindable properties into the
 * view model held by RootContainer and turns mouse input into selection, drag-and-snap moves and a
 * floating add circle. A left press on a component starts a move transaction, and mouse moves
 * update the component's Left and Top. Each move also tries to snap one of the component's
 * connection points onto a nearby point of another component. Release of the left button writes
 * the last successful snap into the machine model and ends the transaction. When no button is
 * held, hovering over a connection between two components inserts a temporary add circle between
 * them, and it is removed again once the mouse leaves that spot.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.AddComponents;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;
using DevExpress.Mvvm;
using ch.AlraBex.Lantaria.Configurators.Common.Controls;
using DevExpress.Xpf.Core;
using ch.AlraBex.Lantaria.MultiSelection;
using SelectionModifier = ch.AlraBex.Lantaria.MultiSelection.SelectionModifier;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery;

public partial class MachineTrainView
{
    /// <summary>
    /// Setting MachineTrain, like every property below, runs a static callback that copies the new
    /// value into the MachineTrainViewModel found as RootContainer.DataContext; that DataContext
    /// must already be set, otherwise the cast or the assignment fails.
    /// </summary>
    public static readonly DependencyProperty MachineTrainProperty = DependencyProperty.Register(
        nameof(MachineTrain),
        typeof(MachineTrain),
        typeof(MachineTrainView),
        new PropertyMetadata(default(MachineTrain), OnMachineTrainChanged));

    /// <summary>
    /// Maximum distance, in MachineComponentsContainer coordinates, between two connection points
    /// for a dragged component to jump onto a target point.
    /// </summary>
    private const double SNAP_DISTANCE = 10;
    /// <summary>
    /// Half-width of the square hover box around a forward connection point; the mouse must be
    /// within this many units on both X and Y to show or keep the add circle.
    /// </summary>
    private const double CONNECTION_POINT_DETECTION_DISTANCE = 5.0;

    /// <summary>
    /// Active drag, created on a left press over a movable component and cleared when the left
    /// button is released.
    /// </summary>
    private MovingTransaction? _movingTransaction;
    /// <summary>
    /// Most recent successful snap of the current drag; applied to the model and cleared on button
    /// release, so only the last snap of a drag counts.
    /// </summary>
    private SnapResult? _lastValidSnapResult;
    /// <summary>
    /// The single add circle currently inserted into the view model, or null when none is shown.
    /// </summary>
    private AddCircleViewModel? _floatingAddCircle;
    /// <summary>
    /// Created on the first HandlePanning call and used afterwards as the reference position for
    /// the next horizontal shift.
    /// </summary>
    private PanningTransaction? _panningTransaction;

    /// <summary>
    /// Pushes the new value into the view model, which holds the state the template binds to.
    /// </summary>
    private static void OnMachineTrainChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.MachineTrain = (MachineTrain)e.NewValue;
    }

    public MachineTrain MachineTrain
    {
        get => (MachineTrain)GetValue(MachineTrainProperty);
        set => SetValue(MachineTrainProperty, value);
    }

    /// <summary>
    /// Pushed into the view model as the same collection instance, so adding to or removing from it
    /// later is seen on both sides.
    /// </summary>
    public static readonly DependencyProperty SelectedMachineComponentsProperty = DependencyProperty.Register(
        nameof(SelectedMachineComponents),
        typeof(ObservableCollection<DescribedMachineComponent>),
        typeof(MachineTrainView),
        new PropertyMetadata(default(ObservableCollection<DescribedMachineComponent>),
            OnSelectedMachineComponentsChanged));

    public ObservableCollection<DescribedMachineComponent> SelectedMachineComponents
    {
        get => (ObservableCollection<DescribedMachineComponent>)GetValue(SelectedMachineComponentsProperty);
        set => SetValue(SelectedMachineComponentsProperty, value);
    }

    private static void OnSelectedMachineComponentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.SelectedMachineComponents = (ObservableCollection<DescribedMachineComponent>)e.NewValue;
    }

    private static void OnIsMultiSelectEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.IsMultiSelectEnabled = (bool)e.NewValue;
    }

    public bool IsMultiSelectEnabled
    {
        get => (bool)GetValue(IsMultiSelectEnabledProperty);
        set => SetValue(IsMultiSelectEnabledProperty, value);
    }

    /// <summary>
    /// Defaults to false, so multi-select stays off until a caller sets it.
    /// </summary>
    public static readonly DependencyProperty IsMultiSelectEnabledProperty = DependencyProperty.Register(
        nameof(IsMultiSelectEnabled),
        typeof(bool),
        typeof(MachineTrainView),
        new PropertyMetadata(false, OnIsMultiSelectEnabledChanged));

    public static readonly DependencyProperty DisplayExistingProcessingsProperty = DependencyProperty.Register(
        nameof(DisplayExistingProcessings),
        typeof(bool),
        typeof(MachineTrainView),
        new PropertyMetadata(false, OnDisplayExistingProcessingsChanged));

    private static void OnDisplayExistingProcessingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.DisplayExistingProcessings = (bool)e.NewValue;
    }

    public bool DisplayExistingProcessings
    {
        get => (bool)GetValue(DisplayExistingProcessingsProperty);
        set => SetValue(DisplayExistingProcessingsProperty, value);
    }

    public static readonly DependencyProperty DisplayProcessingActionsProperty = DependencyProperty.Register(
        nameof(DisplayProcessingActions),
        typeof(bool),
        typeof(MachineTrainView),
        new PropertyMetadata(false, OnDisplayProcessingActionsChanged));

    public bool DisplayProcessingActions
    {
        get => (bool)GetValue(DisplayProcessingActionsProperty);
        set => SetValue(DisplayProcessingActionsProperty, value);
    }

    private static void OnDisplayProcessingActionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.DisplayProcessingActions = (bool)e.NewValue;
    }

    /// <summary>
    /// Defaults to false; while false, OnMouseLeftButtonDown starts no drag.
    /// </summary>
    public static readonly DependencyProperty AllowMoveComponentsProperty = DependencyProperty.Register(
        nameof(AllowMoveComponents),
        typeof(bool),
        typeof(MachineTrainView),
        new PropertyMetadata(false, OnAllowMoveComponentsChanged));

    public bool AllowMoveComponents
    {
        get => (bool)GetValue(AllowMoveComponentsProperty);
        set => SetValue(AllowMoveComponentsProperty, value);
    }

    private static void OnAllowMoveComponentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.AllowMoveComponents = (bool)e.NewValue;
    }

    /// <summary>
    /// Defaults to false; while false, OnCanvasMouseMove shows no add circle.
    /// </summary>
    public static readonly DependencyProperty AllowAddComponentsProperty = DependencyProperty.Register(
        nameof(AllowAddComponents),
        typeof(bool),
        typeof(MachineTrainView),
        new PropertyMetadata(false, OnAllowAddComponentsChanged));

    public bool AllowAddComponents
    {
        get => (bool)GetValue(AllowAddComponentsProperty);
        set => SetValue(AllowAddComponentsProperty, value);
    }

    private static void OnAllowAddComponentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.AllowAddComponents = (bool)e.NewValue;
    }

    /// <summary>
    /// Defaults to Guid.Empty until a caller sets it.
    /// </summary>
    public static readonly DependencyProperty ActionCategoryProperty = DependencyProperty.Register(
        nameof(ActionCategory),
        typeof(Guid),
        typeof(MachineTrainView),
        new PropertyMetadata(default(Guid), OnActionCategoryChanged));

    public Guid ActionCategory
    {
        get => (Guid)GetValue(ActionCategoryProperty);
        set => SetValue(ActionCategoryProperty, value);
    }

    private static void OnActionCategoryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.ActionCategory = (Guid)e.NewValue;
    }

    public static readonly DependencyProperty MachineTrainVerticalAlignmentProperty = DependencyProperty.Register(
        nameof(MachineTrainVerticalAlignment),
        typeof(VerticalAlignment),
        typeof(MachineTrainView),
        new PropertyMetadata(default(VerticalAlignment), OnMachineTrainVerticalAlignmentChanged));

    private static void OnMachineTrainVerticalAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var machineTrainView = (MachineTrainView)d;
        var machineTrainViewModel = (MachineTrainViewModel)machineTrainView.RootContainer.DataContext;
        machineTrainViewModel.MachineTrainVerticalAlignment = (VerticalAlignment)e.NewValue;
    }

    public VerticalAlignment MachineTrainVerticalAlignment
    {
        get => (VerticalAlignment)GetValue(MachineTrainVerticalAlignmentProperty);
        set => SetValue(MachineTrainVerticalAlignmentProperty, value);
    }

    public MachineTrainView() => InitializeComponent();

    /// <summary>
    /// Lifts the dragged element above its siblings by giving the ContentPresenter that hosts it
    /// the highest z-index among all component presenters.
    /// </summary>
    private void BringObjectToFront(FrameworkElement objectToBringToFront)
    {
        var allElements = new List<FrameworkElement>();
        GetAllElements<ComponentViewModel>(MachineComponentsContainer, allElements);

        // Set the Z-index of el to the highest value
        var contentPresenter = (ContentPresenter)objectToBringToFront.TemplatedParent;
        // The ZIndex is set on the templated parent because the panel orders the
        // ContentPresenters, not the elements inside their templates.
        SetZIndexes(allElements, contentPresenter);
    }

    /// <summary>
    /// Same as BringObjectToFront, but finds the hosting element by matching its DataContext; if
    /// the view model has no element yet, nothing changes.
    /// </summary>
    private void BringObjectFromViewModelToFront(ComponentViewModel componentViewModel)
    {
        var allElements = new List<FrameworkElement>();
        GetAllElements<ComponentViewModel>(MachineComponentsContainer, allElements);
        // SingleOrDefault throws when two elements share this DataContext, so each view model must
        // be shown at most once.
        var frameworkElement = allElements.SingleOrDefault(e => e.DataContext == componentViewModel);
        if (frameworkElement is null)
        {
            return;
        }

        SetZIndexes(allElements, frameworkElement);
    }

    /// <summary>
    /// Renumbers z-indexes from zero in list order and gives the chosen element the value after all
    /// others.
    /// </summary>
    private static void SetZIndexes(List<FrameworkElement> allElements, FrameworkElement elementToBringToFront)
    {
        var maxZIndex = 0;
        // The counter advances twice per element; with three other elements, Panel z-indexes
        // become 0, 2 and 4, the extension call gets 1, 3 and 5, and the front element gets 6.
        foreach (var element in allElements.Except([elementToBringToFront]))
        {
            Panel.SetZIndex(element, maxZIndex++);
            element.SetZIndex(maxZIndex++);
        }

        Panel.SetZIndex(elementToBringToFront, maxZIndex);
    }

    /// <summary>
    /// Depth-first walk of the visual tree that collects the outermost elements whose DataContext
    /// is a T.
    /// </summary>
    private static void GetAllElements<T>(FrameworkElement element, ICollection<FrameworkElement> allElements)
    {
        // Recursively iterate through all visual children of theElement that
        // are of type T. Theme control may break the binding, we therefore
        // cannot check membership based on the value of element.DataContext
        var elementsCount = VisualTreeHelper.GetChildrenCount(element);
        for (var i = 0; i < elementsCount; i++)
        {
            var child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;
            // A match is added and its subtree is not searched, so any matching element nested
            // inside it is not collected.
            if (child?.DataContext is T)
            {
                allElements.Add(child);
            }
            else
            {
                GetAllElements<T>(child, allElements);
            }
        }
    }

    /// <summary>
    /// Tries to move the dragged component so its lowest-Order backward point lands on a forward
    /// point of a valid target, and failing that, so its lowest-Order forward point lands on a
    /// backward point; it returns the first point that meets the rules.
    /// </summary>
    private static SnapResult SnapToConnectionPoints(MachineComponentViewModel movingComponentViewModel,
        MachineTrainViewModel machineTrainViewModel)
    {
        var components = GetValidSnapTargets(movingComponentViewModel, machineTrainViewModel);
        // First throws if the component has no backward connection point; OnMouseLeftButtonDown
        // only starts drags on components that have at least one on each side.
        var firstMovingBackwardConnectionPoint = movingComponentViewModel.BackwardConnectionPoints
            .OrderBy(c => c.ConnectionDescriptor.Order).First();
        // Distance to the point this backward point is connected to right now; a snap is allowed
        // only once the drag has pulled the component more than SNAP_DISTANCE away from that
        // partner.
        var firstOriginalBackwardConnectionPointDistance = ComputeDistance(firstMovingBackwardConnectionPoint,
            firstMovingBackwardConnectionPoint.ConnectedConnectionPoint);
        // The current partner is excluded, so the component cannot snap back onto the point it
        // already joins.
        foreach (var connectionPointViewModel in components.SelectMany(c => c.ForwardConnectionPoints)
                     .Except([firstMovingBackwardConnectionPoint.ConnectedConnectionPoint]))
        {
            // A component with several backward points may only attach to a target point whose
            // Order is 1.
            if (movingComponentViewModel.BackwardConnectionPoints.Count() > 1 &&
                connectionPointViewModel.ConnectionDescriptor.Order != 1)
            {
                continue;
            }

            var diffX = firstMovingBackwardConnectionPoint.X - connectionPointViewModel.X;
            var diffY = firstMovingBackwardConnectionPoint.Y - connectionPointViewModel.Y;
            var distance = ComputeDistance(firstMovingBackwardConnectionPoint, connectionPointViewModel);
            // Example: moving point at (103, 40), target at (100, 44); diff is (3, -4), distance 5
            // < 10, so the component shifts by (-3, +4) and the two points coincide.
            if (distance < SNAP_DISTANCE && firstOriginalBackwardConnectionPointDistance > SNAP_DISTANCE)
            {
                movingComponentViewModel.Left -= diffX;
                movingComponentViewModel.Top -= diffY;
                // Rewires the connections in the view model so the moving point now joins the
                // target point.
                movingComponentViewModel.HandleConnectionsOnBackwardMove(connectionPointViewModel,
                    firstMovingBackwardConnectionPoint);
                // Lets the view model reposition the other components after the move.
                machineTrainViewModel.UpdateComponentsPositions(movingComponentViewModel);
                return new SnapResult(true, movingComponentViewModel, connectionPointViewModel);
            }
        }

        // Forward pass, the mirror of the backward pass: it is only reached when no backward snap
        // succeeded, and it checks the same distance rules.
        var firstMovingForwardConnectionPoint =
            movingComponentViewModel.ForwardConnectionPoints.OrderBy(c => c.ConnectionDescriptor.Order).First();
        firstOriginalBackwardConnectionPointDistance = ComputeDistance(firstMovingForwardConnectionPoint,
            firstMovingForwardConnectionPoint.ConnectedConnectionPoint);
        foreach (var connectionPointViewModel in components.SelectMany(c => c.BackwardConnectionPoints)
                     .Except([firstMovingForwardConnectionPoint.ConnectedConnectionPoint]))
        {
            if (movingComponentViewModel.ForwardConnectionPoints.Count() > 1 &&
                connectionPointViewModel.ConnectionDescriptor.Order != 1)
            {
                continue;
            }

            var diffX = firstMovingForwardConnectionPoint.X - connectionPointViewModel.X;
            var diffY = firstMovingForwardConnectionPoint.Y - connectionPointViewModel.Y;
            var distance = ComputeDistance(firstMovingForwardConnectionPoint, connectionPointViewModel);
            if (distance < SNAP_DISTANCE && firstOriginalBackwardConnectionPointDistance > SNAP_DISTANCE)
            {
                movingComponentViewModel.Left -= diffX;
                movingComponentViewModel.Top -= diffY;
                movingComponentViewModel.HandleConnectionsOnForwardMove(connectionPointViewModel,
                    firstMovingForwardConnectionPoint);
                machineTrainViewModel.UpdateComponentsPositions(movingComponentViewModel);
                return new SnapResult(true, movingComponentViewModel, connectionPointViewModel);
            }
        }

        // No point within range; the caller keeps the component where the mouse put it.
        return new SnapResult(false, null, null);
    }

    /// <summary>
    /// Euclidean distance between two connection points; for points 3 apart on X and 4 on Y it
    /// returns 5.
    /// </summary>
    private static double ComputeDistance(ConnectionPoint connectionPointA, ConnectionPoint connectionPointB)
    {
        var diffX = connectionPointA.X - connectionPointB.X;
        var diffY = connectionPointA.Y - connectionPointB.Y;

        return Math.Sqrt(
            Math.Pow(Math.Abs(diffX), 2) +
            Math.Pow(Math.Abs(diffY), 2)
        );
    }

    /// <summary>
    /// Picks which components the dragged component may snap onto.
    /// </summary>
    private static IEnumerable<MachineComponentViewModel> GetValidSnapTargets(
        MachineComponentViewModel movingComponentViewModel, MachineTrainViewModel machineTrainViewModel)
    {
        // If the Machine Component only allows one connection, then we may freely move it around to any other Machine
        // Component. With more than one connection, moving another Machine Component would cause a track split...
        if (movingComponentViewModel.BackwardConnectionPoints.Count() == 1 &&
            movingComponentViewModel.ForwardConnectionPoints.Count() == 1)
        {
            // With exactly one backward and one forward point, every other machine component is a
            // candidate.
            return machineTrainViewModel.ComponentViewModels.OfType<MachineComponentViewModel>()
                .Except([movingComponentViewModel]).ToList();
        }

        // Otherwise only components reachable through the connections of the first backward and
        // first forward points are candidates, gathered into one shared list.
        var allConnectedMachineComponents = new List<MachineComponentViewModel>();
        GetAllConnectedMachineComponent(
            movingComponentViewModel.BackwardConnectionPoints.OrderBy(cp => cp.ConnectionDescriptor.Order).First(),
            allConnectedMachineComponents);
        GetAllConnectedMachineComponent(
            movingComponentViewModel.ForwardConnectionPoints.OrderBy(cp => cp.ConnectionDescriptor.Order).First(),
            allConnectedMachineComponents);
        return allConnectedMachineComponents;
    }

    /// <summary>
    /// Recursive walk along connections that adds each machine component reached into the
    /// collection.
    /// </summary>
    private static void GetAllConnectedMachineComponent(ConnectionPoint connectionPoint,
        ICollection<MachineComponentViewModel> machineComponentViewModels)
    {
        // Unconnected points end the walk on that branch.
        if (!connectionPoint.IsConnected)
        {
            return;
        }

        // The Contains check stops the walk on components already collected, so cycles and shared
        // neighbours do not loop or duplicate; non-machine components, such as an add circle, end
        // the branch.
        if (connectionPoint.ConnectedConnectionPoint.ComponentViewModel is MachineComponentViewModel
                machineComponentViewModel &&
            !machineComponentViewModels.Contains(machineComponentViewModel))
        {
            machineComponentViewModels.Add(machineComponentViewModel);
            // Continues through all the neighbour's other points, skipping the point the walk just
            // arrived on.
            machineComponentViewModel.BackwardConnectionPoints
                .Concat(machineComponentViewModel.ForwardConnectionPoints)
                .Except([connectionPoint.ConnectedConnectionPoint])
                .ForEach(cp => GetAllConnectedMachineComponent(cp, machineComponentViewModels));
        }
    }

    /// <summary>
    /// Moves the dragged component with the mouse, then tries to snap it.
    /// </summary>
    private void HandleMovingObject(Point currentMousePosition, MachineTrainViewModel machineTrainViewModel)
    {
        if (_movingTransaction!.MovingObject.DataContext is MachineComponentViewModel movingComponentViewModel)
        {
            // New position is the start position plus the mouse delta; start mouse (100, 50),
            // start object (200, 80), current mouse (130, 60) gives Left 230 and Top 90.
            movingComponentViewModel.Left = currentMousePosition.X - _movingTransaction.StartMousePosition.X +
                                            _movingTransaction.StartObjectPosition.X;
            movingComponentViewModel.Top = currentMousePosition.Y - _movingTransaction.StartMousePosition.Y +
                                           _movingTransaction.StartObjectPosition.Y;

            // Snapping may change Left and Top again and rewire connections.
            var snapResult = SnapToConnectionPoints(movingComponentViewModel, machineTrainViewModel);
            if (snapResult.SnapSuccess)
            {
                // The snapped state is committed and the drag restarts from the current mouse
                // position, so later mouse deltas are measured from here.
                _movingTransaction.IsPositionValid = true;
                _lastValidSnapResult = snapResult;
                _movingTransaction.Commit();
                _movingTransaction = new MovingTransaction(_movingTransaction.MovingObject, currentMousePosition);
            }
        }
    }

    /// <summary>
    /// Shifts every component horizontally by the mouse's X movement since the previous call; the
    /// first call only records the start position.
    /// </summary>
    private void HandlePanning(Point currentMousePosition, MachineTrainViewModel machineTrainViewModel)
    {
        if (_panningTransaction is null)
        {
            _panningTransaction = new PanningTransaction(currentMousePosition);
            return;
        }

        // Example: previous mouse X 100, current X 112, so every component's Left grows by 12.
        machineTrainViewModel.ComponentViewModels.ForEach(vm =>
            vm.Left += currentMousePosition.X - _panningTransaction.MousePosition.X);
        _panningTransaction.MousePosition = currentMousePosition;
    }

    /// <summary>
    /// Puts a temporary add circle between a forward point and the backward point it is connected
    /// to, by connecting the circle to both.
    /// </summary>
    private void AddFloatingAddCircle(MachineTrainViewModel machineTrainViewModel,
        ConnectionPoint forwardConnectionPoint, ConnectionPoint backwardConnectionPoint)
    {
        // Only one floating circle is supported; a second call before RemoveFloatingAddCircle
        // throws.
        if (_floatingAddCircle is not null)
        {
            throw new InvalidOperationException("Cannot handle more than one floating \"Add Circle\"");
        }

        // The circle reuses the view model's AddComponentCommand, so clicking it adds a component
        // at this connection.
        _floatingAddCircle = new AddCircleViewModel { AddCommand = machineTrainViewModel.AddComponentCommand };

        // The circle's backward point joins the forward point and its forward point joins the
        // backward point, so it now sits in the chain between them.
        ConnectionPoint.Connect(_floatingAddCircle.BackwardConnectionPoints.Single(), forwardConnectionPoint);
        ConnectionPoint.Connect(_floatingAddCircle.ForwardConnectionPoints.Single(), backwardConnectionPoint);

        machineTrainViewModel.ComponentViewModels.Add(_floatingAddCircle);

        // Centres the circle on the forward point; for a circle 20 wide at X 50, Left becomes 40.
        _floatingAddCircle.Left = forwardConnectionPoint.X - _floatingAddCircle.Width / 2;
        _floatingAddCircle.Top = forwardConnectionPoint.Y - _floatingAddCircle.Height / 2;
        BringObjectFromViewModelToFront(_floatingAddCircle);
    }

    /// <summary>
    /// Undoes AddFloatingAddCircle by reconnecting the two points the circle was between, then
    /// removing it.
    /// </summary>
    private void RemoveFloatingAddCircle(MachineTrainViewModel machineTrainViewModel)
    {
        // If the circle is no longer in the collection, the connections are left as they are and
        // only the field is cleared.
        if (machineTrainViewModel.ComponentViewModels.Contains(_floatingAddCircle))
        {
            var forwardConnectionPoint = _floatingAddCircle!.BackwardConnectionPoints.Single().ConnectedConnectionPoint;
            var backwardConnectionPoint = _floatingAddCircle.ForwardConnectionPoints.Single().ConnectedConnectionPoint;
            if (forwardConnectionPoint is not null && backwardConnectionPoint is not null)
            {
                // Both neighbours must still be set before they are joined again.
                ConnectionPoint.Connect(forwardConnectionPoint, backwardConnectionPoint);
            }

            machineTrainViewModel.ComponentViewModels.Remove(_floatingAddCircle);
        }

        // Cleared in every case, so a new circle can be added on the next hover.
        _floatingAddCircle = null;
    }

    /// <summary>
    /// Walks up the logical Parent chain from the clicked element until it finds a
    /// MachineComponentViewModel DataContext.
    /// </summary>
    private static bool TryGetMachineComponentFromElement(FrameworkElement frameworkElement,
        out MachineComponentViewModel machineComponentViewModel)
    {
        var lookItem = frameworkElement;
        // The search also stops at the first element whose DataContext is null, even if an
        // ancestor further up has one.
        while (lookItem?.DataContext is not null)
        {
            if (lookItem.DataContext is MachineComponentViewModel result)
            {
                machineComponentViewModel = result;
                return true;
            }

            // Parent is the logical parent; an element without one, or whose parent is not a
            // FrameworkElement, ends the search.
            lookItem = lookItem.Parent as FrameworkElement;
        }

        // The out value is null whenever the method returns false.
        machineComponentViewModel = null!;
        return false;
    }

    /// <summary>
    /// Drives both dragging and the hover add circle from mouse movement on the canvas.
    /// </summary>
    private void OnCanvasMouseMove(object sender, MouseEventArgs e)
    {
        // Ignores events raised from other senders so positions are always in canvas coordinates.
        if (!object.Equals(sender, MachineComponentsContainer))
        {
            return;
        }

        var machineTrainViewModel = (MachineTrainViewModel)MachineComponentsContainer.DataContext;

        var currentMousePosition = e.GetPosition(MachineComponentsContainer);

        // With the left button held, only an active drag matters; the add circle is handled only
        // when the button is up.
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            if (_movingTransaction is not null)
            {
                HandleMovingObject(currentMousePosition, machineTrainViewModel);
                return;
            }
        }
        else if (AllowAddComponents)
        {
            // Handle the Add Circle
            if (_floatingAddCircle is null)
            {
                // Looks for the first forward point joined to another machine component whose
                // hover box contains the mouse; with a point at (50, 50), the mouse at (54, 46)
                // matches but (56, 50) does not.
                var foundConnectionPoint = machineTrainViewModel.ComponentViewModels
                    .OfType<MachineComponentViewModel>().SelectMany(c => c.ForwardConnectionPoints)
                    .Where(cp => cp.IsConnectedToMachineComponent)
                    .FirstOrDefault(cp =>
                        Math.Abs(cp.X - currentMousePosition.X) <= CONNECTION_POINT_DETECTION_DISTANCE &&
                        Math.Abs(cp.Y - currentMousePosition.Y) <= CONNECTION_POINT_DETECTION_DISTANCE);

                if (foundConnectionPoint is not null)
                {
                    // The point on the far side of the connection becomes the circle's forward
                    // neighbour.
                    var secondForwardConnectionPoint = foundConnectionPoint.ConnectedConnectionPoint;
                    AddFloatingAddCircle(machineTrainViewModel, foundConnectionPoint, secondForwardConnectionPoint);
                }
            }
            else
            {
                // The forward point the circle was placed on, read back through the circle's
                // backward connection.
                var secondForwardConnectionPoint = _floatingAddCircle.BackwardConnectionPoints.Single()
                    .ConnectedConnectionPoint;
                // Leaving the hover box on either axis removes the circle.
                if (Math.Abs(secondForwardConnectionPoint.X - currentMousePosition.X) >
                    CONNECTION_POINT_DETECTION_DISTANCE
                    ||
                    Math.Abs(secondForwardConnectionPoint.Y - currentMousePosition.Y) >
                    CONNECTION_POINT_DETECTION_DISTANCE)
                {
                    RemoveFloatingAddCircle(machineTrainViewModel);
                }
            }
        }
    }

    private void OnCanvasMouseWheel(object sender, MouseWheelEventArgs e)
    {
    }

    /// <summary>
    /// Single clicks on the root container select components; clicks outside any component clear
    /// the selection.
    /// </summary>
    private void OnRootContainerMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Double and further clicks are ignored, so they neither select nor clear.
        if (e.ClickCount != 1)
        {
            return;
        }

        if (e.OriginalSource is FrameworkElement frameworkElement &&
            TryGetMachineComponentFromElement(frameworkElement, out var machineComponent))
        {
            SelectionModifier selectionModifiers;

            // Holding SHIFT adds a range of components to selection
            if (KeyboardHelper.IsShiftKeyPressed())
            {
                // Shift is checked first, so Shift+Ctrl counts as a range selection.
                selectionModifiers = SelectionModifier.MultipleAdjacent;
            }
            // Holding CTRL toggles selection
            else if (KeyboardHelper.IsCtrlKeyPressed())
            {
                selectionModifiers = SelectionModifier.MultipleIndividual;
            }
            else
            {
                selectionModifiers = SelectionModifier.None;
            }

            var machineTrainViewModel = (MachineTrainViewModel)RootContainer.DataContext;
            // Selection is changed by the view model command, which gets the clicked component and
            // the modifier.
            machineTrainViewModel.SelectMachineComponentCommand.Execute(new MachineSelectionTarget
                { SelectionModifiers = selectionModifiers, TargetComponent = machineComponent.MachineComponent });
        }
        else
        {
            // A click on empty space or on an element without a machine component clears the
            // selection.
            UnselectAllComponents();
        }
    }

    /// <summary>
    /// A left press either runs an add command or starts dragging a component.
    /// </summary>
    private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // An add element runs its command when allowed and never starts a drag.
        if (sender is FrameworkElement { DataContext: AddComponentViewModel addComponentViewModel })
        {
            if (addComponentViewModel.AddCommand.CanExecute(addComponentViewModel))
            {
                addComponentViewModel.AddCommand.Execute(addComponentViewModel);
            }

            return;
        }

        // No drag when moving is disabled, when the sender is not a machine component element, or
        // when the component is a system component.
        if (!AllowMoveComponents || sender is not FrameworkElement
                {
                    DataContext: MachineComponentViewModel machineComponentViewModel
                } frameworkElement ||
            DescribedMachineComponentHelper.IsSystemComponent(machineComponentViewModel.MachineComponent))
        {
            return;
        }

        // Snapping reads the first backward and the first forward point, so a component without
        // points on both sides is not movable.
        if (!machineComponentViewModel.BackwardConnectionPoints.Any() ||
            !machineComponentViewModel.ForwardConnectionPoints.Any())
        {
            return;
        }

        // The start mouse position is taken in canvas coordinates to match OnCanvasMouseMove.
        _movingTransaction = new MovingTransaction(frameworkElement, e.GetPosition(MachineComponentsContainer));
        BringObjectToFront(frameworkElement);
    }

    /// <summary>
    /// Clears the selection through the view model command if the command allows it.
    /// </summary>
    private void UnselectAllComponents()
    {
        var machineTrainViewModel = (MachineTrainViewModel)RootContainer.DataContext;
        if (machineTrainViewModel.UnselectAllComponentsCommand.CanExecute(null))
        {
            machineTrainViewModel.UnselectAllComponentsCommand.Execute(null);
        }
    }

    /// <summary>
    /// Runs on button release, so the result of the drag is written before the transaction ends.
    /// </summary>
    private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        if (_lastValidSnapResult is not null && _lastValidSnapResult.SnapSuccess)
        {
            // The move in the model uses the last successful snap: the moved component, the
            // component that owns the target point, and that point's descriptor.
            DescribedMachineComponentHelper.MoveComponent(_lastValidSnapResult.MovedComponent.MachineComponent,
                (_lastValidSnapResult.TargetConnectionPoint.ComponentViewModel as MachineComponentViewModel)
                .MachineComponent, _lastValidSnapResult.TargetConnectionPoint.ConnectionDescriptor);
            _lastValidSnapResult = null;
        }

        // Commits any remaining movement and ends the drag; with no active drag this does nothing.
        _movingTransaction?.Commit();
        _movingTransaction = null;
    }
}
