/*
 * Keeps a machine train's component view models in step with its model. It subscribes to change
 * events on the train's machines, their components, connections, points and point locations, and
 * on each change schedules a debounced rebuild. The rebuild waits briefly for further changes,
 * then on the WPF dispatcher reuses or recreates component view models, wires their connection
 * points, attaches add placeholders to free connectors, lays out positions by walking the
 * connections, and refreshes the toolbars. Machine bar view models are rebuilt separately whenever
 * the machines collection changes.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.AddComponents;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Factory;
using ch.AlraBex.Lantaria.Configurators.Controls.MachineBar;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using MachineComponentDescriptor = ch.AlraBex.Lantaria.Common.Configuration.MachineComponents.MachineComponentDescriptor;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery
{
    /// <summary>
    /// Owns event subscriptions on model objects, so it must be disposed to detach them; its
    /// handlers call back into the view model it was created for.
    /// </summary>
    public class MachineTrainViewModelHelper : IDisposable
    {
        private readonly MachineTrain _machineTrain;
        private readonly MachineTrainViewModel _viewModel;
        /// <summary>
        /// Backing field of MachineComponents; the setter moves all component-level subscriptions
        /// whenever it changes.
        /// </summary>
        private LantariaObservableCollection<MachineComponent> _machineComponents;
        /// <summary>
        /// Monitor used only by UpdateViewModels to tell a waiting rebuild task that a newer one
        /// has arrived.
        /// </summary>
        private readonly object _lock = new object();
        private const int MAX_TIME_WITHOUT_ACTION = 50; // ms; if no action occurs in this time, update items

        /// <summary>
        /// Order matters: MachineComponents is set first so component events are hooked, then the
        /// initial rebuild and bars run, and only then are machine handlers attached to the train
        /// passed in here.
        /// </summary>
        public MachineTrainViewModelHelper(MachineTrain machineTrain, MachineTrainViewModel viewModel)
        {
            _machineTrain = machineTrain;
            _viewModel = viewModel;
            MachineComponents = machineTrain.MachineComponents;
            UpdateViewModels();
            UpdateMachineBars();
            machineTrain.Machines.CollectionChanged += OnMachinesCollectionChanged;
            machineTrain.Machines.ForEach(m => m.MachineComponents.CollectionChanged += OnMachineMachineComponentsCollectionChanged);
        }

        /// <summary>
        /// Returns null when the placeholder has no connected point on either side, so the caller
        /// gets no filter; otherwise it keeps only machine component descriptors that can attach on
        /// the connected side or sides.
        /// </summary>
        public static Func<IElementDescriptor, bool> GetAddMachineComponentFilter(AddComponentViewModel addComponentViewModel)
        {
            Func<IElementDescriptor, bool> filter = null;

            // Connected on both sides, for example a placeholder between two components: the new
            // component needs both backward and forward connections to fit in between.
            if (addComponentViewModel.BackwardConnectionPoints.Any(cp => cp.IsConnected) && addComponentViewModel.ForwardConnectionPoints.Any(cp => cp.IsConnected))
            {
                filter = d => d is MachineComponentDescriptor md && md.BackwardConnections.Any() && md.ForwardConnections.Any();
            }
            else if (addComponentViewModel.BackwardConnectionPoints.Any(cp => cp.IsConnected))
            {
                // A connected backward point means an existing component lies behind the
                // placeholder, so the new component must offer backward connections.
                filter = d => d is MachineComponentDescriptor md && md.BackwardConnections.Any();
            }
            else if (addComponentViewModel.ForwardConnectionPoints.Any(cp => cp.IsConnected))
            {
                filter = d => d is MachineComponentDescriptor md && md.ForwardConnections.Any();
            }

            return filter;
        }

        /// <summary>
        /// Detaches machine handlers through the view model's current train rather than the one
        /// given to the constructor, and the null checks let it run when either is missing.
        /// </summary>
        public void Dispose()
        {
            var machines = _viewModel?.MachineTrain?.Machines;
            if (machines != null)
            {
                machines.CollectionChanged -= OnMachinesCollectionChanged;
                machines.ForEach(m => m.MachineComponents.CollectionChanged -= OnMachineMachineComponentsCollectionChanged);
            }

            // Going through the setter detaches the collection and every tracked component, so
            // pending rebuilds see null and skip their work.
            MachineComponents = null;
        }

        public LantariaObservableCollection<MachineComponent> MachineComponents
        {
            get => _machineComponents;
            // Detaches the old collection before attaching the new one, so no component keeps
            // handlers from both; assigning the same collection again just detaches and reattaches
            // it.
            set
            {
                if (_machineComponents != null)
                {
                    _machineComponents.CollectionChanged -= OnMachineComponentsCollectionChanged;
                    UnregisterMachineComponentChanges(_machineComponents);
                }

                _machineComponents = value;

                if (_machineComponents != null)
                {
                    _machineComponents.CollectionChanged += OnMachineComponentsCollectionChanged;
                    RegisterMachineComponentChanges(_machineComponents);
                }
            }
        }

        /// <summary>
        /// A reset event carries no OldItems, so components removed by a clear are taken from the
        /// collection's ClearedItems to detach them; added and removed items are then handled from
        /// the event args before a rebuild is scheduled.
        /// </summary>
        private void OnMachineComponentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender is LantariaObservableCollection<MachineComponent> mcc)
            {
                UnregisterMachineComponentChanges(mcc.ClearedItems?.OfType<DescribedMachineComponent>());
            }

            UnregisterMachineComponentChanges(e.OldItems?.OfType<DescribedMachineComponent>());
            RegisterMachineComponentChanges(e.NewItems?.OfType<DescribedMachineComponent>());
            UpdateViewModels();
        }

        /// <summary>
        /// Machine bars are always rebuilt from scratch; a selection change only happens when
        /// exactly one machine was added, so adding several at once selects none.
        /// </summary>
        private void OnMachinesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateMachineBars();

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var items = e.NewItems.OfType<Machine>();
                if (items.Count() == 1)
                {
                    _viewModel.SelectMachine(items.Single());
                }
            }

            // Keeps the per-machine component subscription list in step with the machines
            // collection, so bar positions follow component changes inside any machine.
            e.NewItems?.OfType<Machine>().ForEach(m => m.MachineComponents.CollectionChanged += OnMachineMachineComponentsCollectionChanged);
            e.OldItems?.OfType<Machine>().ForEach(m => m.MachineComponents.CollectionChanged -= OnMachineMachineComponentsCollectionChanged);
        }

        /// <summary>
        /// Changes inside a machine's own component list only reposition the bars; the component
        /// view models are rebuilt through the train's collection instead.
        /// </summary>
        private void OnMachineMachineComponentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _viewModel.RefreshMachineBarsPosition();
        }

        /// <summary>
        /// Null is accepted because callers pass e.NewItems?.OfType results; only
        /// DescribedMachineComponent instances are tracked, other component kinds are skipped.
        /// </summary>
        private void RegisterMachineComponentChanges(IEnumerable<MachineComponent> machineComponents)
        {
            if (machineComponents != null)
            {
                foreach (var machineComponent in machineComponents.OfType<DescribedMachineComponent>())
                {
                    RegisterMachineComponentChanges(machineComponent);
                }
            }
        }

        private void UnregisterMachineComponentChanges(IEnumerable<MachineComponent> machineComponents)
        {
            if (machineComponents != null)
            {
                foreach (var machineComponent in machineComponents.OfType<DescribedMachineComponent>())
                {
                    UnregisterMachineComponentChanges(machineComponent);
                }
            }
        }

        /// <summary>
        /// Hooks both connection lists to the same handler, the points and point locations
        /// collections, each existing point location's points, each existing connection's property
        /// changes, and the component's own property changes. UnregisterMachineComponentChanges
        /// must mirror this exactly, or handlers are left behind or doubled.
        /// </summary>
        private void RegisterMachineComponentChanges(DescribedMachineComponent machineComponent)
        {
            machineComponent.BackwardConnections.CollectionChanged += OnConnectionsCollectionChanged;
            machineComponent.ForwardConnections.CollectionChanged += OnConnectionsCollectionChanged;
            machineComponent.Points.CollectionChanged += OnPointsCollectionChanged;
            machineComponent.PointLocations.CollectionChanged += OnPointsLocationsCollectionChanged;

            // Point locations present now are hooked here; ones added later are hooked by
            // OnPointsLocationsCollectionChanged.
            foreach (var pointLocation in machineComponent.PointLocations)
            {
                RegisterPointLocationChange(pointLocation);
            }

            foreach (var connection in machineComponent.BackwardConnections.Concat(machineComponent.ForwardConnections))
            {
                RegisterConnectionChange(connection);
            }

            machineComponent.PropertyChanged += OnMachineComponentChanged;
        }

        private void UnregisterMachineComponentChanges(DescribedMachineComponent machineComponent)
        {
            machineComponent.BackwardConnections.CollectionChanged -= OnConnectionsCollectionChanged;
            machineComponent.ForwardConnections.CollectionChanged -= OnConnectionsCollectionChanged;
            machineComponent.Points.CollectionChanged -= OnPointsCollectionChanged;
            machineComponent.PointLocations.CollectionChanged -= OnPointsLocationsCollectionChanged;

            foreach (var pointLocation in machineComponent.PointLocations)
            {
                UnregisterPointLocationChange(pointLocation);
            }

            foreach (var connection in machineComponent.BackwardConnections.Concat(machineComponent.ForwardConnections))
            {
                UnregisterConnectionChange(connection);
            }

            machineComponent.PropertyChanged -= OnMachineComponentChanged;
        }

        /// <summary>
        /// Point changes inside a location share the handler of the component's own points, so both
        /// only schedule a rebuild.
        /// </summary>
        private void RegisterPointLocationChange(MachineComponentPointLocation machineComponentPointLocation)
        {
            machineComponentPointLocation.Points.CollectionChanged += OnPointsCollectionChanged;
        }

        private void UnregisterPointLocationChange(MachineComponentPointLocation machineComponentPointLocation)
        {
            machineComponentPointLocation.Points.CollectionChanged -= OnPointsCollectionChanged;
        }

        /// <summary>
        /// Only a change of the component's MachineryCoordinates triggers a rebuild; other property
        /// changes are ignored.
        /// </summary>
        private void OnMachineComponentChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MachineryCoordinates")
            {
                UpdateViewModels();
            }
        }

        /// <summary>
        /// Same pattern as OnMachineComponentsCollectionChanged: ClearedItems covers a clear,
        /// NewItems and OldItems cover adds and removals, so every connection in the lists stays
        /// hooked exactly once.
        /// </summary>
        private void OnConnectionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender is LantariaObservableCollection<DescribedMachineComponentConnection> xoc)
            {
                if (xoc.ClearedItems != null)
                {
                    foreach (var item in xoc.ClearedItems.OfType<DescribedMachineComponentConnection>())
                    {
                        UnregisterConnectionChange(item);
                    }
                }
            }

            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.OfType<DescribedMachineComponentConnection>())
                {
                    RegisterConnectionChange(item);
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems.OfType<DescribedMachineComponentConnection>())
                {
                    UnregisterConnectionChange(item);
                }
            }

            UpdateViewModels();
        }

        private void OnPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateViewModels();
        }

        /// <summary>
        /// Uses Cast rather than OfType, so every added or removed item must be a
        /// MachineComponentPointLocation or an InvalidCastException is thrown.
        /// </summary>
        private void OnPointsLocationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.Cast<MachineComponentPointLocation>())
                {
                    RegisterPointLocationChange(item);
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems.Cast<MachineComponentPointLocation>())
                {
                    UnregisterPointLocationChange(item);
                }
            }

            UpdateViewModels();
        }

        private void RegisterConnectionChange(DescribedMachineComponentConnection describedMachineComponentConnection)
        {
            describedMachineComponentConnection.PropertyChanged += OnConnectionChanged;
        }

        private void UnregisterConnectionChange(DescribedMachineComponentConnection describedMachineComponentConnection)
        {
            describedMachineComponentConnection.PropertyChanged -= OnConnectionChanged;
        }

        private void OnConnectionChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateViewModels();
        }

        /// <summary>
        /// Debounces rebuilds: every change runs a new delegate through MonitoredTask.ExecuteTask,
        /// and only the one not followed by another within MAX_TIME_WITHOUT_ACTION performs the
        /// update. Example: changes at 0, 10 and 20 ms start three tasks; the second pulses the
        /// first, the third pulses the second, and only the third times out, at about 70 ms, and
        /// rebuilds once.
        /// </summary>
        private void UpdateViewModels()
        {
            MonitoredTask.ExecuteTask(
                    () =>
                    {
#pragma warning disable HAA0601
                        lock (_lock)
                        {
                            // Wakes any earlier task that is still waiting, so its Wait returns
                            // true and it drops its rebuild in favour of this one.
                            Monitor.PulseAll(_lock);
                            // Wait releases the lock while waiting and returns false only on
                            // timeout, meaning no newer change arrived in that time.
                            if (!Monitor.Wait(_lock, MAX_TIME_WITHOUT_ACTION))
                            {
                                // The rebuild touches view model collections, so it is marshalled
                                // onto the application dispatcher and the lock is held until it
                                // finishes.
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    // Dispose may have cleared MachineComponents while this task
                                    // was waiting.
                                    if (MachineComponents != null)
                                    {
                                        // The steps depend on each other: items must exist before
                                        // connections are wired, positions are computed by walking
                                        // those connections, and toolbars are placed from the
                                        // final positions.
                                        UpdateItems();
                                        UpdateConnections();
                                        UpdatePositions();
                                        UpdateToolBars();
                                    }
                                });
                            }
                        }
#pragma warning restore HAA0601
                    }, nameof(UpdateViewModels));
        }

        private void UpdateItems()
        {
            if (!MachineComponents.Any())
            {
                UpdateItemsWhenEmpty();
            }
            else
            {
                UpdateItemsWhenFilled();
            }
        }

        /// <summary>
        /// With no components the canvas shows only one square add button, and only when adding is
        /// allowed.
        /// </summary>
        private void UpdateItemsWhenEmpty()
        {
            _viewModel.ComponentViewModels.Clear();
            if (_viewModel.AllowAddComponents)
            {
                _viewModel.ComponentViewModels.Add(new AddSquareViewModel { AddCommand = _viewModel.AddComponentCommand });
            }
        }

        /// <summary>
        /// Reuses an existing view model only when it shows the same component and came from the
        /// factory chosen now; if, for example, DisplayExistingProcessings selects another factory,
        /// a new view model replaces it. Everything not kept, including all add placeholders, is
        /// removed at the end, and UpdateConnections recreates the circle placeholders.
        /// </summary>
        private void UpdateItemsWhenFilled()
        {
            var viewModelsThatMustStay = new List<ComponentViewModel>();

            // Cast requires every component in the collection to be a DescribedMachineComponent.
            foreach (var machineComponent in MachineComponents.Cast<DescribedMachineComponent>())
            {
                if (!MachineComponentViewModelFactoryManager.TryGetFactory(machineComponent, _viewModel.DisplayExistingProcessings, out var componentViewModelFactory))
                {
                    throw new InvalidOperationException("No component view model factories found for " + machineComponent);
                }

                var machineComponentViewModel = _viewModel.ComponentViewModels.OfType<MachineComponentViewModel>().FirstOrDefault(vm => vm.MachineComponent.Equals(machineComponent));
                if (machineComponentViewModel == null || !machineComponentViewModel.SourceFactory.Equals(componentViewModelFactory))
                {
                    machineComponentViewModel = componentViewModelFactory.CreateMachineComponentViewModel(machineComponent);
                    machineComponentViewModel.SourceFactory = componentViewModelFactory;
                    machineComponentViewModel.DisplayExistingProcessing = _viewModel.DisplayExistingProcessings;
                    _viewModel.ComponentViewModels.Add(machineComponentViewModel);
                    // A newly created view model takes its selection state from the view model's
                    // selected components.
                    if (_viewModel.SelectedMachineComponents.Contains(machineComponent))
                    {
                        machineComponentViewModel.IsSelected = true;
                    }
                }

                viewModelsThatMustStay.Add(machineComponentViewModel);
            }

            // ToList takes a snapshot so ComponentViewModels can be modified while iterating.
            foreach (var viewModel in _viewModel.ComponentViewModels.Where(vm => !viewModelsThatMustStay.Contains(vm)).ToList())
            {
                _viewModel.ComponentViewModels.Remove(viewModel);

                // Drops selected components that are no longer in the train, so the selection
                // never points at a removed component.
                foreach (var smc in _viewModel.SelectedMachineComponents.Where(smc => !MachineComponents.Contains(smc)).ToList())
                {
                    _viewModel.SelectedMachineComponents.Remove(smc);
                }
            }
        }

        /// <summary>
        /// For each component view model, starts with all its connection points marked free,
        /// connects each point named by a model connection to the matching point of the peer view
        /// model, and attaches an add circle to every point left free. A connection is seen from
        /// both of its ends, so each pair is connected twice.
        /// </summary>
        private void UpdateConnections()
        {
            // ToList snapshots the view models so add circles can be added to ComponentViewModels
            // inside the loop.
            foreach (var mcvm in _viewModel.ComponentViewModels.OfType<MachineComponentViewModel>().ToList())
            {
                var machineComponent = mcvm.MachineComponent;
                var connectorsForConnection = new HashSet<ConnectionPoint>(mcvm.BackwardConnectionPoints.Concat(mcvm.ForwardConnectionPoints));
                foreach (var componentConnection in machineComponent.BackwardConnections)
                {
                    // For a backward connection this component is the target, so its point matches
                    // the To descriptor while the peer is FromComponent, whose forward point
                    // matches the From descriptor; First throws if no point matches.
                    var c1 = mcvm.BackwardConnectionPoints.First(c => c.ConnectionDescriptor.Equals(componentConnection.ToComponentConnectionDescriptor));
                    // Null when the peer component has no view model; the point then stays free
                    // and gets an add circle.
                    var c1vm = _viewModel.ComponentViewModels.OfType<MachineComponentViewModel>().SingleOrDefault(vm => vm.MachineComponent.Equals(componentConnection.FromComponent));
                    if (c1vm != null)
                    {
                        var c2 = c1vm.ForwardConnectionPoints.Single(s => s.ConnectionDescriptor.Equals(componentConnection.FromComponentConnectionDescriptor));
                        ConnectionPoint.Connect(c1, c2);
                        connectorsForConnection.Remove(c1);
                        connectorsForConnection.Remove(c2);
                    }
                }

                // Mirror of the backward loop: this component is the source, so its forward point
                // matches the From descriptor and the peer's backward point matches the To
                // descriptor.
                foreach (var componentConnection in machineComponent.ForwardConnections)
                {
                    var c1 = mcvm.ForwardConnectionPoints.First(c => c.ConnectionDescriptor.Equals(componentConnection.FromComponentConnectionDescriptor));
                    var c1vm = _viewModel.ComponentViewModels.OfType<MachineComponentViewModel>().SingleOrDefault(vm => vm.MachineComponent.Equals(componentConnection.ToComponent));
                    if (c1vm != null)
                    {
                        var c2 = c1vm.BackwardConnectionPoints.Single(s => s.ConnectionDescriptor.Equals(componentConnection.ToComponentConnectionDescriptor));
                        ConnectionPoint.Connect(c1, c2);
                        connectorsForConnection.Remove(c1);
                        connectorsForConnection.Remove(c2);
                    }
                }

                // Add a select/add button
                if (_viewModel.AllowAddComponents)
                {
                    foreach (var connector in connectorsForConnection)
                    {
                        var addComponentViewModel = new AddCircleViewModel();
                        // A free forward connector gets the circle's backward point, placing the
                        // circle ahead of the component; a free backward connector gets its
                        // forward point, placing it behind.
                        var connectorPairDirection = connector.ComponentViewModel.ForwardConnectionPoints.Contains(connector) ?
                            addComponentViewModel.BackwardConnectionPoints.Single() : addComponentViewModel.ForwardConnectionPoints.Single();
                        addComponentViewModel.AddCommand = _viewModel.AddComponentCommand;
                        _viewModel.ComponentViewModels.Add(addComponentViewModel);
                        ConnectionPoint.Connect(connector, connectorPairDirection);
                    }
                }
            }
        }

        /// <summary>
        /// Update the positions of all the ComponentViewModel without updating its parameters and connections
        /// </summary>
        public void UpdatePositions(ComponentViewModel referenceComponentViewModel)
        {
            // The reference keeps its current Left and Top and every other view model is placed
            // relative to it; the returned shift is ignored, so coordinates may become negative.
            var viewModelLocations = new Dictionary<ComponentViewModel, Point>
            {
                [referenceComponentViewModel] = new Point(referenceComponentViewModel.Left, referenceComponentViewModel.Top)
            };

            // Compute the locations of all connected components
            ComputeConnectedComponentLocations(referenceComponentViewModel, viewModelLocations);

            foreach (var componentViewModel in _viewModel.ComponentViewModels)
            {
                // The indexer throws KeyNotFoundException for any view model that cannot be
                // reached through connections from the reference.
                componentViewModel.Top = viewModelLocations[componentViewModel].Y;
                componentViewModel.Left = viewModelLocations[componentViewModel].X;
            }
        }

        /// <summary>
        /// Places the first view model at the origin, lays out everything connected to it, then
        /// subtracts the returned shift. Example: first at (0, 0) and a neighbour computed at
        /// (-120, 30) give a shift of (-120, 0), so they end at (120, 0) and (0, 30), with no
        /// negative coordinate.
        /// </summary>
        public void UpdatePositions()
        {
            var viewModelLocations = new Dictionary<ComponentViewModel, Point>();

            var firstViewModel = _viewModel.ComponentViewModels.FirstOrDefault();
            if (firstViewModel == null)
            {
                return;
            }

            viewModelLocations[firstViewModel] = new Point(0, 0);

            var refPosition = ComputeConnectedComponentLocations(firstViewModel, viewModelLocations);

            // Like the overload above, every view model must be reachable from the first one or
            // the lookup throws.
            foreach (var componentViewModel in _viewModel.ComponentViewModels)
            {
                componentViewModel.Top = viewModelLocations[componentViewModel].Y - refPosition.Y;
                componentViewModel.Left = viewModelLocations[componentViewModel].X - refPosition.X;
            }
        }

        /// <summary>
        /// Depth-first walk over connected points: a neighbour is placed so that both connector
        /// points coincide, at own location plus own offset minus the peer's offset. Example: own
        /// position (0, 0), forward offset (200, 40) and peer backward offset (0, 40) put the peer
        /// at (200, 0). Returns the smallest X and Y of all placed neighbours, never above zero
        /// since the shift starts at (0, 0).
        /// </summary>
        private Point ComputeConnectedComponentLocations(ComponentViewModel componentViewModel, Dictionary<ComponentViewModel, Point> viewModelLocations)
        {
            // Keep track of how far up and left the items have been moved from there original position
            var shiftOffset = new Point(0, 0);
            var componentViewModelLocation = viewModelLocations[componentViewModel];

            // recursively determine all connected component view models and update its position at the same time
            foreach (var connectorPoint in componentViewModel.BackwardConnectionPoints.Concat(componentViewModel.ForwardConnectionPoints))
            {
                if (connectorPoint.IsConnected)
                {
                    var connectedComponentViewModel = connectorPoint.ConnectedConnectionPoint.ComponentViewModel;

                    // View models already placed are skipped, which ends the walk on cycles and
                    // keeps the first position found for each one.
                    if (!viewModelLocations.ContainsKey(connectedComponentViewModel))
                    {
                        var left = componentViewModelLocation.X + (connectorPoint.OffsetX - connectorPoint.ConnectedConnectionPoint.OffsetX);
                        var top = componentViewModelLocation.Y + (connectorPoint.OffsetY - connectorPoint.ConnectedConnectionPoint.OffsetY);
                        viewModelLocations[connectedComponentViewModel] = new Point(left, top);

                        // Track any shifts up/left
                        shiftOffset = new Point(Math.Min(shiftOffset.X, left), Math.Min(shiftOffset.Y, top));

                        // Recursively search further and track any point shift up and the left
                        var thisShiftOffset = ComputeConnectedComponentLocations(connectedComponentViewModel, viewModelLocations);
                        // Combines the minimum found deeper in the walk with this level's, so the
                        // result covers the whole connected group.
                        shiftOffset = new Point(Math.Min(shiftOffset.X, thisShiftOffset.X), Math.Min(shiftOffset.Y, thisShiftOffset.Y));
                    }
                }
            }

            return shiftOffset;
        }

        /// <summary>
        /// Update the toolbar positions.
        /// </summary>
        private void UpdateToolBars()
        {
            // Runs last in the rebuild, after UpdatePositions, so the toolbars, machine bars and
            // processing actions are refreshed against the final component coordinates.
            _viewModel.RefreshToolBarPosition();
            _viewModel.RefreshMachineBarsPosition();
            _viewModel.RefreshProcessingActions();
        }

        /// <summary>
        /// Rebuilds all machine bars from scratch, one per machine of the view model's current
        /// train, in the order of its Machines collection; with no train the list is only cleared.
        /// </summary>
        private void UpdateMachineBars()
        {
            _viewModel.MachineBarViewModels.Clear();
            if (_viewModel.MachineTrain == null)
            {
                return;
            }

            foreach (var machine in _viewModel.MachineTrain.Machines)
            {
                var machineBarViewModel = new MachineBarViewModel(machine, _viewModel.SelectMachineCommand);
                _viewModel.MachineBarViewModels.Add(machineBarViewModel);
                _viewModel.RefreshMachineBarPosition(machineBarViewModel);
            }
        }
    }
}
