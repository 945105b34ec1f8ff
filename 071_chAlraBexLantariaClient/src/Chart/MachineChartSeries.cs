/*
 * Keeps, for one machine, the time intervals during which its states are true, and lays them out
 * on chart lines. Add, remove, update, clear and rebuild events from MachineData pass only state
 * items whose value equals the machine-state True value. These are grouped by entity identifier
 * into one MachineStateEntityChartSeries per entity, held in a dictionary. After each change, a
 * first-fit pass gives every entity series, in state-name order, the lowest line where it overlaps
 * nothing, offset by the starting line index. It then pushes the line count to the adapter and
 * raises ItemsModified. Handlers change the dictionary under _lock through the chart control's
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class MachineChartSeries : ChartSeries, IComparable<MachineChartSeries>
    {
        #region Fields
        /// <summary>
        /// Guards the entity dictionary and the starting line index, and is held while the chart
        /// control runs each Invoke body, so handler changes and relayouts cannot interleave.
        /// </summary>
        private readonly object _lock = new object();
        private readonly TrendChart _machineryChart;
        private int _startingLineIndex;
        /// <summary>
        /// Lets the first assignment of StartingLineIndex go through even when it equals the
        /// default 0, so the adapter always gets one value.
        /// </summary>
        private bool _isStartingLineIndexInitialized;
        /// <summary>
        /// Holds one entry per entity that has true state items. An entry is removed and disposed
        /// once a removal leaves it empty, and all entries go on clear, rebuild or dispose.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntityIdentifier, MachineStateEntityChartSeries> _stateEntitiesDictionary =
            new Dictionary<ILantariaStateEntityIdentifier, MachineStateEntityChartSeries>();

        private readonly IMachineChartSeriesAdapter _machineChartSeriesAdapter;
        #endregion

        #region Events
        public event EventHandler ItemsModified;
        #endregion

        #region Properties
        public override IChartSeriesAdapter ChartSeriesAdapter => _machineChartSeriesAdapter;

        public MachineData MachineData { get; }

        /// <summary>
        /// Moves already placed entity series by the change rather than redoing the layout. For
        /// example, going from 3 to 5 calls MoveLineIndex(2) on each series. Later layouts add the
        /// new value to every local line index. The equality shortcut is checked before the lock is
        /// taken.
        /// </summary>
        public int StartingLineIndex
        {
            set
            {
                if (_startingLineIndex == value && _isStartingLineIndexInitialized)
                {
                    return;
                }

                lock (_lock)
                {
                    _isStartingLineIndexInitialized = true;

                    var deltaVariation = value - _startingLineIndex;

                    _startingLineIndex = value;

                    UpdateLineIndexes(deltaVariation);
                    _machineChartSeriesAdapter.StartingLineIndex = value;
                }

            }
        }

        private int _linesCount;

        /// <summary>
        /// Number of lines the last layout used; the adapter is told only when it changes.
        /// </summary>
        public int LinesCount
        {
            get => _linesCount;
            private set
            {
                if (_linesCount == value)
                {
                    return;
                }

                _linesCount = value;
                _machineChartSeriesAdapter.LinesCount = value;
            }
        }

        public int MachineIndex
        {
            set => _machineChartSeriesAdapter.MachineIndex = value;
        }

        public TrendChart TrendChart => _machineryChart;

        public override Chart Chart => _machineryChart;

        /// <summary>
        /// Visibility and selection are not handled here; both accessors throw
        /// NotSupportedException.
        /// </summary>
        public override bool Visible
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override bool Selected
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        #endregion

        #region Construction and Cleanup

        /// <summary>
        /// The adapter must exist before InitializeMachineUnitStates, because the first layout sets
        /// LinesCount, which writes to the adapter. Events are registered last, so the initial load
        /// finishes before live changes arrive.
        /// </summary>
        public MachineChartSeries(TrendChart machineryChart, MachineData machineData, PlotDisplayMode displayMode)
            : base(machineData, ChartSeriesBaselineMode.Measure)
        {
            _machineryChart = machineryChart;

            MachineData = machineData;

            _machineChartSeriesAdapter =
                ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter<IMachineChartSeriesAdapter>(null, this, displayMode);

            InitializeMachineUnitStates();

            RegisterMachineDataEvents();
        }

        public override void HandleApplySlowRollCompensationChanged()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Unregistering first stops handlers from running during teardown. Entity series are then
        /// disposed on the owner's thread via InvokeIfRequired, before the adapter itself is
        /// disposed.
        /// </summary>
        public override void Dispose()
        {
            UnregisterMachineDataEvents();
            _machineryChart.Owner.InvokeIfRequired(RemoveAllMachineStates);
            _machineChartSeriesAdapter.Dispose();
        }

        #endregion

        #region IComparable<MachineChartSeries> Members

        /// <summary>
        /// Orders machines by the ordinal, case-sensitive comparison of their state group owner
        /// names.
        /// </summary>
        public int CompareTo(MachineChartSeries other)
        {
            return String.Compare(MachineData.MachinerySeries.StateGroupOwner.Name, other.MachineData.MachinerySeries.StateGroupOwner.Name, StringComparison.Ordinal);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Recomputes the distinguishing name and pushes it to the adapter and to every tracked
        /// entity series, so all labels stay consistent.
        /// </summary>
        public void UpdateMachineName()
        {
            var machineManifest = GetMachineName();
            _machineChartSeriesAdapter.UpdateMachineName(machineManifest);
            foreach (var machineStateEntityChartSeries in _stateEntitiesDictionary.Values)
            {
                machineStateEntityChartSeries.UpdateMachineName(machineManifest);
            }
        }
        #endregion

        #region Protected Methods

        protected override void HandleBaselineModeChanged()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Private Methods

        private string GetMachineName() => _machineryChart.HierarchicalNameManager.GetDifferentiationPart(MachineData.MachinerySeries.HierarchicalNamedNode);
        private static readonly Logger _logger = LoggerProvider.GetLogger();

        #region Events Handling

        private void RegisterMachineDataEvents()
        {
            MachineData.StateItemsAdded += OnMachineDataStateItemsAdded;
            MachineData.StateItemsRemoved += OnMachineDataStateItemsRemoved;
            MachineData.StateItemsUpdated += OnMachineDataStateItemsUpdated;
            MachineData.StateItemsCleared += OnMachineDataStateItemsCleared;
            MachineData.Rebuilt += OnMachineDataRebuilt;
        }

        private void UnregisterMachineDataEvents()
        {
            MachineData.StateItemsAdded -= OnMachineDataStateItemsAdded;
            MachineData.StateItemsRemoved -= OnMachineDataStateItemsRemoved;
            MachineData.StateItemsUpdated -= OnMachineDataStateItemsUpdated;
            MachineData.StateItemsCleared -= OnMachineDataStateItemsCleared;
            MachineData.Rebuilt -= OnMachineDataRebuilt;
        }

        /// <summary>
        /// Used at construction and on Rebuilt: drops every entity series on the control thread,
        /// then reloads all state items of this machine. When ChartControl is null, both the
        /// removal and the additions are skipped.
        /// </summary>
        private void InitializeMachineUnitStates()
        {
            _machineryChart.ChartControl?.Invoke(RemoveAllMachineStates);
            AddStateItems(MachineData.MachinerySeries.GetAllStateItemsForSpecificMachine());
        }

        private void OnMachineDataStateItemsAdded(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args) => AddStateItems(args.Items);

        private void AddStateItems(IEnumerable<ILantariaStateItem> stateItems)
        {
            // The Where is lazy: it is enumerated inside the Invoke and again by Any below. Items
            // not equal to True are ignored, so an event with only such items causes no relayout
            // and no ItemsModified.
            var filtereredStateItems = stateItems.Where(s => Object.Equals(s.StateValue, StatesDefinitionProvider.MachineState.True));
            lock (_lock)
            {
                _machineryChart.ChartControl?.Invoke(() =>
                {
                    var machineName = GetMachineName();
                    // One series per entity. A new one takes its state name from the first item's
                    // configuration name and its machine name from the value read once above.
                    foreach (var groupedItems in filtereredStateItems.GroupBy(i => i.EntityIdentifier))
                    {
                        if (!_stateEntitiesDictionary.TryGetValue(groupedItems.Key, out var machineStateEntityChartSeries))
                        {
                            _logger.Debug("Start tracking {stateItemKey}", groupedItems.Key);
                            machineStateEntityChartSeries = new MachineStateEntityChartSeries(_machineryChart, MachineData, groupedItems.First().Configuration.Name, machineName);
                            _stateEntitiesDictionary.Add(groupedItems.Key, machineStateEntityChartSeries);
                        }
                        machineStateEntityChartSeries.AddStateItems(groupedItems);
                    }
                });
            }

            // The relayout runs after the lock is released; HandleItemsModified takes it again
            // itself.
            if (!filtereredStateItems.Any()) 
                return;

            HandleItemsModified();
            NotifyItemsModified();
        }

        private void OnMachineDataStateItemsRemoved(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args) => RemoveStateItems(args.Items);

        /// <summary>
        /// Clears each series' items before disposing it, then empties the dictionary. It always
        /// relayouts and notifies, so LinesCount drops to 0 even if nothing was tracked.
        /// </summary>
        private void OnMachineDataStateItemsCleared(StateItemCollection sender, EventArgs args)
        {
            lock (_lock)
            {
                _machineryChart.ChartControl?.Invoke(() =>
                {
                    _stateEntitiesDictionary.Values.ForEach(machineStateEntityChartSeries => { machineStateEntityChartSeries.ClearStateItems();
                        machineStateEntityChartSeries
                            .Dispose(); });
                    _stateEntitiesDictionary.Clear();
                });
            }

            HandleItemsModified();
            NotifyItemsModified();
        }

        /// <summary>
        /// Groups for entities not being tracked are ignored. A series that becomes empty stops
        /// being tracked and is disposed, which can reduce the line count at the next layout.
        /// </summary>
        private void RemoveStateItems(IEnumerable<ILantariaStateItem> stateItems)
        {
            var filteredStateItems = stateItems.Where( s => Object.Equals( s.StateValue , StatesDefinitionProvider.MachineState.True));
            lock (_lock)
            {
                _machineryChart.ChartControl?.Invoke(() =>
                {
                    foreach (var stateItemByEntityGroup in filteredStateItems.GroupBy(i => i.EntityIdentifier))
                    {
                        if (_stateEntitiesDictionary.TryGetValue(stateItemByEntityGroup.Key, out var machineStateEntityChartSeries))
                        {
                            machineStateEntityChartSeries.RemoveStateItems(stateItemByEntityGroup);
                            if (machineStateEntityChartSeries.IsEmpty)
                            {
                                _logger.Debug("Stop tracking {stateItemKey}", stateItemByEntityGroup.Key);
                                _stateEntitiesDictionary.Remove(stateItemByEntityGroup.Key);
                                machineStateEntityChartSeries.Dispose();
                            }
                        }
                    }
                });
            }

            if (!filteredStateItems.Any()) 
                return;

            HandleItemsModified();
            NotifyItemsModified();
        }

        private void OnMachineDataStateItemsUpdated(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args) => UpdateStateItems(args.Items);

        /// <summary>
        /// Only updates entities already tracked. An update for an unknown entity never creates a
        /// series, and nothing is done while the dictionary is empty.
        /// </summary>
        private void UpdateStateItems(IEnumerable<ILantariaStateItem> stateItems)
        {
            var filtereredStateItems = stateItems.Where(s => Object.Equals(s.StateValue, StatesDefinitionProvider.MachineState.True));

            lock (_lock)
            {
                _machineryChart.ChartControl?.Invoke(() =>
                {
                    if (_stateEntitiesDictionary.Any())
                    {
                        foreach (var stateItemByEntityGroup in filtereredStateItems.GroupBy(i => i.EntityIdentifier))
                        {
                            if (_stateEntitiesDictionary.TryGetValue(stateItemByEntityGroup.Key, out var machineStateEntityChartSeries))
                            {
                                machineStateEntityChartSeries.UpdateStateItems(stateItemByEntityGroup);
                            }
                        }
                    }
                });
            }

            if (!filtereredStateItems.Any()) 
                return;
            HandleItemsModified();
            NotifyItemsModified();
        }

        private void OnMachineDataRebuilt(AxisSystemData sender, EventArgs args) => InitializeMachineUnitStates();

        #endregion

        /// <summary>
        /// Walks both lists from the end. For each item of list 1, index2 moves back past list-2
        /// items that begin at or after that item's end. The first list-2 item beginning earlier is
        /// tested: the two overlap if item 1 begins before it ends. Otherwise the walk breaks,
        /// keeping index2 for the next item 1. Ends are exclusive, for example with list 1
        /// [0,5),[10,20) and list 2 [5,10),[20,30), [10,20) skips [20,30) and fails against [5,10).
        /// Then [0,5) skips [5,10), giving false. An empty list also gives false.
        /// </summary>
        private static bool AreStateEntitiesOverlapping
            (IReadOnlyList<ILantariaStateItem> stateItemsChartSeriesList1, IReadOnlyList<ILantariaStateItem> stateItemsChartSeriesList2)
        {
            for (int index2 = stateItemsChartSeriesList2.Count - 1, index1 = stateItemsChartSeriesList1.Count - 1; index1 >= 0 && index2 >= 0; index1--)
            {
                var stateItemBeginSeries1 = stateItemsChartSeriesList1[index1];
                while (index2 >= 0)
                {
                    var stateItemBeginSeries2 = stateItemsChartSeriesList2[index2];

                    if (stateItemBeginSeries2.TimeStampBegin < stateItemBeginSeries1.TimeStampEnd)
                    {
                        if (stateItemBeginSeries1.TimeStampBegin < stateItemBeginSeries2.TimeStampEnd)
                        {
                            return true;
                        }

                        break;
                    }

                    index2--;
                }
            }

            return false;
        }

        /// <summary>
        /// Serializes the relayout with StartingLineIndex changes and other handlers.
        /// </summary>
        private void HandleItemsModified()
        {
            lock (_lock)
            {
                SetLineIndexOfStatesEntities();
            }
        }

        private void SetLineIndexOfStatesEntities()
        {
            var linesBusyCountersList = new List<List<MachineStateEntityChartSeries>>();

            foreach (var machineStateChartSeries in _stateEntitiesDictionary.Values
                         .OrderBy(machineStateChartSeries => machineStateChartSeries.StateName))
            {
                var currentStateEntities = machineStateChartSeries.StateItemsChartSeriesList;

                int lineIndex;

                for (lineIndex = 0; lineIndex < linesBusyCountersList.Count; ++lineIndex)
                {
                    // Starts as true so that a line is only chosen when every series on it has
                    // been checked without overlap. Every line list gets a member as soon as it is
                    // created, so none is empty.
                    var overlap = true;
                    foreach (var machineStateEntityInBusyList in linesBusyCountersList[lineIndex])
                    {
                        var busyStateEntities = machineStateEntityInBusyList.StateItemsChartSeriesList;


                        overlap = AreStateEntitiesOverlapping(currentStateEntities, busyStateEntities);

                        if (overlap)
                        {
                            break;
                        }
                    }

                    if (!overlap)
                    {
                        break;
                    }
                }

                List<MachineStateEntityChartSeries> linesBusyCounters;
                // The loop ran to the end only if every existing line had an overlap, so a new
                // line is opened.
                if (lineIndex == linesBusyCountersList.Count)
                {
                    linesBusyCounters = new List<MachineStateEntityChartSeries>();
                    linesBusyCountersList.Add(linesBusyCounters);
                }
                else
                {
                    linesBusyCounters = linesBusyCountersList[lineIndex];
                }

                linesBusyCounters.Add(machineStateChartSeries);

                // The stored index is absolute: the local line plus the machine's starting line
                // offset.
                machineStateChartSeries.LineIndex = lineIndex + _startingLineIndex;
            }

            // The number of lines opened is the new line count, which is forwarded to the adapter
            // if it differs.
            LinesCount = linesBusyCountersList.Count;
        }

        private void NotifyItemsModified()
        {
            // Raised on the calling thread after the lock has been released.
            ItemsModified?.Invoke(this, new EventArgs());
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Disposes series without clearing their items first, and neither relayouts nor notifies.
        /// Callers run it on the control or owner thread.
        /// </summary>
        private void RemoveAllMachineStates()
        {
            foreach (var machineStateEntityChartSeries in _stateEntitiesDictionary.Values)
            {
                machineStateEntityChartSeries.Dispose();
            }

            _stateEntitiesDictionary.Clear();
        }

        /// <summary>
        /// Shifts each series' current line by delta without recomputing overlaps, so the relative
        /// layout stays as it was.
        /// </summary>
        private void UpdateLineIndexes(int delta)
        {
            foreach (var machineStateItemChartSeries in _stateEntitiesDictionary.Values)
            {
                machineStateItemChartSeries.MoveLineIndex(delta);
            }
        }

        #endregion
    }
}
