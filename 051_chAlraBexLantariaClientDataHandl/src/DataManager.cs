/*
 * Coordinates loading of data, states and events for a client. It owns four shared filter
 * controllers, plus per-caller groups of data filter controllers keyed by a Guid and then by
 * SmartLoader. Callers add or remove entities and definitions, which edits the controllers' filter
 * criteria; subclasses rebuild time ranges through UpdateFilters, and ApplyFilters pushes the
 * filters so loading runs. Start and Stop switch ItemsLoadingActive on every controller, and the
 * controllers' ItemsLoadingFinished callbacks become manager-level events. Shared state is guarded
 * by Lock, a separate reader-writer lock for the per-caller dictionary, and monitors on each
 * shared controller.
 */
#region Namespace Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Data;
using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Threading;

using EventArgs = System.EventArgs;
using DataFilter = ch.AlraBex.Lantaria.Client.Filters.Data.DataFilter;
using Filter = ch.AlraBex.Lantaria.Client.Filters.Filter;

#endregion

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Subclasses supply the time-range logic: the abstract UpdateFilters overload,
    /// UpdateStateFilter, IsCurrentTimeRangeSupportingSmartLoading and the historical
    /// performance-load computation. This base class supplies entity bookkeeping, locking and event
    /// forwarding.
    /// </summary>
    public abstract class DataManager : PerformanceLoadElement, IDisposable
    {
        #region Events

        /// <summary>
        /// Raised by AddEntities after the filters were rebuilt. It carries only the data entities
        /// that were still active; state entities are never included.
        /// </summary>
        public event EventHandler<DataManager, EventArgs<IEnumerable<IDataEntity>>> EntitiesAdded;
        /// <summary>
        /// Raised by RemoveEntities with the active data entities it removed, after the subclass
        /// rebuilt the filters.
        /// </summary>
        public event EventHandler<DataManager, EventArgs<IEnumerable<IDataEntity>>> EntitiesRemoved;
        /// <summary>
        /// Raised outside every lock when Start ran on a manager that was not already started. It
        /// is raised even if an exception was logged during start-up.
        /// </summary>
        public event EventHandler<DataManager, EventArgs> DataAcquisitionStarted;
        /// <summary>
        /// Raised only when Stop actually moved the manager out of the started state.
        /// </summary>
        public event EventHandler<DataManager, EventArgs> DataAcquisitionStopped;
        /// <summary>
        /// Raised from OnItemsLoadingFinished once neither data controller, nor any per-caller
        /// controller, nor the states controller is still loading.
        /// </summary>
        public event EventHandler<DataManager, EventArgs> LoadItemsFinished;
        /// <summary>
        /// The argument tells whether the finishing controller is a smart-loading one. This is
        /// raised when data loading is done even if states are still loading, and also when the
        /// per-caller UpdateFilters unloads a filter without loading anything.
        /// </summary>
        public event EventHandler<DataManager, LoadDataItemsFinishedEventArgs> LoadDataItemsFinished;
        /// <summary>
        /// Raised at the end of ClearData, after the all-items-removed notifications and before the
        /// item set handlers are re-attached.
        /// </summary>
        public event System.EventHandler DataCleared;
        public event EventHandler<DataManager, EventArgs> DecimationInformationUpdated;
        /// <summary>
        /// Raised before a load begins: by ApplyFilters when the manager is started and variables,
        /// other data or states have something to load, and by the per-caller UpdateFilters before
        /// it builds a smart-loading filter.
        /// </summary>
        public event EventHandler<DataManager, EventArgs> BeginLoadingItems;
        public event EventHandler<DataManager, EventArgs> ConfigurationChanged;
        /// <summary>
        /// These four forward the shared variable and other-data item sets' own batch
        /// notifications. The item set, not the manager, is the sender.
        /// </summary>
        public event EventHandler<IDataItemSet, EventArgs> VariableDataItemSetNotificationsBegin;
        public event EventHandler<IDataItemSet, EventArgs> VariableDataItemSetNotificationsEnd;
        public event EventHandler<IDataItemSet, EventArgs> OtherDataItemSetNotificationsBegin;
        public event EventHandler<IDataItemSet, EventArgs> OtherDataItemSetNotificationsEnd;
        /// <summary>
        /// Raised around a bulk removal of a shared data set. It fires when the set raises it
        /// itself, and once per set from ClearData while the set's own handlers are detached.
        /// </summary>
        public event EventHandler<DataManager, EventArgs> VariablesDataItemSetRemovingAllItems;
        public event EventHandler<DataManager, EventArgs> VariablesDataItemSetAllItemsRemoved;
        public event EventHandler<DataManager, EventArgs> OtherDataItemSetRemovingAllItems;
        public event EventHandler<DataManager, EventArgs> OtherDataItemSetAllItemsRemoved;

        #endregion

        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("DataHandling.DataManager");
        /// <summary>
        /// Source of the connection state and of the live and historical capability flags that
        /// IsFilterAllowed checks.
        /// </summary>
        private readonly IDataHandlingDataProvider _dataProvider;
        /// <summary>
        /// Two permits, taken with WaitOne(0): at most two ApplyFilters runs proceed at once, and
        /// any further call returns at once without doing anything.
        /// </summary>
        private readonly Semaphore _applyFilterSemaphore = new Semaphore(2, 2);
        /// <summary>
        /// Guards _dataFilterControllersById only, separately from Lock. Recursion is allowed
        /// because RemoveItemSet holds it in upgradeable mode while RemoveDataFilterController
        /// takes the write lock on the same thread.
        /// </summary>
        private readonly ReaderWriterLockSlim _dataFilterControllersByIdLock =
            new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Per-caller controllers. For each caller-supplied Guid, GetItemSet creates one
        /// DataFilterController for each SmartLoader that is returned for the caller's type id.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<SmartLoader, DataFilterController>>
            _dataFilterControllersById = new Dictionary<Guid, Dictionary<SmartLoader, DataFilterController>>();
        /// <summary>
        /// Keyed by a state entity's DefinitionId, this lists the Ids of the added state entities
        /// that use that definition. The definition stays in the states filter while its list is
        /// non-empty.
        /// </summary>
        private readonly Dictionary<Guid, List<Guid>> _stateEntityDefinitionIdsByStateEntityId = new Dictionary<Guid, List<Guid>>();

        /// <summary>
        /// Keeps a restart request across Stop calls; Start resets it to false.
        /// </summary>
        private bool _restartDataManager;

        #endregion

        #region Properties

        /// <summary>
        /// Protects Started and the shared controllers' loading flags. Start, Stop and ApplyFilters
        /// take it for writing, and the loading-status properties take it for reading.
        /// </summary>
        protected ReaderWriterLockSlim Lock { get; } = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Shared controller for entities whose data category is SinglePoint.
        /// OtherDataFilterController handles the Collected category.
        /// </summary>
        protected DataFilterController VariablesDataFilterController { get; }
        protected DataFilterController OtherDataFilterController { get; }
        protected StatesFilterController StatesFilterController { get; }
        protected EventFilterController EventFilterController { get; }
        /// <summary>
        /// Each of these criteria is added to its controller's filter in the constructor.
        /// ComputePerformanceLoad reads the two data criteria.
        /// </summary>
        protected TimeRangeCriterion VariablesDataFilterTimeRangeCriterion { get; }
        protected TimeRangeCriterion OtherDataFilterTimeRangeCriterion { get; }
        protected TimeRangeCriterion StatesFilterTimeRangeCriterion { get; }
        protected TimeRangeCriterion EventsFilterTimeRangeCriterion { get; }
        public LantariaConfiguration ActiveConfiguration { get; private set; }

        /// <summary>
        /// Union removes duplicates, and ToArray takes a snapshot so callers can enumerate it after
        /// both monitors are released.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities
        {
            get
            {
                lock (VariablesDataFilterController)
                    lock (OtherDataFilterController)
                        return
                            VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities
                                .Union(OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities).ToArray();
            }
        }

        /// <summary>
        /// Any connection state other than NotConnected counts as connected.
        /// </summary>
        public bool IsConnected
        {
            get { return _dataProvider.DataSources.ConnectionState != DataSourcesConnectionState.NotConnected; }
        }

        public bool CanLoadHistoricalData
        {
            get { return _dataProvider.CanLoadHistoricalData; }
        }

        /// <summary>
        /// Set by Start and cleared by Stop, both under Lock's write lock.
        /// </summary>
        public bool Started { get; private set; }

        /// <summary>
        /// When false, the parameterless UpdateFilters does nothing.
        /// </summary>
        public bool UpdateFiltersEnabled { get; set; }

        /// <summary>
        /// Covers the data controllers and the states controller. The event controller's loading is
        /// not part of this check.
        /// </summary>
        public bool IsAnyFilterItemsLoadingRunning
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return IsAnyDataFilterItemsLoadingRunning || StatesFilterController.ItemsLoadingRunning;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Includes every per-caller controller as well as the two shared data controllers.
        /// </summary>
        public bool IsAnyDataFilterItemsLoadingRunning
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return VariablesDataFilterController.ItemsLoadingRunning || OtherDataFilterController.ItemsLoadingRunning ||
                        _dataFilterControllersById.SelectMany(d => d.Value).Any(c => c.Value.ItemsLoadingRunning);
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public IDataHandlingDataProvider DataProvider
        {
            get { return _dataProvider; }
        }

        protected object FilterModificationLock { get; } = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the four shared controllers with empty filters, each holding one enabled time
        /// range criterion. States and events start in Live mode, while the data criteria keep
        /// their default mode. Only the data and states controllers report ItemsLoadingFinished.
        /// The item set events are hooked last, once both data controllers exist.
        /// </summary>
        protected DataManager(IDataHandlingDataProvider dataProvider)
        {
            if (dataProvider == null)
                throw new ArgumentNullException("dataProvider");

            _dataProvider = dataProvider;

            UpdateFiltersEnabled = true;

            #region Data

            // The false argument sets the shared controllers apart from the per-caller ones, which
            // GetItemSet creates with true.
            VariablesDataFilterController = new DataFilterController(dataProvider, false) { Filter = new DataFilter() };
            VariablesDataFilterController.ItemsLoadingFinished += OnItemsLoadingFinished;
            VariablesDataFilterTimeRangeCriterion = new TimeRangeCriterion { Enabled = true };
            VariablesDataFilterController.Filter.TimeRangeCriteria.Add(VariablesDataFilterTimeRangeCriterion);

            OtherDataFilterController = new DataFilterController(dataProvider, false) { Filter = new DataFilter() };
            OtherDataFilterController.ItemsLoadingFinished += OnItemsLoadingFinished;
            OtherDataFilterTimeRangeCriterion = new TimeRangeCriterion { Enabled = true };
            OtherDataFilterController.Filter.TimeRangeCriteria.Add(OtherDataFilterTimeRangeCriterion);

            #endregion

            #region States

            StatesFilterController = new StatesFilterController(_dataProvider) { Filter = new StatesFilter() };
            StatesFilterController.ItemsLoadingFinished += OnItemsLoadingFinished;
            StatesFilterTimeRangeCriterion = new TimeRangeCriterion { Enabled = true, TimeRangeSelectionMode = TimeRangeSelectionMode.Live };
            StatesFilterController.Filter.TimeRangeCriteria.Add(StatesFilterTimeRangeCriterion);

            #endregion

            #region Events

            EventFilterController = new EventFilterController(_dataProvider) { Filter = new EventFilter() };
            EventsFilterTimeRangeCriterion = new TimeRangeCriterion { Enabled = true, TimeRangeSelectionMode = TimeRangeSelectionMode.Live };
            EventFilterController.Filter.TimeRangeCriteria.Add(EventsFilterTimeRangeCriterion);

            #endregion

            RegisterVariableDataItemSetEvents();
            RegisterOtherDataItemSetEvents();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Implemented by subclasses. Start calls it with timeRangeChanged true, RemoveEntities
        /// with false, and UpdateToActiveConfiguration with applyFilters and forceFullRefresh true.
        /// </summary>
        public abstract void UpdateFilters(bool timeRangeChanged, bool clearData = false, bool applyFilters = true,
                               bool forceFullRefresh = false);

        /// <summary>
        /// Under Lock's write lock, this resets the restart flag, lets the subclass rebuild the
        /// filters, marks the manager started, and switches on loading for each controller whose
        /// filter IsFilterAllowed accepts. With the write lock released but the upgradeable read
        /// still held, ApplyFilters then pushes the filters. Exceptions are logged, not thrown. If
        /// the subclass throws, Started stays false, but ApplyFilters still runs and
        /// DataAcquisitionStarted is still raised.
        /// </summary>
        public void Start()
        {
            // The upgradeable read keeps the Started check and the write section together, because
            // only one thread can hold upgradeable mode at a time.
            Lock.EnterUpgradeableReadLock();
            try
            {
                // This return also skips the notification at the end, since it leaves the method
                // through the finally.
                if (Started)
                    return;
                Lock.EnterWriteLock();

                try
                {
                    _restartDataManager = false;
                    // The call runs under the write lock. Lock supports recursion, so the subclass
                    // may take it again.
                    UpdateFilters(true);
                    Started = true;

                    _dataFilterControllersByIdLock.EnterReadLock();
                    try
                    {
                        lock (VariablesDataFilterController)
                        lock (OtherDataFilterController)
                        lock (StatesFilterController) 
                        lock (EventFilterController)
                        {
                            // A per-caller controller with a null filter fails IsFilterAllowed and
                            // stays inactive.
                            foreach (var controller in (_dataFilterControllersById.SelectMany(d => d.Value.Values)))
                            {
                                if (IsFilterAllowed(controller.Filter) && !controller.ItemsLoadingActive)
                                {
                                    controller.ItemsLoadingActive = true;
                                }
                            }

                            if (VariablesDataFilterController != null && IsFilterAllowed(VariablesDataFilterController.Filter))
                            {
                                if (!VariablesDataFilterController.ItemsLoadingActive)
                                {
                                    VariablesDataFilterController.ItemsLoadingActive = true;
                                }
                            }

                            if (OtherDataFilterController != null && IsFilterAllowed(OtherDataFilterController.Filter))
                            {
                                if (!OtherDataFilterController.ItemsLoadingActive)
                                {
                                    OtherDataFilterController.ItemsLoadingActive = true;
                                }
                            }

                            if (StatesFilterController != null && IsFilterAllowed(StatesFilterController.Filter))
                            {
                                if (!StatesFilterController.ItemsLoadingActive)
                                {
                                    StatesFilterController.ItemsLoadingActive = true;
                                }
                            }

                            if (EventFilterController != null && IsFilterAllowed(EventFilterController.Filter))
                            {
                                if (!EventFilterController.ItemsLoadingActive)
                                {
                                    EventFilterController.ItemsLoadingActive = true;
                                }
                            }
                        }
                    }
                    finally
                    {
                        _dataFilterControllersByIdLock.ExitReadLock();
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
                finally
                {
                    Lock.ExitWriteLock();
                }

                // ApplyFilters may take Lock's write lock itself, so it runs only after this
                // section's write lock is released.
                ApplyFilters(true);

            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
            // Raised after every lock is released, so handlers that call back into the manager do
            // not run under its locks.
            NotifyDataAcquisitionStarted();
        }

        /// <summary>
        /// Clears Started and turns off loading on every controller, raising DataAcquisitionStopped
        /// only if the manager was started. It returns true only when tryRestartDataManager is true
        /// and either this call stopped acquisition or an earlier restart request is still pending.
        /// </summary>
        public bool Stop(bool tryRestartDataManager = false)
        {
            bool acquisitionStopped = false;
            bool restartDataManager = false;

            Lock.EnterWriteLock();
            try
            {
                if (Started)
                {
                    Started = false;

                    // A ConnectionException while switching controllers off is logged, and the
                    // call still counts as a stop, so the notification fires.
                    try
                    {
                        _dataFilterControllersByIdLock.EnterReadLock();
                        try
                        {
                            lock (VariablesDataFilterController)
                            lock (OtherDataFilterController)
                            lock (StatesFilterController)
                            lock (EventFilterController)
                            {
                                foreach (var controller in (_dataFilterControllersById.SelectMany(d => d.Value.Values)))
                                {
                                    if (controller.ItemsLoadingActive)
                                    {
                                        controller.ItemsLoadingActive = false;
                                    }
                                }

                                if (VariablesDataFilterController != null && VariablesDataFilterController.ItemsLoadingActive)
                                {
                                    VariablesDataFilterController.ItemsLoadingActive = false;
                                }

                                if (OtherDataFilterController != null && OtherDataFilterController.ItemsLoadingActive)
                                {
                                    OtherDataFilterController.ItemsLoadingActive = false;
                                }

                                if (StatesFilterController != null && StatesFilterController.ItemsLoadingActive)
                                {
                                    StatesFilterController.ItemsLoadingActive = false;
                                }

                                if (EventFilterController != null && EventFilterController.ItemsLoadingActive)
                                {
                                    EventFilterController.ItemsLoadingActive = false;
                                }
                            }
                        }
                        finally
                        {
                            _dataFilterControllersByIdLock.ExitReadLock();
                        }
                    }
                    catch (ConnectionException e)
                    {
                        _logger.Error(e);
                    }

                    acquisitionStopped = true;
                }

                // Example: the manager is already stopped, so acquisitionStopped is false, and an
                // earlier Stop(true) left the flag true. Passing true again keeps it true. Passing
                // false clears it whatever happened before.
                _restartDataManager = tryRestartDataManager && (acquisitionStopped || _restartDataManager);
                restartDataManager = _restartDataManager;
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            if (acquisitionStopped)
                NotifyDataAcquisitionStopped();

            return restartDataManager;
        }

        /// <summary>
        /// A data entity is looked up only in the shared filter of its category, and an unknown
        /// category throws. A state entity counts only when it is a configuration node of the
        /// states filter and its definition is listed. Any other entity returns false. Per-caller
        /// groups are not consulted.
        /// </summary>
        public bool Contains(ILantariaEntity entity)
        {
            var dataEntity = entity as IDataEntity;
            if (dataEntity != null)
            {
                switch (dataEntity.DataType.GetCategory())
                {
                    case DataCategory.SinglePoint:
                        lock (VariablesDataFilterController)
                            return VariablesDataFilterController != null && VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Contains(entity);
                    case DataCategory.Collected:
                        lock (OtherDataFilterController)
                            return OtherDataFilterController != null && OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Contains(entity);
                    default:
                        throw new ArgumentException("Data type unknown to variable or other data");
                }
            }

            var stateEntity = entity as ILantariaStateEntity;
            if (stateEntity != null)
            {
                lock (StatesFilterController)
                    return StatesFilterController != null &&
                           StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Contains(stateEntity) &&
                           StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Contains(stateEntity.Definition);
            }

            return false;
        }

        /// <summary>
        /// Drops inactive entities first. Data entities go to the shared filter for their category,
        /// and also to the named per-caller group when it exists. Each data entity's machine-train
        /// state entities are added too. Then every per-caller controller and the shared data and
        /// states controllers rebuild their filters. It returns an empty list when entities is null
        /// or empty.
        /// </summary>
        public IEnumerable<IDataEntityItemCollection> AddEntities(Guid? dataFilterControllerId = null,
                                                         params ILantariaEntity[] entities)
        {
            var result = new List<IDataEntityItemCollection>();
            if (entities == null || entities.Length == 0)
                return result;

            // AddDataEntities throws ArgumentException for an unknown data category. Entities
            // earlier in the array are then already added.
            var dataEntities = entities.OfType<IDataEntity>().Where(e => e.IsActive).ToArray();
            AddDataEntities(dataEntities, dataFilterControllerId);

            var stateEntities = entities.OfType<ILantariaStateEntity>().Where(e => e.IsActive).ToArray();
            AddStateEntities(stateEntities);
            if (dataEntities.Any() || stateEntities.Any())
            {
                // IsActive is read again, so the returned collections and EntitiesAdded cover only
                // entities still active after the additions.
                dataEntities = dataEntities.Where(e => e.IsActive).ToArray();
                _dataFilterControllersByIdLock.EnterReadLock();
                try
                {
                    lock (VariablesDataFilterController)
                        lock (OtherDataFilterController)
                            lock (StatesFilterController)
                            {
                                // The event controller is not rebuilt here, because entity
                                // additions never change its criteria.
                                foreach (var dfc in _dataFilterControllersById.SelectMany(d => d.Value.Values))
                                    dfc.UpdateFilter();
                                VariablesDataFilterController.UpdateFilter();
                                OtherDataFilterController.UpdateFilter();
                                StatesFilterController.UpdateFilter();
                            }
                }
                finally
                {
                    _dataFilterControllersByIdLock.ExitReadLock();
                }

                // Null collections are skipped, so the result can hold fewer entries than
                // dataEntities.
                result.AddRange(dataEntities.Select(GetDataEntityItemCollection).Where(c => c != null));
                NotifyEntitiesAdded(dataEntities);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Only active entities are removed, and only from the shared filters. After the data
        /// entities leave, the state entities of each affected machine train are removed as well,
        /// unless a remaining data entity still belongs to that train. Then the subclass
        /// UpdateFilters(false) rebuilds the filters before EntitiesRemoved is raised.
        /// </summary>
        public void RemoveEntities(IEnumerable<ILantariaEntity> entities)
        {
            if (entities == null || !entities.Any())
                return;

            var dataEntities = entities.OfType<IDataEntity>().Where(e => e.IsActive).ToArray();
            IEnumerable<MachineTrain> usedMachineTrains;
            RemoveDataEntities(dataEntities, out usedMachineTrains);

            var stateEntities = entities.OfType<ILantariaStateEntity>().Where(e => e.IsActive).ToArray();
            RemoveStateEntities(stateEntities);

            //Remove all state entities from unused machine trains
            var machineTrains = dataEntities.Where(e => e.Point != null).Select(e => e.Point.GetMachineTrain()).Distinct().ToArray();
            // Example: removing the last entity of train T while entities of train U remain leaves
            // only T after the Contains check. So only the LantariaStateEntity children of T's
            // MachineStatesGroup are removed. Trains without a states group are skipped.
            RemoveStateEntities(
                machineTrains
                .Where(m => m != null && !usedMachineTrains.Contains(m))
                .Select(m => m.MachineStatesGroup)
                .Where(m => m != null)
                .SelectMany(m => m.GetChildren().OfType<LantariaStateEntity>()));

            UpdateFilters(false);

            NotifyEntitiesRemoved(dataEntities.ToArray());
        }

        /// <summary>
        /// Adds each definition once. This and the following Add and Remove helpers only edit the
        /// criteria; nothing reloads until the filters are updated and applied.
        /// </summary>
        public void AddEventDefinitions(IEnumerable<ILantariaEventDefinition> eventDefinitions)
        {
            lock (EventFilterController)
                eventDefinitions.ForEach(d =>
                {
                    if (!EventFilterController.Filter.EventDefinitionCriterion.EventDefinitions.Contains(d))
                        EventFilterController.Filter.EventDefinitionCriterion.EventDefinitions.Add(d);
                });
        }

        /// <summary>
        /// Definitions that are not in the filter are ignored.
        /// </summary>
        public void RemoveEventDefinitions(IEnumerable<ILantariaEventDefinition> eventDefinitions)
        {
            lock (EventFilterController)
                eventDefinitions.ForEach(d =>
                {
                    if (EventFilterController.Filter.EventDefinitionCriterion.EventDefinitions.Contains(d))
                        EventFilterController.Filter.EventDefinitionCriterion.EventDefinitions.Remove(d);
                });
        }

        /// <summary>
        /// Adds nodes to the event filter only, each at most once.
        /// </summary>
        public void AddEventConfigurationNode(IEnumerable<IConfigurationNode> configurationNodes)
        {
            lock (EventFilterController)
                configurationNodes.ForEach(cn =>
                {
                    if (!EventFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Contains(cn))
                        EventFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Add(cn);
                });
        }

        public void RemoveEventConfigurationNode(IEnumerable<IConfigurationNode> configurationNodes)
        {
            lock (EventFilterController)
                configurationNodes.ForEach(cn =>
                {
                    if (EventFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Contains(cn))
                        EventFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Remove(cn);
                });
        }

        /// <summary>
        /// Definitions added here bypass the reference counts kept by AddStateEntities.
        /// RemoveStateEntities can still remove such a definition when the last state entity using
        /// it leaves.
        /// </summary>
        public void AddStateDefinitions(IEnumerable<ILantariaStateDefinition> stateDefinitions)
        {
            lock (StatesFilterController)
                stateDefinitions.ForEach(d =>
                {
                    if (!StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Contains(d))
                        StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Add(d);
                });
        }

        public void RemoveStateDefinitions(IEnumerable<ILantariaStateDefinition> stateDefinitions)
        {
            lock (StatesFilterController)
                stateDefinitions.ForEach(d =>
                {
                    if (StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Contains(d))
                        StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Remove(d);
                });
        }

        public void AddStateConfigurationNode(IEnumerable<IConfigurationNode> configurationNodes)
        {
            lock (StatesFilterController)
                configurationNodes.ForEach(cn =>
                {
                    if (!StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Contains(cn))
                        StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Add(cn);
                });
        }

        /// <summary>
        /// Nodes that are not in the states filter are ignored.
        /// </summary>
        public void RemoveStateConfigurationNode(IEnumerable<IConfigurationNode> configurationNodes)
        {
            lock (StatesFilterController)
                configurationNodes.ForEach(cn =>
                {
                    if (StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Contains(cn))
                        StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Remove(cn);
                });
        }

        /// <summary>
        /// Empties loaded data without touching the filters. The item set handlers are detached
        /// while clearing, so UpdateStateFilter does not run per set. Instead the manager raises
        /// one RemovingAllItems and one AllItemsRemoved per shared data set around the clear.
        /// clearOpenStates chooses between dropping all states and dropping only closed ones.
        /// Events are always cleared.
        /// </summary>
        public void ClearData(bool clearOpenStates)
        {
            UnregisterVariableDataItemSetEvents();
            UnregisterOtherDataItemSetEvents();

            NotifyVariablesDataItemRemovingAllItems();
            NotifyOtherDataItemRemovingAllItems();

            _dataFilterControllersByIdLock.EnterReadLock();
            try
            {
                lock (VariablesDataFilterController)
                lock (OtherDataFilterController)
                lock (StatesFilterController)
                lock (EventFilterController)
                {
                    // Each per-caller controller is locked on its own while its data and
                    // decimation information are cleared.
                    _dataFilterControllersById.SelectMany(d => d.Value.Values).ToArray().ForEach(d =>
                    {
                        lock (d)
                        {
                            d.DataItemSet.ClearData();
                            d.ClearDecimationInformation();
                        }
                    });

                    VariablesDataFilterController.DataItemSet.ClearData();
                    VariablesDataFilterController.ClearDecimationInformation();

                    OtherDataFilterController.DataItemSet.ClearData();
                    OtherDataFilterController.ClearDecimationInformation();

                    if (clearOpenStates)
                    {
                        StatesFilterController.ItemCollection.Clear();
                        // The toggle runs only when loading was already on, so a stopped manager
                        // does not start loading states here.
                        if (StatesFilterController.ItemsLoadingActive)
                        {
                            //Restart to load already recorded state items
                            StatesFilterController.ItemsLoadingActive = false;
                            StatesFilterController.ItemsLoadingActive = true;
                        }
                    }
                    else
                        StatesFilterController.ItemCollection.RemoveClosedStates();

                    EventFilterController.ItemCollection.Clear();
                }
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }

            NotifyVariablesDataItemAllItemsRemoved();
            NotifyOtherDataItemAllItemsRemoved();
            DataCleared?.Invoke(this, EventArgs.Empty);

            // Re-attached after the notifications, so the handlers do not see the clear itself.
            RegisterVariableDataItemSetEvents();
            RegisterOtherDataItemSetEvents();
        }

        /// <summary>
        /// Always goes through GetItemSet, which creates the per-caller group on first use and adds
        /// dataEntity to it, so this call has side effects even when it returns false. With
        /// useSharedData, the shared collection from whichever data filter lists the entity is
        /// appended. It returns true when at least one collection was collected.
        /// </summary>
        public bool TryGetItemSet(IDataEntity dataEntity, bool useSharedData, Guid dataFilterControllerId, Guid dataFilterControllerTypeId, out IEnumerable<IDataEntityItemCollection> itemCollection)
        {
            var set = new List<IDataEntityItemCollection>();
            itemCollection = set;
            set.AddRange(GetItemSet(dataFilterControllerId, dataFilterControllerTypeId, dataEntity));

            if (useSharedData)
            {
                lock (VariablesDataFilterController)
                    lock (OtherDataFilterController)
                    {
                        if (VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Contains(dataEntity))
                            set.Add(VariablesDataFilterController.DataItemSet[dataEntity.Identifier]);
                        else if (OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Contains(dataEntity))
                            set.Add(OtherDataFilterController.DataItemSet[dataEntity.Identifier]);
                    }
            }

            return set.Any();
        }

        /// <summary>
        /// Removes the identifiers from each controller of the group. As soon as one controller's
        /// set holds no entities, the whole group is disposed and dropped. The loop stops there
        /// because the group no longer exists. An unknown id does nothing.
        /// </summary>
        public void RemoveItemSet(Guid dataFilterControllerIdentifier, IEnumerable<Guid> dataEntityIdentifiers)
        {
            try
            {
                // Upgradeable rather than read, because RemoveDataFilterController must take the
                // write lock on this same thread.
                _dataFilterControllersByIdLock.EnterUpgradeableReadLock();

                Dictionary<SmartLoader, DataFilterController> entries;
                if (_dataFilterControllersById.TryGetValue(dataFilterControllerIdentifier, out entries))
                    foreach (var controller in entries.Values.ToArray())
                    {
                        var dataItemSet = controller.DataItemSet;
                        dataItemSet.RemoveEntities(dataEntityIdentifiers);
                        if (dataItemSet.EntityCount == 0)
                        {
                            RemoveDataFilterController(dataFilterControllerIdentifier);
                            break;
                        }
                    }
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Takes the write lock because it may create the group. Example: a first call with id G
        /// and a type id for which two smart loaders are registered creates two subscribed
        /// controllers carrying the active configuration. The entity is added to both sets and two
        /// collections are returned. With no smart loaders, an empty group is still stored and an
        /// empty array comes back.
        /// </summary>
        public IEnumerable<IDataEntityItemCollection> GetItemSet(Guid dataFilterControllerIdentifier, Guid dataFilterControllerTypeId, IDataEntity dataEntity)
        {
            try
            {
                _dataFilterControllersByIdLock.EnterWriteLock();

                Dictionary<SmartLoader, DataFilterController> entries;
                if (!_dataFilterControllersById.TryGetValue(dataFilterControllerIdentifier, out entries))
                {
                    entries = new Dictionary<SmartLoader, DataFilterController>();
                    foreach (var smartLoader in SmartLoadingManager.Instance.RetrieveSmartLoaders(dataFilterControllerTypeId))
                    {
                        entries[smartLoader] = new DataFilterController(_dataProvider, true);
                        entries[smartLoader].ItemsLoadingFinished += OnItemsLoadingFinished;
                        entries[smartLoader].ActiveConfiguration = ActiveConfiguration;
                    }
                    _dataFilterControllersById.Add(dataFilterControllerIdentifier,
                        entries);
                }

                foreach (var dataFilterController in entries.Values)
                    dataFilterController.DataItemSet.AddEntity(dataEntity);
                return entries.Values.Select(v => v.DataItemSet[dataEntity.Identifier]).ToArray();
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Unsubscribes each controller before disposing it, so a disposed controller cannot reach
        /// OnItemsLoadingFinished. Removing an unknown id changes nothing.
        /// </summary>
        public void RemoveDataFilterController(Guid dataFilterControllerIdentifier)
        {
            try
            {
                _dataFilterControllersByIdLock.EnterWriteLock();
                Dictionary<SmartLoader, DataFilterController> entries;
                if (_dataFilterControllersById.TryGetValue(dataFilterControllerIdentifier, out entries))
                    foreach (var dfc in entries.Values)
                    {
                        dfc.ItemsLoadingFinished -= OnItemsLoadingFinished;
                        dfc.Dispose();
                    }
                _dataFilterControllersById.Remove(dataFilterControllerIdentifier);
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Rebuilds one smart loader's controller in a group. Existing items are first flagged for
        /// deletion, and OnItemsLoadingFinished flushes them when a load ends. With entity
        /// constraints and a time range the subclass accepts for smart loading, a new filter is
        /// built and loading is switched on. Otherwise the data is cleared, the filter unloaded and
        /// the finish events raised at once. An unknown id or smart loader does nothing.
        /// </summary>
        public void UpdateFilters(Guid dataFilterControllerIdentifier, SmartLoader smartLoader, IEnumerable<IDataFilterConstraint> globalConstraints,
            IDictionary<IDataEntity, ICollection<IDataFilterConstraint>> dataEntityConstraints)
        {
            Dictionary<SmartLoader, DataFilterController> entries;
            try
            {
                // Only the lookup of the group holds the read lock.
                _dataFilterControllersByIdLock.EnterReadLock();
                if (!_dataFilterControllersById.TryGetValue(dataFilterControllerIdentifier, out entries))
                    return;
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }

            DataFilterController controller;
            if (entries.TryGetValue(smartLoader, out controller))
            {
                controller.DataItemSet.FlagForDeletion();

                if (dataEntityConstraints.Any() && IsCurrentTimeRangeSupportingSmartLoading)
                {
                    NotifyBeginLoadingItems();
                    lock (controller)
                    {
                        var filter = CreateFilterForConstraint(dataEntityConstraints);

                        // Absolute time constraints replace the time ranges copied from the shared
                        // filter with one historical SpecificPeriod criterion per constraint.
                        // Example: two AbsoluteTimeConstraint values give two criteria; with none,
                        // the copied criteria stay.
                        var timeRangeConstraints = globalConstraints.OfType<AbsoluteTimeConstraint>();
                        if (timeRangeConstraints.Any())
                        {
                            filter.TimeRangeCriteria.Clear();
                            timeRangeConstraints.ForEach(c =>
                            {
                                var criterion = new TimeRangeCriterion
                                {
                                    Enabled = true,
                                    TimeRangeSelectionMode = TimeRangeSelectionMode.Historical,
                                    HistoricalTimeRangeCriterion =
                                    {
                                        HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod,
                                        SpecificPeriods = c.Periods
                                    }
                                };
                                filter.TimeRangeCriteria.Add(criterion);
                            });
                        }

                        controller.Filter = filter;
                    }

                    // Switched on after the controller's monitor is released.
                    controller.ItemsLoadingActive = true;
                }
                else
                {
                    controller.DataItemSet.ClearData();
                    //Unloading the filter
                    lock (controller)
                    {
                        controller.Filter = null;
                    }
                    // Raised even though nothing loads, so listeners get the same completion
                    // signals as after a real load.
                    NotifyDecimationInformationReceived();
                    NotifyLoadDataItemsFinished(controller.IsSmartLoading);
                }
            }
        }

        /// <summary>
        /// Checks variables first, then other data. An entity in neither shared filter throws
        /// ArgumentException.
        /// </summary>
        public IDataEntityItemCollection GetItemSet(IDataEntity dataEntity)
        {
            lock (VariablesDataFilterController)
                lock (OtherDataFilterController)
                {
                    if (VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Contains(dataEntity))
                        return VariablesDataFilterController.DataItemSet[dataEntity.Identifier];
                    if (OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Contains(dataEntity))
                        return OtherDataFilterController.DataItemSet[dataEntity.Identifier];
                    throw new ArgumentException("The data entity is not registered by the data filter controller");
                }
        }

        /// <summary>
        /// Returns the live collection. The monitor covers only the read of the reference, not the
        /// caller's later use of it.
        /// </summary>
        public StateItemCollection GetStateItemCollection()
        {
            lock (StatesFilterController)
                return StatesFilterController.ItemCollection;
        }

        public EventItemCollection GetEventItemCollection()
        {
            lock (EventFilterController)
                return EventFilterController.ItemCollection;
        }

        /// <summary>
        /// Cancels the running filter now. Changes to the filter or new entities added to it prior to an update of the filters will not be loaded.
        /// This action does not guarantee to clear already filled item sets or notify the corresponding field of this action.
        /// </summary>
        public void CancelRunningFilter()
        {
            // Per-caller controllers are cancelled only if their filter is not null, each under
            // its own monitor. The shared controllers are cancelled unconditionally.
            _dataFilterControllersByIdLock.EnterReadLock();
            try
            {
                lock (VariablesDataFilterController)
                lock (OtherDataFilterController)
                lock (StatesFilterController) 
                lock (EventFilterController)
                {
                    _dataFilterControllersById.SelectMany(d => d.Value.Values).Where(d => d.Filter != null).ToArray().ForEach(d =>
                    {
                        lock (d)
                        {
                            d.CancelRunningFilter();
                        }
                    });

                    VariablesDataFilterController.CancelRunningFilter();
                    OtherDataFilterController.CancelRunningFilter();
                    StatesFilterController.CancelRunningFilter();
                    EventFilterController.CancelRunningFilter();
                }
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Pushes the configuration to every controller, then has the subclass rebuild with
        /// applyFilters and forceFullRefresh set to true.
        /// </summary>
        public void UpdateToActiveConfiguration(LantariaConfiguration activeConfiguration)
        {
            SetActiveConfiguration(activeConfiguration);
            UpdateFilters(false, false, true, true);            
        }

        /// <summary>
        /// A null configuration disposes every per-caller controller and clears the shared ones'
        /// configuration. Only ConnectionException is caught and logged.
        /// </summary>
        public void ClearConfiguration()
        {
            try
            {
                SetActiveConfiguration(null);
            }
            catch (ConnectionException e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Stop runs first, so loading is switched off before any controller is disposed. The
        /// per-caller dictionary is emptied under the write lock.
        /// </summary>
        public void Dispose()
        {
            Stop();

            _dataFilterControllersByIdLock.EnterWriteLock();
            try
            {
                lock (VariablesDataFilterController)
                    lock (OtherDataFilterController)
                        lock (StatesFilterController) 
                        lock (EventFilterController)
            {
                _dataFilterControllersById.SelectMany(d => d.Value.Values).ForEach(f => f.Dispose());
                _dataFilterControllersById.Clear();

                VariablesDataFilterController.Dispose();
                OtherDataFilterController.Dispose();
                StatesFilterController.Dispose();
                EventFilterController.Dispose();
            }
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Each entity goes to its category filter. When its point belongs to a machine train with
        /// a states group, all sub state entities of that train are added too, so that machine's
        /// states are loaded along with its data.
        /// </summary>
        private void AddDataEntities(IEnumerable<IDataEntity> dataEntities, Guid? dataFilterControllerId)
        {
            _logger.Debug("Adding data entities: {0}", string.Join(", ", dataEntities.Select(e => e.Name)));

            foreach (var dataEntity in dataEntities)
            {
                AddDataEntityToFilterController(dataFilterControllerId, dataEntity);
                var machineTrain = dataEntity.Point?.GetMachineTrain();
                if (machineTrain?.MachineStatesGroup != null)
                    AddStateEntities(MachineStatesHelper.GetAllSubStateEntities(machineTrain));
            }
        }

        /// <summary>
        /// Example: adding A and B with the same DefinitionId D gives D -&gt; [A.Id, B.Id], and the
        /// Contains checks add the node and D only once. Adding A again appends a second A.Id,
        /// because the list does not de-duplicate, so A must then be removed twice before D can go.
        /// </summary>
        private void AddStateEntities(IEnumerable<ILantariaStateEntity> stateEntities)
        {
            lock (StatesFilterController)
                foreach (var stateEntity in stateEntities)
                {
                    List<Guid> stateEntityDefinitionIds;
                    if (!_stateEntityDefinitionIdsByStateEntityId.TryGetValue(stateEntity.DefinitionId, out stateEntityDefinitionIds))
                    {
                        stateEntityDefinitionIds = new List<Guid>();
                        _stateEntityDefinitionIdsByStateEntityId.Add(stateEntity.DefinitionId, stateEntityDefinitionIds);
                    }
                    stateEntityDefinitionIds.Add(stateEntity.Id);

                    if (!StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Contains(stateEntity))
                        StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Add(stateEntity);

                    if (!StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Contains(stateEntity.Definition))
                        StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Add(stateEntity.Definition);
                }
        }

        /// <summary>
        /// usedMachineTrains lists the distinct machine trains still referenced by entities left in
        /// either shared filter, computed after the removals. RemoveEntities uses it to tell which
        /// trains lost their last entity. An unknown data category throws.
        /// </summary>
        private void RemoveDataEntities(IEnumerable<IDataEntity> dataEntities,
                                        out IEnumerable<MachineTrain> usedMachineTrains)
        {
            _logger.Debug("Removing data entities: {0}", string.Join(", ", dataEntities.Select(e => e.Name)));

            _dataFilterControllersByIdLock.EnterReadLock();
            try
            {
                lock (VariablesDataFilterController)
                    lock (OtherDataFilterController)
                    {
                        foreach (var dataEntity in dataEntities)
                            switch (dataEntity.DataType.GetCategory())
                            {
                                case DataCategory.SinglePoint:
                                    VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Remove(dataEntity);
                                    break;
                                case DataCategory.Collected:
                                    OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Remove(dataEntity);
                                    break;
                                default:
                                    throw new ArgumentException("Data type unknown to variable or other data", "dataEntity");
                            }
                        usedMachineTrains =
                            (VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Union(OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities))
                            .Where(e => e.Point != null).Select(e => e.Point.GetMachineTrain()).Distinct().ToArray();
                    }
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Reference-counts definitions. Removing A from D -&gt; [A.Id, B.Id] leaves [B.Id], and D
        /// stays. Removing B empties the list, so D leaves the filter and its key is dropped. An
        /// entity whose DefinitionId is untracked only loses its configuration node.
        /// </summary>
        private void RemoveStateEntities(IEnumerable<ILantariaStateEntity> stateEntities)
        {
            lock (StatesFilterController)
                foreach (var stateEntity in stateEntities)
                {
                    StatesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Remove(stateEntity);

                    List<Guid> stateEntityDefinitionIds;
                    if (_stateEntityDefinitionIdsByStateEntityId.TryGetValue(stateEntity.DefinitionId, out stateEntityDefinitionIds))
                    {
                        stateEntityDefinitionIds.Remove(stateEntity.Id);
                        if (!stateEntityDefinitionIds.Any())
                        {
                            StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Remove(stateEntity.Definition);
                            _stateEntityDefinitionIdsByStateEntityId.Remove(stateEntity.DefinitionId);
                        }
                    }
                }
        }

        /// <summary>
        /// Builds a fresh DataFilter listing the constrained entities, with time ranges copied from
        /// the matching shared filter. Each entity's constraints are stored under its Identifier,
        /// with duplicate constraints removed by Distinct.
        /// </summary>
        private DataFilter CreateFilterForConstraint(IDictionary<IDataEntity, ICollection<IDataFilterConstraint>> dataEntityConstraints)
        {
            var filter = new DataFilter();
            foreach (var dataEntity in dataEntityConstraints.Keys)
                filter.DataEntitiesCriterion.DataEntities.Add(dataEntity);
            CopyTimeRangeCriterion(dataEntityConstraints, filter);
            foreach (var combinedConstraint in dataEntityConstraints)
                filter.NativeDataEntityConstraints.Add(combinedConstraint.Key.Identifier, combinedConstraint.Value.Distinct().ToList());
            return filter;
        }

        /// <summary>
        /// Only the first key's category picks the source filter, and First throws on an empty
        /// dictionary; UpdateFilters checks Any beforehand. Only enabled Historical criteria are
        /// cloned, and their three item-count settings are zeroed. If the source has none, the new
        /// filter ends up with no time range criteria.
        /// </summary>
        private void CopyTimeRangeCriterion(IDictionary<IDataEntity, ICollection<IDataFilterConstraint>> dataEntityConstraints, DataFilter filter)
        {
            DataFilter origin = null;
            if (dataEntityConstraints.First().Key.DataType.GetCategory() == DataCategory.SinglePoint && VariablesDataFilterController?.Filter != null)
                origin = VariablesDataFilterController?.Filter;
            else if (dataEntityConstraints.First().Key.DataType.GetCategory() == DataCategory.Collected && OtherDataFilterController?.Filter != null)
                origin = OtherDataFilterController?.Filter;
            if (origin != null && !filter.TimeRangeCriteria.ContentEquals(origin.TimeRangeCriteria))
            {
                filter.TimeRangeCriteria.Clear();
                foreach (var timeRangeCriterion in origin.TimeRangeCriteria.Where(c => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.Historical ))
                {
                    var criterion = timeRangeCriterion.Clone();
                    criterion.HistoricalTimeRangeCriterion.NumberOfItemsToLoad = 0;
                    criterion.HistoricalTimeRangeCriterion.NumberOfItemsToLoadUsingDecimation = 0;
                    criterion.HistoricalTimeRangeCriterion.NumberOfItemsToLoadUsingPriorization = 0;
                    filter.TimeRangeCriteria.Add(criterion);
                }
            }
        }

        /// <summary>
        /// Adds to the shared filter by category, then to each controller of the named group whose
        /// filter is not null. A null id or an unknown group touches only the shared filter. An
        /// unknown category throws before any group is touched.
        /// </summary>
        private void AddDataEntityToFilterController(Guid? dataFilterControllerId, IDataEntity dataEntity)
        {
            switch (dataEntity.DataType.GetCategory())
            {
                case DataCategory.SinglePoint:
                    lock (VariablesDataFilterController)
                        VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Add(dataEntity);
                    break;
                case DataCategory.Collected:
                    lock (OtherDataFilterController)
                        OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Add(dataEntity);
                    break;
                default:
                    throw new ArgumentException("Data type unknown to variable or other data");
            }


            _dataFilterControllersByIdLock.EnterReadLock();
            try
            {
                Dictionary<SmartLoader, DataFilterController> entries;
                if (dataFilterControllerId.HasValue && _dataFilterControllersById.TryGetValue(dataFilterControllerId.Value, out entries))
                    entries.ForEach(d =>
                            {
                                if (d.Value != null)
                                {
                                    lock (d.Value)
                                    {
                                        var filter = d.Value.Filter;
                                        // This return leaves only the lambda for this controller,
                                        // so the remaining controllers are still processed.
                                        if (filter == null)
                                            return;
                                        filter.DataEntitiesCriterion.DataEntities.Add(dataEntity);
                                    }
                                }
                            });
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns the shared collection for the entity's category. An unknown category throws.
        /// </summary>
        private IDataEntityItemCollection GetDataEntityItemCollection(IDataEntity dataEntity)
        {
            switch (dataEntity.DataType.GetCategory())
            {
                case DataCategory.SinglePoint:
                    lock (VariablesDataFilterController)
                        return VariablesDataFilterController.DataItemSet[dataEntity.Identifier];
                case DataCategory.Collected:
                    lock (OtherDataFilterController)
                        return OtherDataFilterController.DataItemSet[dataEntity.Identifier];
                default:
                    throw new ArgumentException("Data type unknown to variable or other data");
            }
        }

        /// <summary>
        /// Prefers the group's smart loaders that have UseForDecimationInformation set. If the
        /// group is missing or they report nothing, it falls back to the shared data controllers.
        /// Entries with the same identifier, compared without revision, are merged. Example:
        /// DecimatedCount 100 and 50, UndecimatedCount 1000 and 500, one with
        /// MaximumNumberOfItemsReached, become one entry of 150, 1500 and true.
        /// </summary>
        public IEnumerable<DecimationInformation> GetDecimationInformation(Guid dataFilterControllerIdentifier, IEnumerable<ILantariaDataEntityIdentifier> dataEntityIdentifiers)
        {
            IEnumerable<DecimationInformation> decimationInformations = null;

            _dataFilterControllersByIdLock.EnterReadLock();
            try
            {
                Dictionary<SmartLoader, DataFilterController> entries;
                if (_dataFilterControllersById.TryGetValue(dataFilterControllerIdentifier, out entries))
                {
                    var infos =
                    entries.Where(d => d.Key.UseForDecimationInformation).SelectMany(c => c.Value.DecimationInformation).ToArray();
                    if (infos.Any())
                        decimationInformations = infos;
                }

            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }

            if (decimationInformations == null)
            {
                lock (VariablesDataFilterController)
                lock (OtherDataFilterController)
                {
                    decimationInformations =
                        VariablesDataFilterController.DecimationInformation.Concat(OtherDataFilterController.DecimationInformation).Where(
                            d =>
                            dataEntityIdentifiers.Contains(d.DataEntityIdentifier,
                                 DataEntityIdentifierWithoutRevisionComparer.Instance)).ToArray();
                }
            }

            // The identifier filter is applied again here because the per-caller path above does
            // not restrict by dataEntityIdentifiers.
            return decimationInformations
                .Where(d => dataEntityIdentifiers.Contains(d.DataEntityIdentifier, DataEntityIdentifierWithoutRevisionComparer.Instance))
                .GroupBy(d => d.DataEntityIdentifier, DataEntityIdentifierWithoutRevisionComparer.Instance)
                .Select(
                    d =>
                    new DecimationInformation(d.Key, d.Sum(i => i.DecimatedCount), d.Sum(i => i.UndecimatedCount),
                                              d.Any(i => i.MaximumNumberOfItemsReached))).ToArray();
        }

        /// <summary>
        /// Only the first time range criterion's mode decides, checked against the provider's live
        /// or historical capability for the filter's kind. Disconnected, an empty criteria list, a
        /// null filter or an unrecognised filter type all give false. Example: a DataFilter whose
        /// first criterion is Historical passes only when CanLoadHistoricalData is true.
        /// </summary>
        private bool IsFilterAllowed(Filter filter)
        {
            if (!IsConnected)
                return false;

            if (filter is DataFilter)
                return filter.TimeRangeCriteria.Any() &&
                       (filter.TimeRangeCriteria[0].TimeRangeSelectionMode == TimeRangeSelectionMode.Live && _dataProvider.CanLoadLiveData ||
                        filter.TimeRangeCriteria[0].TimeRangeSelectionMode == TimeRangeSelectionMode.Historical && _dataProvider.CanLoadHistoricalData);

            if (filter is StatesFilter)
                return filter.TimeRangeCriteria.Any() &&
                       (filter.TimeRangeCriteria[0].TimeRangeSelectionMode == TimeRangeSelectionMode.Live && _dataProvider.CanLoadLiveStates ||
                        filter.TimeRangeCriteria[0].TimeRangeSelectionMode == TimeRangeSelectionMode.Historical && _dataProvider.CanLoadHistoricalStates);

            if (filter is EventFilter)
                return filter.TimeRangeCriteria.Any() &&
                       (filter.TimeRangeCriteria[0].TimeRangeSelectionMode == TimeRangeSelectionMode.Live && _dataProvider.CanLoadLiveEvents ||
                        filter.TimeRangeCriteria[0].TimeRangeSelectionMode == TimeRangeSelectionMode.Historical && _dataProvider.CanLoadHistoricalEvents);

            return false;
        }

        /// <summary>
        /// For duration-limited buffers the value is buffer seconds divided by update-rate seconds,
        /// e.g. 60 s / 0.5 s = 120. For item-count buffers it is BufferSize itself. A zero update
        /// rate gives Infinity, or NaN when the duration is also zero.
        /// </summary>
        private static double ComputePerformanceLoad(LiveTimeRangeCriterion liveTimeRangeCriterion)
        {
            return liveTimeRangeCriterion.BufferLimitationMode != BufferLimitationMode.ByItemCount
                       ? liveTimeRangeCriterion.BufferDuration.ToTimeSpan().TotalSeconds /
                         liveTimeRangeCriterion.UpdateRate.ToTimeSpan().TotalSeconds
                       : liveTimeRangeCriterion.BufferSize;
        }

        /// <summary>
        /// Switches the criterion to Historical and copies only the field the mode uses:
        /// SelectedDuration for Duration, SpecificPeriods for SpecificPeriod. For any other mode
        /// only the mode itself is copied.
        /// </summary>
        protected void UpdateCustomHistoricalData(TimeRangeCriterion timeRangeCriterion,
                                                HistoricalTimeRangeCriterion criterion)
        {
            timeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Historical;
            timeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = criterion.HistoricalMode;
            if (criterion.HistoricalMode == HistoricalTimeRangeCriterionMode.Duration)
                timeRangeCriterion.HistoricalTimeRangeCriterion.SelectedDuration = criterion.SelectedDuration;
            else if (criterion.HistoricalMode == HistoricalTimeRangeCriterionMode.SpecificPeriod)
                timeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = criterion.SpecificPeriods;
        }

        /// <summary>
        /// Sets an absolute window: Historical, SpecificPeriod, and the given periods.
        /// </summary>
        protected void UpdateHistoricalData(TimeRangeCriterion timeRangeCriterion,
                                          IEnumerable<TimeRange> absoluteTimePeriods)
        {
            timeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Historical;
            timeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode =
                HistoricalTimeRangeCriterionMode.SpecificPeriod;
            timeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = absoluteTimePeriods;
        }

        /// <summary>
        /// Copies the mode, the empty-buffer flag and the update rate, then whichever limit the
        /// mode uses: BufferSize for ByItemCount, BufferDuration otherwise. The unused limit keeps
        /// its previous value.
        /// </summary>
        protected void UpdateLiveData(LiveTimeRangeCriterion liveTimeRangeCriterion,
                                    TimeRangeCriterion timeRangeCriterion)
        {
            timeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Live;
            timeRangeCriterion.LiveTimeRangeCriterion.BufferLimitationMode = liveTimeRangeCriterion.BufferLimitationMode;
            timeRangeCriterion.LiveTimeRangeCriterion.IsStartWithEmptyBuffer = liveTimeRangeCriterion.IsStartWithEmptyBuffer;
            timeRangeCriterion.LiveTimeRangeCriterion.UpdateRate = liveTimeRangeCriterion.UpdateRate;

            if (liveTimeRangeCriterion.BufferLimitationMode == BufferLimitationMode.ByItemCount)
                timeRangeCriterion.LiveTimeRangeCriterion.BufferSize = liveTimeRangeCriterion.BufferSize;
            else
                timeRangeCriterion.LiveTimeRangeCriterion.BufferDuration = liveTimeRangeCriterion.BufferDuration;
        }

        /// <summary>
        /// Read by the per-caller UpdateFilters. When false, every smart-loading request clears and
        /// unloads its controller.
        /// </summary>
        protected abstract bool IsCurrentTimeRangeSupportingSmartLoading { get; }

        /// <summary>
        /// Per-caller controllers are updated in parallel while the read lock is held, then the
        /// shared ones sequentially. Any controller whose filter IsFilterAllowed rejects is
        /// skipped.
        /// </summary>
        protected void UpdateFilters()
        {
            if (UpdateFiltersEnabled)
            {
                _dataFilterControllersByIdLock.EnterReadLock();
                try
                {
                    Parallel.ForEach(_dataFilterControllersById.SelectMany(d => d.Value.Values),
                                     c =>
                                     {
                                         if (c != null && IsFilterAllowed(c.Filter))
                                             c.UpdateFilter();
                                     });
                }
                finally
                {
                    _dataFilterControllersByIdLock.ExitReadLock();
                }
                if (VariablesDataFilterController != null && IsFilterAllowed(VariablesDataFilterController.Filter))
                    VariablesDataFilterController.UpdateFilter();
                if (OtherDataFilterController != null && IsFilterAllowed(OtherDataFilterController.Filter))
                    OtherDataFilterController.UpdateFilter();
                if (StatesFilterController != null && IsFilterAllowed(StatesFilterController.Filter))
                    StatesFilterController.UpdateFilter();
                if (EventFilterController != null && IsFilterAllowed(EventFilterController.Filter))
                    EventFilterController.UpdateFilter();
            }
        }

        /// <summary>
        /// Historical mode passes the variables criterion to the subclass. Live mode treats the
        /// other-data criterion as the dynamic part and the variables criterion as the static part.
        /// Example: other data 60 s / 0.5 s and variables BufferSize 500 give
        /// PerformanceLoadData(120, 500). Only the variables mode is examined.
        /// </summary>
        protected PerformanceLoadData ComputePerformanceLoad()
        {
            if (VariablesDataFilterTimeRangeCriterion != null &&
                OtherDataFilterTimeRangeCriterion != null)
            {
                switch (VariablesDataFilterTimeRangeCriterion.TimeRangeSelectionMode)
                {
                    case TimeRangeSelectionMode.Historical:
                        return ComputePerformanceLoad(VariablesDataFilterTimeRangeCriterion.HistoricalTimeRangeCriterion);
                    case TimeRangeSelectionMode.Live:
                        return ComputePerformanceLoad(
                            OtherDataFilterTimeRangeCriterion.LiveTimeRangeCriterion,
                            VariablesDataFilterTimeRangeCriterion.LiveTimeRangeCriterion);
                    default:
                        throw new NotSupportedException("The criterion type is not supported");
                }
            }
            return new PerformanceLoadData(0, 0);
        }

        protected abstract PerformanceLoadData ComputePerformanceLoad(
            HistoricalTimeRangeCriterion criterion);

        protected static PerformanceLoadData ComputePerformanceLoad(
            LiveTimeRangeCriterion dynamicLiveCriterion,
            LiveTimeRangeCriterion staticLiveCriterion)
        {
            return new PerformanceLoadData(ComputePerformanceLoad(dynamicLiveCriterion),
                                           ComputePerformanceLoad(staticLiveCriterion));
        }

        /// <summary>
        /// Two passes under the controller monitors. The first decides what has something to load
        /// and raises BeginLoadingItems when started. The second, under Lock's write lock, marks
        /// loading as running and applies or cancels each shared controller. Per-caller controllers
        /// are not applied here. Exceptions are logged.
        /// </summary>
        protected void ApplyFilters(bool forceFullRefresh)
        {
            // Does not block: with both permits taken the call is dropped, so a request made while
            // two runs are in flight has no effect.
            if (_applyFilterSemaphore.WaitOne(0))
            {
                MonitoredTask.ExecuteTask(() =>
                {
                    try
                    {
                        bool variablesLoad;
                        bool otherLoad;
                        bool eventsLoad;
                        bool statesLoad;
                        lock (VariablesDataFilterController)
                        lock (OtherDataFilterController)
                        lock (EventFilterController)
                        lock (StatesFilterController)
                        {
                            // A controller has something to load only when it is allowed and its
                            // filter lists something: entities for data, definitions for events
                            // and states.
                            variablesLoad = IsFilterAllowed(VariablesDataFilterController.Filter) && VariablesDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Any();
                            otherLoad = IsFilterAllowed(OtherDataFilterController.Filter) && OtherDataFilterController.Filter.DataEntitiesCriterion.DataEntities.Any();
                            eventsLoad = IsFilterAllowed(EventFilterController.Filter) && EventFilterController.Filter.EventDefinitionCriterion.EventDefinitions.Any();
                            statesLoad = IsFilterAllowed(StatesFilterController.Filter) && StatesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Any();
                        }

                        // Events alone never raise BeginLoadingItems.
                        if ((variablesLoad || otherLoad || statesLoad) && Started)
                            NotifyBeginLoadingItems();

                        Lock.EnterWriteLock();
                        _dataFilterControllersByIdLock.EnterReadLock();
                        try
                        {
                            lock (VariablesDataFilterController)
                                lock (OtherDataFilterController)
                                    lock (EventFilterController)
                                        lock (StatesFilterController)
                                        {
                                            // Whether each filter is allowed is checked again,
                                            // because the connection or provider capabilities may
                                            // have changed since the first pass.
                                            bool variablesAllowed = IsFilterAllowed(VariablesDataFilterController.Filter);
                                            bool otherAllowed = IsFilterAllowed(OtherDataFilterController.Filter);
                                            bool statesAllowed = IsFilterAllowed(StatesFilterController.Filter);
                                            bool eventsAllowed = IsFilterAllowed(EventFilterController.Filter);

                                            if (variablesAllowed && variablesLoad)
                                                VariablesDataFilterController.ItemsLoadingRunning = true;
                                            if (otherAllowed && otherLoad)
                                                OtherDataFilterController.ItemsLoadingRunning = true;
                                            if (statesAllowed && statesLoad)
                                                StatesFilterController.ItemsLoadingRunning = true;
                                            if (eventsAllowed && eventsLoad)
                                                EventFilterController.ItemsLoadingRunning = true;

                                            // An allowed controller with nothing to load has its
                                            // running filter cancelled. A disallowed controller is
                                            // left untouched.
                                            if (variablesAllowed)
                                                if(variablesLoad)
                                                  VariablesDataFilterController.ApplyFilter(forceFullRefresh);
                                                else
                                                  VariablesDataFilterController.CancelRunningFilter();
                                            if (otherAllowed)
                                                if(otherLoad)
                                                  OtherDataFilterController.ApplyFilter(forceFullRefresh);
                                                else
                                                  OtherDataFilterController.CancelRunningFilter();
                                            if (statesAllowed)
                                                if(statesLoad)
                                                  StatesFilterController.ApplyFilter(forceFullRefresh);
                                                else
                                                  StatesFilterController.CancelRunningFilter();
                                            if (eventsAllowed)
                                                if(eventsLoad)
                                                  EventFilterController.ApplyFilter(forceFullRefresh);
                                                else
                                                  EventFilterController.CancelRunningFilter();
                                        }
                        }
                        finally
                        {
                            _dataFilterControllersByIdLock.ExitReadLock();
                            // The locks are released in the reverse order they were taken.
                            Lock.ExitWriteLock();
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Unable to update filters (fatal)");
                    }

                    finally
                    {
                        // Released inside the task's finally, so the permit is held for the whole
                        // run.
                        _applyFilterSemaphore.Release();
                    }
                }, "DataManager.ApplyFilters");
            }
        }

        private void NotifyBeginLoadingItems()
        {
            // The handler is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave it null. The other raisers do the same or use ?.Invoke.
            var handler = BeginLoadingItems;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void NotifyEntitiesRemoved(IEnumerable<IDataEntity> dataEntities)
        {
            var handler = EntitiesRemoved;
            if (handler != null)
                handler(this, new EventArgs<IEnumerable<IDataEntity>>(dataEntities));
        }

        private void NotifyEntitiesAdded(IEnumerable<IDataEntity> dataEntities)
        {
            var handler = EntitiesAdded;
            if (handler != null)
                handler(this, new EventArgs<IEnumerable<IDataEntity>>(dataEntities));
        }

        private void NotifyDataAcquisitionStarted()
        {
            var handler = DataAcquisitionStarted;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void NotifyDataAcquisitionStopped()
        {
            var handler = DataAcquisitionStopped;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void NotifyLoadItemsFinished()
        {
            var handler = LoadItemsFinished;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void NotifyLoadDataItemsFinished(bool isSmartLoading)
        {
            var handler = LoadDataItemsFinished;
            if (handler != null)
                handler(this, new LoadDataItemsFinishedEventArgs(isSmartLoading));
        }

        private void NotifyDecimationInformationReceived()
        {
            var handler = DecimationInformationUpdated;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void NotifyConfigurationChanged()
        {
            var handler = ConfigurationChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null configuration first disposes all per-caller controllers. The configuration is
        /// then pushed to the shared and any remaining per-caller controllers, and
        /// ConfigurationChanged is raised after the locks are released.
        /// </summary>
        private void SetActiveConfiguration(LantariaConfiguration activeConfiguration)
        {
            if (activeConfiguration == null)
                CleanAdditionalFiltersControllers();
            ActiveConfiguration = activeConfiguration;
            lock (VariablesDataFilterController)
            lock (OtherDataFilterController)
            lock (StatesFilterController) 
            lock (EventFilterController)
            {
                VariablesDataFilterController.ActiveConfiguration = ActiveConfiguration;
                OtherDataFilterController.ActiveConfiguration = ActiveConfiguration;
                StatesFilterController.ActiveConfiguration = ActiveConfiguration;
                EventFilterController.ActiveConfiguration = ActiveConfiguration;
            }
            _dataFilterControllersByIdLock.EnterReadLock();
            try
            {
                foreach (var c in _dataFilterControllersById.SelectMany(f => f.Value.Values))
                    c.ActiveConfiguration = ActiveConfiguration;
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }
            NotifyConfigurationChanged();
        }

        /// <summary>
        /// Uses the same unsubscribe-then-dispose order as RemoveDataFilterController, applied to
        /// every group at once.
        /// </summary>
        private void CleanAdditionalFiltersControllers()
        {
            _dataFilterControllersByIdLock.EnterWriteLock();
            try
            {
                foreach (var dfc in _dataFilterControllersById.SelectMany(f => f.Value.Values))
                {
                    dfc.ItemsLoadingFinished -= OnItemsLoadingFinished;
                    dfc.Dispose();
                }
                _dataFilterControllersById.Clear();
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Skipped when the shared set is null. ClearData detaches and re-attaches these four
        /// handlers as a pair of calls, so a handler added here needs its matching removal in
        /// UnregisterVariableDataItemSetEvents.
        /// </summary>
        private void RegisterVariableDataItemSetEvents()
        {
            lock (VariablesDataFilterController)
            {
                if (VariablesDataFilterController.DataItemSet == null)
                    return;

                VariablesDataFilterController.DataItemSet.NotificationsBegin +=
                    OnVariableDataItemSetNotificationsBegin;

                VariablesDataFilterController.DataItemSet.NotificationsEnd +=
                    OnVariableDataItemSetNotificationsEnd;

                VariablesDataFilterController.DataItemSet.RemovingAllItems +=
                    OnVariablesDataItemSetRemovingAllItems;

                VariablesDataFilterController.DataItemSet.AllItemsRemoved +=
                    OnVariablesDataItemSetAllItemsRemoved;
            }
        }

        private void UnregisterVariableDataItemSetEvents()
        {
            lock (VariablesDataFilterController)
            {
                if (VariablesDataFilterController.DataItemSet == null)
                    return;

                VariablesDataFilterController.DataItemSet.NotificationsBegin -=
                    OnVariableDataItemSetNotificationsBegin;

                VariablesDataFilterController.DataItemSet.NotificationsEnd -=
                    OnVariableDataItemSetNotificationsEnd;

                VariablesDataFilterController.DataItemSet.RemovingAllItems -=
                    OnVariablesDataItemSetRemovingAllItems;

                VariablesDataFilterController.DataItemSet.AllItemsRemoved -=
                    OnVariablesDataItemSetAllItemsRemoved;
            }
        }

        /// <summary>
        /// Mirrors the variable-set registration for the other-data set, with the same null guard.
        /// </summary>
        private void RegisterOtherDataItemSetEvents()
        {
            lock (OtherDataFilterController)
            {
                if (OtherDataFilterController.DataItemSet == null)
                    return;

                OtherDataFilterController.DataItemSet.NotificationsBegin +=
                    OnOtherDataItemSetNotificationsBegin;

                OtherDataFilterController.DataItemSet.NotificationsEnd +=
                    OnOtherDataItemSetNotificationsEnd;

                OtherDataFilterController.DataItemSet.RemovingAllItems +=
                    OnOtherDataItemSetRemovingAllItems;

                OtherDataFilterController.DataItemSet.AllItemsRemoved +=
                    OnOtherDataItemSetAllItemsRemoved;
            }
        }

        private void UnregisterOtherDataItemSetEvents()
        {
            lock (OtherDataFilterController)
            {
                if (OtherDataFilterController.DataItemSet == null)
                    return;

                OtherDataFilterController.DataItemSet.NotificationsBegin -=
                    OnOtherDataItemSetNotificationsBegin;

                OtherDataFilterController.DataItemSet.NotificationsEnd -=
                    OnOtherDataItemSetNotificationsEnd;

                OtherDataFilterController.DataItemSet.RemovingAllItems -=
                    OnOtherDataItemSetRemovingAllItems;

                OtherDataFilterController.DataItemSet.AllItemsRemoved -=
                    OnOtherDataItemSetAllItemsRemoved;
            }
        }

        private void NotifyVariableDataItemSetNotificationsBegin(IDataItemSet dataItemSet)
        {
            VariableDataItemSetNotificationsBegin?.Invoke(dataItemSet, EventArgs.Empty);
        }

        private void NotifyVariableDataItemSetNotificationsEnd(IDataItemSet dataItemSet)
        {
            VariableDataItemSetNotificationsEnd?.Invoke(dataItemSet, EventArgs.Empty);
        }

        private void NotifyVariablesDataItemRemovingAllItems()
        {
            VariablesDataItemSetRemovingAllItems?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyVariablesDataItemAllItemsRemoved()
        {
            VariablesDataItemSetAllItemsRemoved?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyOtherDataItemSetNotificationsBegin(IDataItemSet dataItemSet)
        {
            OtherDataItemSetNotificationsBegin?.Invoke(dataItemSet, EventArgs.Empty);
        }

        private void NotifyOtherDataItemSetNotificationsEnd(IDataItemSet dataItemSet)
        {
            OtherDataItemSetNotificationsEnd?.Invoke(dataItemSet, EventArgs.Empty);
        }

        private void NotifyOtherDataItemRemovingAllItems()
        {
            OtherDataItemSetRemovingAllItems?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyOtherDataItemAllItemsRemoved()
        {
            OtherDataItemSetAllItemsRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when a data or states controller finishes loading. The sender's items flagged for
        /// deletion are flushed first. If states are still loading when data finishes, only
        /// LoadDataItemsFinished is raised. When the sender is not a DataFilterController, dfc is
        /// null: LoadDataItemsFinished is then skipped in the all-finished branch but raised with
        /// false in the data-only branch.
        /// </summary>
        private void OnItemsLoadingFinished(object sender, System.EventArgs e)
        {
            bool itemsLoadingFinished = false;
            bool dataItemsLoadingFinished = false;
            var dfc = sender as DataFilterController;
            dfc?.DataItemSet.FlushItemFlaggedForDeletion();

            bool anyDecimationInformationUpdated;
            _dataFilterControllersByIdLock.EnterReadLock();
            try
            {
                // Both properties take Lock's read lock while this read lock is held; both locks
                // allow recursion.
                if (!IsAnyFilterItemsLoadingRunning)
                    itemsLoadingFinished = true;
                if (!IsAnyDataFilterItemsLoadingRunning)
                    dataItemsLoadingFinished = true;
                // Only the sender's decimation information is checked, not that of other
                // controllers.
                anyDecimationInformationUpdated = dfc != null && dfc.DecimationInformation.Any();
            }
            finally
            {
                _dataFilterControllersByIdLock.ExitReadLock();
            }
            if (anyDecimationInformationUpdated)
                NotifyDecimationInformationReceived();
            if (itemsLoadingFinished)
            {
                NotifyLoadItemsFinished();
                if (dfc != null)
                    NotifyLoadDataItemsFinished(dfc.IsSmartLoading);
            }
            else if (dataItemsLoadingFinished)
            {
                NotifyLoadDataItemsFinished(dfc != null && dfc.IsSmartLoading);
            }
        }

        private void OnVariableDataItemSetNotificationsBegin(IDataItemSet dataItemSet, System.EventArgs args)
        {
            NotifyVariableDataItemSetNotificationsBegin(dataItemSet);
        }

        private void OnVariableDataItemSetNotificationsEnd(IDataItemSet dataItemSet, System.EventArgs args)
        {
            // The subclass refreshes the states filter after each batch of variable data
            // notifications, before listeners hear that the batch ended.
            UpdateStateFilter();
            NotifyVariableDataItemSetNotificationsEnd(dataItemSet);
        }

        private void OnVariablesDataItemSetRemovingAllItems(IItemCollection<ILantariaDataItem> sender, System.EventArgs args)
        {
            NotifyVariablesDataItemRemovingAllItems();
        }

        private void OnVariablesDataItemSetAllItemsRemoved(IItemCollection<ILantariaDataItem> sender, System.EventArgs args)
        {
            // The states filter is refreshed once the set is empty, before the removal is
            // forwarded.
            UpdateStateFilter();
            NotifyVariablesDataItemAllItemsRemoved();
        }

        private void OnOtherDataItemSetNotificationsBegin(IDataItemSet dataItemSet, System.EventArgs args)
        {
            NotifyOtherDataItemSetNotificationsBegin(dataItemSet);
        }

        private void OnOtherDataItemSetNotificationsEnd(IDataItemSet dataItemSet, System.EventArgs args)
        {
            // Same order as for the variable set: refresh the states filter, then forward the end
            // of the batch.
            UpdateStateFilter();
            NotifyOtherDataItemSetNotificationsEnd(dataItemSet);
        }

        private void OnOtherDataItemSetRemovingAllItems(IItemCollection<ILantariaDataItem> sender, System.EventArgs args)
        {
            NotifyOtherDataItemRemovingAllItems();
        }

        private void OnOtherDataItemSetAllItemsRemoved(IItemCollection<ILantariaDataItem> sender, System.EventArgs args)
        {
            UpdateStateFilter();
            NotifyOtherDataItemAllItemsRemoved();
        }

        /// <summary>
        /// Called whenever a shared data item set ends a notification batch or has removed all its
        /// items.
        /// </summary>
        protected abstract void UpdateStateFilter();

        #endregion
    }
}
