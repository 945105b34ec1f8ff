/*
 * Keeps series document models in step with the active configuration and the data manager. It
 * resolves configuration entities for each series' data identifier, builds series through the
 * series factory, registers and releases those entities in the data manager, and relays cursor and
 * zoom synchronisation between models that share a group name. Registered models live in a list,
 * and entities live in an id map that is rebuilt on every configuration change. A reference
 * counter records which series use which entity ids, so data leaves the data manager only once no
 * series needs it. Models report to the manager through events wired in
 * RegisterSeriesDocumentModel and unwired in UnregisterSeriesDocumentModel; data manager events
 * are wired in the constructor and released in Dispose. AddEntities, RemoveSeries and the internal
 * add, update and remove paths take a series lock; where it nests with the entity lock, the series
 * lock is taken first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// This class handle the series and connect them with the data.
    /// </summary>
    public class PlotDataManager : IDataManager, IDisposable
    {
        /// <summary>
        /// Guards _activeConfiguration. It is held when SetConfiguration replaces the
        /// configuration, when a newly registered model is updated to it, and when identifiers are
        /// stamped with its revision.
        /// </summary>
        private readonly object _activeConfigurationLock = new object();
        /// <summary>
        /// Serialises series creation, update and removal. The same thread re-enters it freely
        /// (AddEntities → AddSeries → FilterDataToAdd → GetSeries each take it), which a C# lock
        /// allows; wherever it is combined with _entitiesLock, this one is taken first.
        /// </summary>
        private readonly object _seriesLocks = new object();
        /// <summary>
        /// Maps entity ids of the active configuration to data and state entities. SetConfiguration
        /// rebuilds it from scratch, so it is empty until the first configuration arrives and every
        /// lookup before that resolves nothing. Every access goes through _entitiesLock.
        /// </summary>
        private readonly Dictionary<Guid, ILantariaEntity> _entities = new Dictionary<Guid, ILantariaEntity>();
        private readonly object _entitiesLock = new object();
        private IConfigurationRootNode _activeConfiguration;
        private readonly DataManager _dataManager;
        private readonly IAnalysisParameterManager _analysisParameterManager;
        /// <summary>
        /// Registered models. The list object itself serves as the lock, and readers receive copies
        /// through SeriesDocumentModels.
        /// </summary>
        private readonly List<SeriesDocumentModel> _seriesDocumentModels;

        /// <summary>
        /// Set the active configuration containing all the data.
        /// </summary>
        /// <param name="activeConfiguration">The active configuration</param>
        public void UpdateToActiveConfiguration(IConfigurationRootNode activeConfiguration)
        {
            // Throws ArgumentNullException for null; the whole series rebuild for every registered
            // model runs on the calling thread.
            SetConfiguration(activeConfiguration);
        }

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotDataManager"/> class.
        /// </summary>
        /// <param name="plotApplication">The plot application.</param>
        /// <param name="dataManager">The data Manager.</param>
        /// <param name="analysisParameterManager">Interface for manipulating the global Analysis Parameter.</param>
        public PlotDataManager(IPlotApplication plotApplication, DataManager dataManager, IAnalysisParameterManager analysisParameterManager)
        {
            // Each of the three dependencies is checked for null before any state is created or
            // any event is wired.
            PlotApplication = plotApplication ?? throw new ArgumentNullException(nameof(plotApplication));
            this._dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
          
            this._analysisParameterManager = analysisParameterManager ?? throw new ArgumentNullException(nameof(analysisParameterManager));

            // Everything the data manager handlers touch is created before the subscriptions on
            // the last line, since a handler can run as soon as it is wired.
            EntitiesReferenceCounter = new EntitiesReferenceCounter();
            _seriesDocumentModels = new List<SeriesDocumentModel>();
            _seriesRemoveSorter = new SeriesRemoveSorter();
            RegisterDataManagerEvents();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the EntitiesReferenceCounter
        /// </summary>
        public EntitiesReferenceCounter EntitiesReferenceCounter { get; }

        /// <summary>
        /// The plot document models.
        /// </summary>
        public IEnumerable<SeriesDocumentModel> SeriesDocumentModels
        {
            get
            {
                // The array copy taken under the lock lets callers iterate while other threads
                // register or unregister models. It also lets UnregisterAllSeriesDocumentModels
                // remove entries while looping over them.
                lock (_seriesDocumentModels)
                {
                    return _seriesDocumentModels.ToArray();
                }
            }
        }

        /// <summary>
        /// Gets the data provider.
        /// </summary>
        public IDataHandlingDataProvider DataProvider => _dataManager.DataProvider;

        /// <summary>
        /// The endless plot document models.
        /// </summary>
        public IEnumerable<PlotModel> PlotModels => SeriesDocumentModels.OfType<PlotModel>();

        /// <summary>
        /// Gets the plot application instance.
        /// </summary>
        public IPlotApplication PlotApplication { get; }

        #endregion

        #region static Methods

        /// <summary>
        /// Gets all the entities of a configuration node (and its children) corresponding to one item in a view.
        /// </summary>
        /// <param name="configurationNode">the configuration node which will be browsed.</param>
        /// <param name="configurationView">the configuration view.</param>
        /// <returns>a collection of <see cref="ILantariaEntity"/>.</returns>
        public static IEnumerable<ILantariaEntity> GetEntities(IConfigurationNode configurationNode, ConfigurationView configurationView)
        {
            // Depth-first walk below the given node in the given view. The node itself is never
            // examined, only its descendants, and the result keeps discovery order with duplicates
            // removed.
            List<ILantariaEntity> entitiesList = new List<ILantariaEntity>();
            GetEntities(configurationNode, configurationView, entitiesList);
            return entitiesList;
        }

        /// <summary>
        /// Returns the ILantariaEntities matching to a <see cref="IEntitySeriesDataIdentifier"/>
        /// </summary>
        /// <param name="seriesEntityDataIdentifier">A series entity data identifier</param>
        /// <returns>A list of lantaria entities corresponding to the series entity data identifier</returns>
        public IEnumerable<ILantariaEntity> GetEntitiesForSeriesEntityDataIdentifier(IEntitySeriesDataIdentifier seriesEntityDataIdentifier)
        {
            // An id counts only if it is in the current map and its entity is active; anything
            // else is dropped silently. The result can therefore be shorter than Ids, and it is
            // empty before any configuration has been set.
            List<ILantariaEntity> entitiesList = new List<ILantariaEntity>();

            lock (_entitiesLock)
            {
                foreach (Guid id in seriesEntityDataIdentifier.Ids)
                {
                    if (_entities.TryGetValue(id, out ILantariaEntity entity) && entity.IsEntityActive)
                    {
                        // When the identifier asks for a sub id other than the entity's own, the
                        // matching sub data entity goes into the result in place of the parent.
                        // For example, an id whose entity has sub id A, requested with sub id B,
                        // yields GetSubDataEntity(B).
                        if (entity is IDataEntity dataEntity
                        && seriesEntityDataIdentifier is IDataEntitySeriesDataIdentifier dataEntitySeriesDataIdentifier
                        && dataEntitySeriesDataIdentifier.SubId != dataEntity.SubId)
                        {
                            entity = dataEntity.GetSubDataEntity<IDataEntity>(dataEntitySeriesDataIdentifier.SubId);
                        }

                        entitiesList.Add(entity);
                    }
                }
            }

            return entitiesList;
        }

        #endregion

        #region Series
        /// <summary>
        /// Registers a new series model to the plot data manager.
        /// </summary>
        /// <param name="seriesDocumentModel">
        /// The plot document model.
        /// </param>
        /// <param name="ignoreIncompatibleUnitAndRectifier">
        /// Ignore the incompatible Axis if the rectifier don't match.
        /// </param>
        public void RegisterSeriesDocumentModel(SeriesDocumentModel seriesDocumentModel, bool ignoreIncompatibleUnitAndRectifier)
        {
            // Checks against a snapshot using Equals, so registering an instance that is already
            // present throws.
            if (SeriesDocumentModels.Contains(seriesDocumentModel))
            {
                throw new InvalidOperationException("The given IChartModel is already registered.");
            }

            // The model is brought up to the current configuration before any series is created
            // for it; before the first SetConfiguration the value passed is null.
            lock (_activeConfigurationLock)
            {
                seriesDocumentModel.UpdateAccordingToActiveConfiguration(_activeConfiguration);
            }

            // Handlers are wired before CreateMissingSeriesFromDescriptors, so any SeriesAdded
            // raised while descriptors turn into series reaches OnSeriesDocumentModelSeriesAdded
            // and is counted.
            seriesDocumentModel.SeriesAdded += OnSeriesDocumentModelSeriesAdded;
            seriesDocumentModel.SeriesRemoved += OnSeriesDocumentModelSeriesRemoved;
            seriesDocumentModel.AllSeriesRemoved += OnSeriesDocumentModelAllSeriesRemoved;
            seriesDocumentModel.SeriesModificationsRequired += OnSeriesDocumentModelSeriesModificationsRequired;
            seriesDocumentModel.SmartLoadingFilterChanged += OnSeriesDocumentModelSmartLoaderFilterChanged;

            seriesDocumentModel.DataCursorPositionChanged += OnCursorPositionChanged;
            seriesDocumentModel.DataCursorSeriesChanged += OnCursorSeriesChanged;
            seriesDocumentModel.CursorSynchronizationPlotGroupNameChanged += OnCursorSynchronizationPlotGroupNameChanged;

            // Zoom, view range, data cursor and base dimension events exist only on PlotModel. The
            // second base dimension event of a 3D cartesian model reuses the same zoom handler.
            if (seriesDocumentModel is PlotModel plotDocumentModel)
            {
                plotDocumentModel.AxisViewRangeChanged += OnAxisViewRangeChanged;
                plotDocumentModel.PlotViewRangeChanged += OnPlotViewRangeChanged;
                plotDocumentModel.ZoomSynchronizationPlotGroupNameChanged += OnZoomSynchronizationPlotGroupNameChanged;
                plotDocumentModel.DataCursorChanged += OnDataCursorChanged;
                plotDocumentModel.BaseDimensionTypeChanged += OnBaseDimensionTypeChanged;
                if (plotDocumentModel is Cartesian3DPlotModel cartesian3DPlotModel)
                {
                    cartesian3DPlotModel.BaseDimensionType2Changed += OnBaseDimensionTypeChanged;
                }
            }

            // Builds series for saved descriptors that have none yet. The model joins the list
            // only afterwards, so during this step it is not yet among the peers returned by
            // SeriesDocumentModels.
            CreateMissingSeriesFromDescriptors(seriesDocumentModel);

            lock (_seriesDocumentModels)
            {
                _seriesDocumentModels.Add(seriesDocumentModel);
            }
        }

        /// <summary>
        /// Un-registers the given plot document model.
        /// </summary>
        /// <param name="seriesDocumentModel">
        /// The plot document model.
        /// </param>
        public void UnregisterSeriesDocumentModel(SeriesDocumentModel seriesDocumentModel)
        {
            // A model that is not registered is ignored rather than rejected, so a second call
            // returns without effect.
            if (!SeriesDocumentModels.Contains(seriesDocumentModel))
            {
                return;
            }

            // Runs first, while the model still lists its series: reference counts drop, and
            // entities no longer used by any series leave the data manager.
            UnregisterSeries(seriesDocumentModel, seriesDocumentModel.Series);

            seriesDocumentModel.SeriesAdded -= OnSeriesDocumentModelSeriesAdded;
            seriesDocumentModel.SeriesRemoved -= OnSeriesDocumentModelSeriesRemoved;
            seriesDocumentModel.AllSeriesRemoved -= OnSeriesDocumentModelAllSeriesRemoved;

            seriesDocumentModel.SeriesModificationsRequired -= OnSeriesDocumentModelSeriesModificationsRequired;
            seriesDocumentModel.SmartLoadingFilterChanged -= OnSeriesDocumentModelSmartLoaderFilterChanged;
            seriesDocumentModel.DataCursorPositionChanged -= OnCursorPositionChanged;
            seriesDocumentModel.DataCursorSeriesChanged -= OnCursorSeriesChanged;
            seriesDocumentModel.CursorSynchronizationPlotGroupNameChanged -= OnCursorSynchronizationPlotGroupNameChanged;

            if (seriesDocumentModel is PlotModel plotDocumentModel)
            {
                plotDocumentModel.AxisViewRangeChanged -= OnAxisViewRangeChanged;
                plotDocumentModel.PlotViewRangeChanged -= OnPlotViewRangeChanged;
                plotDocumentModel.ZoomSynchronizationPlotGroupNameChanged -= OnZoomSynchronizationPlotGroupNameChanged;
                plotDocumentModel.DataCursorChanged -= OnDataCursorChanged;
                plotDocumentModel.BaseDimensionTypeChanged -= OnBaseDimensionTypeChanged;
                if (plotDocumentModel is Cartesian3DPlotModel cartesian3DPlotModel)
                {
                    cartesian3DPlotModel.BaseDimensionType2Changed -= OnBaseDimensionTypeChanged;
                }
            }

            // The filter controller is keyed by the model Id, the same key used for the model's
            // entities, item set, filter updates and decimation queries.
            _dataManager.RemoveDataFilterController(seriesDocumentModel.Id);

            seriesDocumentModel.UnloadSeries();

            lock (_seriesDocumentModels)
            {
                _seriesDocumentModels.Remove(seriesDocumentModel);
            }
        }

        /// <summary>
        /// Un-registers all the registered plot document models.
        /// </summary>
        public void UnregisterAllSeriesDocumentModels()
        {
            // Iterates a snapshot, so removing each model from the list during the loop does not
            // disturb enumeration.
            foreach (SeriesDocumentModel seriesDocumentModel in SeriesDocumentModels)
            {
                UnregisterSeriesDocumentModel(seriesDocumentModel);
            }
        }

        /// <summary>
        /// Whether the data is supported by the plot document model.
        /// </summary>
        /// <param name="seriesDocumentModel">
        /// The plot document model.
        /// </param>
        /// <param name="entity">The Lantaria entity.</param>
        /// <returns>Whether the data is supported.</returns>
        public static bool IsDataSupported(SeriesDocumentModel seriesDocumentModel, ILantariaEntity entity)
        {
            // The entity is wrapped by the factory chosen for it. It must pass both checks: the
            // model accepts the wrapped data source, and it accepts the entity's data type.
            ISeriesDocumentModelDataSourceWrapper instance = SeriesDocumentModelDataSourceWrapperFactory.GetFactory(entity).GetInstance(entity);
            return seriesDocumentModel.IsDataSupported(instance) && seriesDocumentModel.IsDataTypeSupported(entity.DataType);
        }

        /// <summary>
        /// Disposes the manager. 
        /// </summary>
        public void Dispose()
        {
            // Data manager events are detached first, so no load, decimation or removal callbacks
            // reach models during teardown; the final Clear leaves the list empty in any case.
            UnregisterDataManagerEvents();
            UnregisterAllSeriesDocumentModels();
            EntitiesReferenceCounter.Clear();
            lock (_seriesDocumentModels)
            {
                _seriesDocumentModels.Clear();
            }
        }

        private static void GetEntities(IConfigurationNode configurationNode, ConfigurationView configurationView, ICollection<ILantariaEntity> list)
        {
            // Recurses into every child, including unsupported ones, so entities nested under
            // non-entity nodes are still found. list.Contains is a linear scan, so each insert
            // costs in proportion to the entities found so far.
            foreach (IConfigurationNode child in configurationNode.GetChildren(configurationView))
            {
                if (child is ILantariaEntity lantariaEntity && IsEntitySupported(lantariaEntity) && !list.Contains(lantariaEntity))
                {
                    list.Add(lantariaEntity);
                }

                GetEntities(child, configurationView, list);
            }
        }

        /// <summary>
        /// Only data entities and state entities qualify; other entity kinds are neither collected
        /// by GetEntities nor offered from it.
        /// </summary>
        private static bool IsEntitySupported(ILantariaEntity entity)
        {
            return entity is IDataEntity || entity is ILantariaStateEntity;
        }

        /// <summary>
        /// Called after the reference counts have been decremented. The series lock is held for the
        /// whole call, and the entity lock only while the removal lists are built; the data manager
        /// is called after the entity lock has been released.
        /// </summary>
        private void RemoveEntities(IDocumentModel documentModel, IEnumerable<IEntitySeriesDataIdentifier> entitySeriesDataIdentifiers)
        {
            lock (_seriesLocks)
            {
                List<ILantariaEntity> entitiesToRemoveFromDataMan = new List<ILantariaEntity>();

                List<Guid> entityIdsToRemoveFromDataMan = new List<Guid>();

                lock (_entitiesLock)
                {
                    foreach (IEntitySeriesDataIdentifier entitySeriesDataIdentifier in entitySeriesDataIdentifiers)
                    {
                        if (documentModel is SeriesDocumentModel seriesDocumentModel)
                        {
                            // An identifier is left alone when another series of the same model
                            // still contains its data. Except drops the identifier itself from the
                            // comparison so it cannot match itself; only SeriesDocumentModel
                            // instances get this check.
                            if (
                                seriesDocumentModel.Series.Select(series => series.DataIdentifier)
                            .Except(new[] { entitySeriesDataIdentifier }).Any(dataIdentifier =>
                                        dataIdentifier.ContainsData(entitySeriesDataIdentifier, false)))
                            {
                                continue;
                            }
                        }

                        foreach (var entityId in entitySeriesDataIdentifier.Ids)
                        {
                            // Any remaining reference from a series keeps the entity. For example,
                            // if series A and B both use id X, removing A leaves B's reference and
                            // X stays; removing B later queues X.
                            if (EntitiesReferenceCounter.ContainsEntity(entityId))
                            {
                                continue;
                            }

                            // The id is queued for item set removal even when its entity is
                            // missing from the map or its sub entity is not found; only the entity
                            // list depends on those lookups.
                            entityIdsToRemoveFromDataMan.Add(entityId);

                            if (_entities.TryGetValue(entityId, out ILantariaEntity entity))
                            {
                                // For a sub id request, the whole sub tree is searched.
                                // SingleOrDefault throws if more than one sub entity carries that
                                // sub id, and a sub id that is not found skips this entity.
                                if (entity is IDataEntity dataEntity
                                && entitySeriesDataIdentifier is IDataEntitySeriesDataIdentifier dataEntitySeriesDataIdentifier
                                && dataEntitySeriesDataIdentifier.SubId != dataEntity.SubId)
                                {
                                    IDataEntity? subDataEntity = dataEntity.GetSubDataEntitiesRecursive().SingleOrDefault(e => e.Identifier.SubId == dataEntitySeriesDataIdentifier.SubId);
                                    if (subDataEntity is null)
                                    {
                                        continue;
                                    }
                                    
                                    entitiesToRemoveFromDataMan.Add(subDataEntity);
                                }
                                else
                                {
                                    entitiesToRemoveFromDataMan.Add(entity);
                                }
                            }
                        }
                    }
                }

                // Either list may be empty. Entities are removed first, then the ids are removed
                // from the item set that belongs to this document model.
                _dataManager.RemoveEntities(entitiesToRemoveFromDataMan.ToArray());
                _dataManager.RemoveItemSet(documentModel.Id, entityIdsToRemoveFromDataMan);
            }
        }

        private void UnregisterSeries(IDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesList)
        {
            // Only series whose identifier refers to entities are tracked; other series hold no
            // references to release.
            List<IEntitySeriesDataIdentifier> entitySeriesDataIdentifiers = new List<IEntitySeriesDataIdentifier>();

            foreach (ISeries series in seriesList)
            {
                if (series.DataIdentifier is IEntitySeriesDataIdentifier dataIdentifier)
                {
                    // Counts are decremented before RemoveEntities runs, so its ContainsEntity
                    // checks see only references held by other series.
                    EntitiesReferenceCounter.RemoveEntities(series, dataIdentifier.Ids);

                    // Mirrors the subscription made in OnSeriesDocumentModelSeriesAdded.
                    series.DataIdentifierChanged -= OnSeriesDataIdentifierChanged;

                    entitySeriesDataIdentifiers.Add(dataIdentifier);
                }
            }

            RemoveEntities(seriesDocumentModel, entitySeriesDataIdentifiers);
        }

        private void OnSeriesDataIdentifierChanged(ISeries series, EventArgs<ISeriesDataIdentifier> args)
        {
            // Acts only when both the identifier carried by the event and the series' current
            // identifier refer to entities. The id differences between them are handed to the
            // counter, so it keeps counting the ids the series uses now.
            if (args.Data is IEntitySeriesDataIdentifier identifier)
            {
                if (series.DataIdentifier is IEntitySeriesDataIdentifier seriesDataIdentifier)
                {
                    IEnumerable<UpdateEntityIdInfo> changedEntityIdInfos = identifier.GetUpdateEntityIdInfos(seriesDataIdentifier);

                    EntitiesReferenceCounter.UpdateEntityIds(series, changedEntityIdInfos);
                }
            }
        }
        #endregion

        #region DataManager methods

        private void RegisterDataManagerEvents()
        {
            // Each subscription here has a matching removal in UnregisterDataManagerEvents; a new
            // handler needs an entry in both.
            _dataManager.VariablesDataItemSetAllItemsRemoved += OnDataManagerVariablesDataItemSetAllItemsRemoved;
            _dataManager.VariablesDataItemSetRemovingAllItems += OnDataManagerVariablesDataItemSetRemovingAllItems;
            _dataManager.OtherDataItemSetAllItemsRemoved += OnDataManagerOtherDataItemSetAllItemsRemoved;
            _dataManager.OtherDataItemSetRemovingAllItems += OnDataManagerOtherDataItemSetRemovingAllItems;
            _dataManager.DecimationInformationUpdated += OnDataManagerDecimationUpdated;
            _dataManager.DataCleared += OnDataManagerDataCleared;
            _dataManager.LoadDataItemsFinished += OnDataManagerLoadDataItemsFinished;
        }

        private void UnregisterDataManagerEvents()
        {
            _dataManager.VariablesDataItemSetAllItemsRemoved -= OnDataManagerVariablesDataItemSetAllItemsRemoved;
            _dataManager.VariablesDataItemSetRemovingAllItems -= OnDataManagerVariablesDataItemSetRemovingAllItems;
            _dataManager.OtherDataItemSetAllItemsRemoved -= OnDataManagerOtherDataItemSetAllItemsRemoved;
            _dataManager.OtherDataItemSetRemovingAllItems -= OnDataManagerOtherDataItemSetRemovingAllItems;
            _dataManager.DecimationInformationUpdated -= OnDataManagerDecimationUpdated;
            _dataManager.DataCleared -= OnDataManagerDataCleared;
            _dataManager.LoadDataItemsFinished -= OnDataManagerLoadDataItemsFinished;
        }
        #endregion

        #region Handle Events

        private static bool CanAddData(SeriesDocumentModel seriesDocumentModel, ILantariaEntity entity, bool checkExistingData = true)
        {
            if (!IsDataSupported(seriesDocumentModel, entity))
            {
                return false;
            }

            if (checkExistingData)
            {
                if (entity is IConfigurationNode configurationNode)
                {
                    return
                        !seriesDocumentModel.DataSeries.Select(s => s.DataIdentifier).Cast<IEntitySeriesDataIdentifier>().SelectMany(s => s.Ids).Contains(configurationNode.Id);
                }

                return false;
            }

            return true;
        }

        private static bool DoSeriesRequireSorting(IEnumerable<ISeries> series)
        {
            // Only the three correlation series types switch SetConfiguration to the sorted
            // visiting order.
            return series.Any(s => s is XChannelCorrelationSeries || s is YChannelCorrelationSeries
                                                                  || s is DualChannelCorrelationSeries);
        }

        private void UpdateCursorAndZoomSynchronization(SeriesDocumentModel seriesDocumentModelToUpdate)
        {
            // Zoom is synchronised only for plot models. Cursors are synchronised for every series
            // document model, with data cursors and specific value markers both included.
            if (seriesDocumentModelToUpdate is PlotModel plotModelToUpdate)
            {
                UpdateZoomSynchronization(plotModelToUpdate);
            }

            UpdateCursorSynchronization(seriesDocumentModelToUpdate, false);
        }

        private void UpdateZoomSynchronization(PlotModel plotModelToUpdate)
        {
            // Pulls the merged view ranges of every peer in the same zoom group and applies them
            // one by one, then lets the plot react to its changed view range.
            foreach (ZoomSyncEventArgs zoomSyncEventArgs in GetMergedZoomSyncEventArgsList(plotModelToUpdate))
            {
                plotModelToUpdate.HandleSyncViewRangeChanged(zoomSyncEventArgs);
            }

            plotModelToUpdate.HandlePlotViewRangeChanged(false);
        }

        private void UpdateCursorSynchronization(SeriesDocumentModel seriesDocumentModelToUpdate, bool syncDataCursorsOnly)
        {
            foreach (CursorSyncEventArgs cursorSyncEventArgs in GetMergedCursorSyncEventArgsList(seriesDocumentModelToUpdate, syncDataCursorsOnly))
            {
                seriesDocumentModelToUpdate.HandleSyncCursorPositionChanged(cursorSyncEventArgs);
            }
        }

        private IEnumerable<ZoomSyncEventArgs> GetMergedZoomSyncEventArgsList(PlotModel plotModelToUpdate)
        {
            // Peers are the other registered plots whose zoom group name equals this plot's,
            // compared with ==.
            IEnumerable<PlotModel> synchronizationPlots = PlotModels.Except(new[] { plotModelToUpdate })
                .Where(pm => pm.ZoomSynchronizationPlotGroupName == plotModelToUpdate.ZoomSynchronizationPlotGroupName);

            List<ZoomSyncEventArgs> mergedZoomSyncEventArgsList = new List<ZoomSyncEventArgs>();

            foreach (PlotModel plotModel in synchronizationPlots)
            {
                // Only axes of the peer's current Y axis mode contribute. Null or non-syncable
                // infos are dropped; each remaining one merges into the first list entry that
                // accepts it, or else is appended. For example, two peers offering compatible time
                // ranges end as one entry when the first accepts the second.
                IEnumerable<Axis> availableAxes = plotModel.GetAxes(plotModel.YAxisMode);
                foreach (Axis axis in availableAxes)
                {
                    ZoomSyncEventArgs zoomSyncEventArgs = axis.GetZoomSyncInfo(false);

                    if (zoomSyncEventArgs == null || !zoomSyncEventArgs.IsSyncable)
                    {
                        continue;
                    }

                    bool zoomSyncEventArgsMerged = false;
                    foreach (ZoomSyncEventArgs mergedZoomSyncEventArgs in mergedZoomSyncEventArgsList)
                    {
                        zoomSyncEventArgsMerged = mergedZoomSyncEventArgs.TryMergeSyncableViewRange(zoomSyncEventArgs);
                        if (zoomSyncEventArgsMerged)
                        {
                            break;
                        }
                    }

                    if (!zoomSyncEventArgsMerged)
                    {
                        mergedZoomSyncEventArgsList.Add(zoomSyncEventArgs);
                    }
                }
            }

            return mergedZoomSyncEventArgsList;
        }

        private IEnumerable<CursorSyncEventArgs> GetMergedCursorSyncEventArgsList(SeriesDocumentModel seriesDocumentModelToUpdate, bool syncDataCursorsOnly)
        {
            // Peers are chosen by cursor group name across all series document models, not only
            // plots.
            IEnumerable<SeriesDocumentModel> synchronizationPlots = SeriesDocumentModels.Except(new[] { seriesDocumentModelToUpdate })
                .Where(pm => pm.CursorSynchronizationPlotGroupName == seriesDocumentModelToUpdate.CursorSynchronizationPlotGroupName);

            List<CursorSyncEventArgs> mergedCursorSyncEventArgsList = new List<CursorSyncEventArgs>();

            foreach (SeriesDocumentModel synchronizationPlot in synchronizationPlots)
            {
                if (synchronizationPlot.SupportsSpecificValue)
                {
                    // Live data counts only in LastValue mode. The marker carries the specific
                    // value timestamp when one is set, otherwise default(DateTime) with the live
                    // flag; when there is neither a timestamp nor live data, no marker is
                    // produced.
                    bool isLiveData = synchronizationPlot.IsLiveData && synchronizationPlot.DataSettingMode == DataSettingMode.LastValue;
                    DateTime startTimeOfLiveData = default;

                    if (synchronizationPlot.SpecificValueTimestamp.HasValue)
                    {
                        startTimeOfLiveData = synchronizationPlot.SpecificValueTimestamp.Value;
                    }
                
                    if (synchronizationPlot.SpecificValueTimestamp.HasValue || isLiveData)
                    {
                        CursorSyncEventArgs specificValueMarkerSyncEventArgs = new SingleCursorSync1IndexEventArgs<DateTime>(false, false, SeriesDimensionType.Time, startTimeOfLiveData, isLiveData);
                        
                        MergeCursorSyncEventArgs(specificValueMarkerSyncEventArgs, mergedCursorSyncEventArgsList);
                    }
                }

                if (synchronizationPlot is PlotModel plotModel)
                {
                    // A plot without a data cursor yields null, which MergeCursorSyncEventArgs
                    // ignores.
                    CursorSyncEventArgs cursorSyncEventArgs = plotModel.DataCursor?.GetCursorSyncInfo(false, false);

                    MergeCursorSyncEventArgs(cursorSyncEventArgs, mergedCursorSyncEventArgsList);
                }
            }

            // The flag is set after merging, so it reaches every merged entry whichever peer it
            // came from.
            if (syncDataCursorsOnly)
            {
                mergedCursorSyncEventArgsList.ForEach(cursorSyncEventArgs => cursorSyncEventArgs.SyncDataCursorsOnly = true);
            }

            return mergedCursorSyncEventArgsList;
        }

        /// <summary>
        /// Whichever side has the higher FusionPriority tries to absorb the other. For example,
        /// with list [A prio 1] and new B prio 2, B.TryMerge(A) decides and on success B takes A's
        /// slot; if B had prio 1, A.TryMerge(B) decides and A stays. Ties favour the entry already
        /// listed, and the first successful merge stops the scan. If nothing merges, the new entry
        /// is appended.
        /// </summary>
        private static void MergeCursorSyncEventArgs(CursorSyncEventArgs cursorSyncEventArgsToCompare, List<CursorSyncEventArgs> cursorSyncEventArgsList)
        {
            if (cursorSyncEventArgsToCompare != null)
            {
                bool cursorSyncEventArgsMerged = false;
                for (int i = 0; i < cursorSyncEventArgsList.Count; i++)
                {
                    CursorSyncEventArgs mergedCursorSyncEventArgs = cursorSyncEventArgsList[i];

                    if (cursorSyncEventArgsToCompare.FusionPriority > mergedCursorSyncEventArgs.FusionPriority)
                    {
                        cursorSyncEventArgsMerged = cursorSyncEventArgsToCompare.TryMerge(mergedCursorSyncEventArgs);

                        if (cursorSyncEventArgsMerged)
                        {
                            cursorSyncEventArgsList[i] = cursorSyncEventArgsToCompare;
                        }
                    }
                    else
                    {
                        cursorSyncEventArgsMerged = mergedCursorSyncEventArgs.TryMerge(cursorSyncEventArgsToCompare);
                    }

                    if (cursorSyncEventArgsMerged)
                    {
                        break;
                    }
                }

                if (!cursorSyncEventArgsMerged)
                {
                    cursorSyncEventArgsList.Add(cursorSyncEventArgsToCompare);
                }
            }
        }

        private IEnumerable<ILantariaDataEntityIdentifier> GetDataEntityIdentifiers(IDataEntitySeriesDataIdentifier seriesDataEntityDataIdentifier)
        {
            // The revision is read and the result materialised under the configuration lock, so
            // all identifiers carry the same revision even if the configuration is replaced
            // meanwhile. With no configuration yet, the result is empty.
            lock (_activeConfigurationLock)
            {
                if (_activeConfiguration is null)
                {
                    return Enumerable.Empty<ILantariaDataEntityIdentifier>();
                }

                return seriesDataEntityDataIdentifier.Ids
                    .Select(id => new LantariaDataEntityIdentifier(id, seriesDataEntityDataIdentifier.SubId,
                        _activeConfiguration.Revision)).Cast<ILantariaDataEntityIdentifier>().ToArray();
            }
        }

        private void OnSeriesDocumentModelSeriesAdded(SeriesDocumentModel seriesDocumentModel, SeriesAddedEventArgs args)
        {
            // Counterpart of UnregisterSeries: references are counted per series, and the
            // identifier change handler keeps the counts current when a series' data identifier
            // changes.
            foreach (ISeries series in args.Series)
            {
                if (series.DataIdentifier is IEntitySeriesDataIdentifier dataIdentifier)
                {
                    series.DataIdentifierChanged += OnSeriesDataIdentifierChanged;

                    EntitiesReferenceCounter.AddEntities(series, dataIdentifier.Ids);
                }
            }
        }

        /// <summary>
        /// Reacts to data cursor changed in a plot model.
        /// </summary>
        /// <param name="sender">The plot model.</param>
        /// <param name="args">The event args.</param>
        private void OnDataCursorChanged(PlotModel sender, EventArgs args)
        {
            // Passes true, so every merged cursor argument applied to the sender is marked
            // SyncDataCursorsOnly.
            UpdateCursorSynchronization(sender, true);
        }

        /// <summary>
        /// Reacts to base dimension type changed in a plot model.
        /// </summary>
        /// <param name="sender">The plot model.</param>
        /// <param name="args">The event args.</param>
        private void OnBaseDimensionTypeChanged(PlotModel sender, EventArgs args)
        {
            // Pulls the group's zoom ranges again for the plot whose base dimension changed.
            UpdateZoomSynchronization(sender);
        }

        /// <summary>
        /// Single and bulk removal both funnel into UnregisterSeries, so reference counts and data
        /// manager entities are released the same way.
        /// </summary>
        private void OnSeriesDocumentModelSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs args)
        {
            UnregisterSeries(seriesDocumentModel, args.Series);
        }

        private void OnSeriesDocumentModelAllSeriesRemoved(SeriesDocumentModel seriesDocumentModel,
            SeriesRemovedEventArgs args)
        {
            UnregisterSeries(seriesDocumentModel, args.Series);
        }

        private void OnSeriesDocumentModelSmartLoaderFilterChanged(SeriesDocumentModel seriesDocumentModel, SmartLoadingFilterChangedEventArgs eventArgs)
        {
            // Filter changes are dropped while any filter item loading runs, while the model is
            // inactive, or while the data sources are disconnected; nothing is kept for later.
            if (_dataManager.IsAnyDataFilterItemsLoadingRunning || !seriesDocumentModel.Active || DataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
            {
                return;
            }

            Dictionary<IDataEntity, ICollection<IDataFilterConstraint>> dataEntityDataFilterConstraints = new Dictionary<IDataEntity, ICollection<IDataFilterConstraint>>(eventArgs.DataEntityConstraints.Count);
            
            // A model without a sub plot manager raises ArgumentException, and only after the
            // early exits above.
            ISubPlotManager? subPlotManager = SubPlotManagerFactory.Instance.GetSubPlotManager(seriesDocumentModel);
            if (subPlotManager == null)
            {
                throw new ArgumentException("Data source is not valid.");
            }

            lock (_entitiesLock)
            {
                // Constraint keys are entity ids. Ids missing from the current map or referring to
                // non-data entities are skipped, and the sub plot manager picks which data entity
                // the constraints apply to. Each picked entity must be distinct, because
                // Dictionary.Add throws on a duplicate key.
                foreach (KeyValuePair<Guid, ICollection<IDataFilterConstraint>> pair in eventArgs.DataEntityConstraints)
                {
                    if (_entities.TryGetValue(pair.Key, out ILantariaEntity dataEntity))
                    {
                        if (dataEntity is IDataEntity de)
                        {
                            dataEntityDataFilterConstraints.Add(subPlotManager.GetDataEntityToUse(de), pair.Value);
                        }
                    }
                }
            }

            // Global constraints pass through unchanged; only the per-entity constraints are
            // resolved here.
            _dataManager.UpdateFilters(seriesDocumentModel.Id, eventArgs.SmartLoader, eventArgs.GlobalConstraints, dataEntityDataFilterConstraints);
        }

        private void OnAxisViewRangeChanged(PlotModel sender, ZoomSyncEventArgs zoomSyncEventArgs)
        {
            HandleSyncViewRangeChanged(sender, zoomSyncEventArgs);
        }

        private void OnPlotViewRangeChanged(PlotModel sender, EventArgs eventsArgs)
        {
            // A view range change is forwarded to every zoom group peer without arguments, and
            // each peer handles it with false.
            IEnumerable<PlotModel> synchronizationPlots = PlotModels.Except(new[] { sender })
                .Where(pm => pm.ZoomSynchronizationPlotGroupName == sender.ZoomSynchronizationPlotGroupName);

            foreach (PlotModel synchronizationPlot in synchronizationPlots)
            {
                synchronizationPlot.HandlePlotViewRangeChanged(false);
            }
        }

        private void OnZoomSynchronizationPlotGroupNameChanged(PlotModel sender, ZoomSyncEventArgs zoomSyncEventArgs)
        {
            HandleSyncViewRangeChanged(sender, zoomSyncEventArgs);
        }

        private void HandleSyncViewRangeChanged(PlotModel sender, ZoomSyncEventArgs zoomSyncEventArgs)
        {
            // Only syncable arguments that ask for propagation are forwarded, and only to peers,
            // never back to the sender.
            if (zoomSyncEventArgs != null && zoomSyncEventArgs.IsSyncable && zoomSyncEventArgs.PropagateSync)
            {
                IEnumerable<PlotModel> synchronizationPlots = PlotModels.Except(new[] { sender })
                    .Where(pm => pm.ZoomSynchronizationPlotGroupName == sender.ZoomSynchronizationPlotGroupName);

                foreach (PlotModel synchronizationPlot in synchronizationPlots)
                {
                    synchronizationPlot.HandleSyncViewRangeChanged(zoomSyncEventArgs);
                }
            }
        }

        private void OnCursorPositionChanged(SeriesDocumentModel sender, CursorSyncEventArgs cursorSyncEventArgs)
        {
            HandleSyncCursorPositionChanged(sender, cursorSyncEventArgs);
        }

        private void OnCursorSeriesChanged(SeriesDocumentModel sender, CursorSyncEventArgs cursorSyncEventArgs)
        {
            HandleSyncCursorPositionChanged(sender, cursorSyncEventArgs);
        }

        private void OnCursorSynchronizationPlotGroupNameChanged(SeriesDocumentModel sender, CursorSyncEventArgs cursorSyncEventArgs)
        {
            HandleSyncCursorPositionChanged(sender, cursorSyncEventArgs);
        }

        private void HandleSyncCursorPositionChanged(SeriesDocumentModel sender, CursorSyncEventArgs cursorSyncEventArgs)
        {
            // Same rule for cursors: null or non-propagating arguments stop here.
            if (cursorSyncEventArgs != null && cursorSyncEventArgs.PropagateSync)
            {
                IEnumerable<SeriesDocumentModel> synchronizationPlots = SeriesDocumentModels.Except(new[] { sender })
                    .Where(pm => pm.CursorSynchronizationPlotGroupName == sender.CursorSynchronizationPlotGroupName);

                foreach (SeriesDocumentModel synchronizationPlot in synchronizationPlots)
                {
                    synchronizationPlot.HandleSyncCursorPositionChanged(cursorSyncEventArgs);
                }
            }
        }

        private void OnDataManagerOtherDataItemSetRemovingAllItems(DataManager sender, EventArgs args)
        {
            IEnumerable<SeriesDocumentModel> seriesDocumentModels;

            lock (_seriesDocumentModels)
            {
                // Collected models follow the other item set: their removing flag is raised before
                // all items go and cleared by the matching AllItemsRemoved handler. The Variables
                // pair below does the same for SinglePoint models.
                seriesDocumentModels = _seriesDocumentModels.Where(d => d.DataCategory == DataCategory.Collected).ToArray();
            }

            if (seriesDocumentModels.Any())
            {
                seriesDocumentModels.ForEach(d => d.IsRemovingAllData = true);
            }
        }

        private void OnDataManagerOtherDataItemSetAllItemsRemoved(DataManager sender, EventArgs args)
        {
            IEnumerable<SeriesDocumentModel> seriesDocumentModels;

            lock (_seriesDocumentModels)
            {
                seriesDocumentModels = _seriesDocumentModels.Where(d => d.DataCategory == DataCategory.Collected);
            }

            if (seriesDocumentModels.Any())
            {
                seriesDocumentModels.ForEach(d => d.IsRemovingAllData = false);
            }
        }

        private void OnDataManagerVariablesDataItemSetRemovingAllItems(DataManager sender, EventArgs args)
        {
            IEnumerable<SeriesDocumentModel> seriesDocumentModels;

            lock (_seriesDocumentModels)
            {
                seriesDocumentModels = _seriesDocumentModels.Where(d => d.DataCategory == DataCategory.SinglePoint);
            }

            if (seriesDocumentModels.Any())
            {
                seriesDocumentModels.ForEach(d => d.IsRemovingAllData = true);
            }
        }

        private void OnDataManagerVariablesDataItemSetAllItemsRemoved(DataManager sender, EventArgs args)
        {
            IEnumerable<SeriesDocumentModel> seriesDocumentModels;

            lock (_seriesDocumentModels)
            {
                seriesDocumentModels = _seriesDocumentModels.Where(d => d.DataCategory == DataCategory.SinglePoint);
            }

            if (seriesDocumentModels.Any())
            {
                seriesDocumentModels.ForEach(d => d.IsRemovingAllData = false);
            }
        }

        private void OnDataManagerDecimationUpdated(DataManager sender, EventArgs args)
        {
            foreach (SeriesDocumentModel seriesDocumentModel in SeriesDocumentModels)
            {
                if (seriesDocumentModel != null)
                {
                    // Identifiers are rebuilt from each data entity series with the current
                    // revision and de-duplicated before the data manager is asked. Before any
                    // configuration exists the list is empty; null entries in the snapshot are
                    // skipped.
                    ILantariaDataEntityIdentifier[] identifiers = seriesDocumentModel.Series.Select(s => s.DataIdentifier)
                        .OfType<IDataEntitySeriesDataIdentifier>().SelectMany(GetDataEntityIdentifiers).Distinct().ToArray();
                    IEnumerable<DecimationInformation> decimationInformationCollection = _dataManager.GetDecimationInformation(seriesDocumentModel.Id, identifiers);
                    seriesDocumentModel.UpdateDecimationInformation(decimationInformationCollection);
                }
            }
        }

        private void OnDataManagerDataCleared(object sender, EventArgs args)
        {
            foreach (SeriesDocumentModel seriesDocumentModel in SeriesDocumentModels)
            {
                // Clearing data drops the decimation information of every model;
                // OnDataManagerDecimationUpdated and AddEntities fill it again.
                seriesDocumentModel.ClearDecimationInformation();
            }
        }

        private void OnDataManagerLoadDataItemsFinished(DataManager sender, LoadDataItemsFinishedEventArgs args)
        {
            // Each registered model receives its own LoadingFinishedCommand, which records whether
            // the finished load was a smart load.
            SeriesDocumentModels.ForEach(m => m.HandleNewCommand(new LoadingFinishedCommand(m, args.IsSmartLoading)));
        }
        #endregion

        #region AddEntities

        /// <summary>
        /// Adds the data described in the entity identifiers to the series list in the series document model.
        /// </summary>
        /// <param name="entityIdentifiers"> The data entities identifiers</param>
        /// <param name="seriesDocumentModel">The document model to add the data entities to.</param>
        public void AddEntities(IEnumerable<ILantariaEntityIdentifier> entityIdentifiers, SeriesDocumentModel seriesDocumentModel)
        {
            // The sub plot manager turns entity identifiers into series identifiers. The model's
            // current descriptors are passed along as old state, so new series can take over
            // settings from matching descriptors.
            lock (_seriesLocks)
            {
                IEnumerable<ISeriesDataIdentifier> identifiers = GetSeriesIdentifiers(seriesDocumentModel, entityIdentifiers);
                AddSeries(identifiers, seriesDocumentModel, seriesDocumentModel.Series.Select(s => s.Descriptor).ToArray());
                
                // Decimation is queried only for data entity identifiers and applied only when
                // something comes back, so existing decimation information is never replaced by an
                // empty set.
                IEnumerable<DecimationInformation> decimationInformationCollection = _dataManager.GetDecimationInformation(seriesDocumentModel.Id, entityIdentifiers.OfType<ILantariaDataEntityIdentifier>());
                if (decimationInformationCollection.Any())
                {
                    seriesDocumentModel.UpdateDecimationInformation(decimationInformationCollection);
                }

                // Filters are refreshed once, after the new series are in place.
                _dataManager.UpdateFilters(false, false, true, false);
            }
        }

        #endregion

        #region UpdateEntities

        /// <summary>
        /// Updates the series of a document model.
        /// </summary>
        /// <param name="model">The document model to be updated.</param>
        public void UpdateSeries(SeriesDocumentModel model)
        {
            // Rebuilds against the current configuration, using the model's own descriptors as the
            // old state.
            UpdateAllSeries(model, model.Series.Select(s => s.Descriptor).ToArray());
        }

        #endregion

        #region RemoveEntities

        /// <summary>
        /// Removes the selected series from the document model. 
        /// </summary>
        /// <param name="model">The document model..</param>
        public void RemoveSelectedSeries(SeriesDocumentModel model)
        {
            lock (_seriesLocks)
            {
                // Only selected data series are requested; RemoveSeries adds whatever the sub plot
                // manager ties to them.
                RemoveSeries(model, model.DataSeries.Where(s => s.Selected).ToArray());
            }
        }

        /// <summary>
        /// Removes the series from the document model.
        /// </summary>
        /// <param name="model">The document model.</param>
        /// <param name="seriesToRemove">The series to remove.</param>
        public void RemoveSeries(SeriesDocumentModel model, IEnumerable<ISeries> seriesToRemove)
        {
            lock (_seriesLocks)
            {
                ISubPlotManager? subPlotManager = SubPlotManagerFactory.Instance.GetSubPlotManager(model);
                if (subPlotManager == null)
                {
                    throw new ArgumentException("Data source is not valid.");
                }

                // Union combines the requested series with the extra ones named by the sub plot
                // manager, without duplicates; the model performs the actual removal.
                model.RemoveSeries(seriesToRemove.Union(subPlotManager.GetAdditionalSeriesToRemove(model, seriesToRemove)));
            }
        }
        #endregion

        #region Private Methods

        private void AddSeries(IEnumerable<ISeriesDataIdentifier> seriesDataIdentifiers, SeriesDocumentModel seriesDocumentModel,
            IEnumerable<SeriesDescriptor> oldSeriesDescriptors, bool keepExistingColor = false)
        {
            lock (_seriesLocks)
            {
                // Identifiers already held by a series of the model are dropped (nothing is being
                // removed here), so repeated adds do not duplicate series.
                IEnumerable<ISeriesDataIdentifier> identifiers = FilterDataToAdd(seriesDocumentModel, seriesDataIdentifiers, Array.Empty<IDataSeries>());
                IEnumerable<ISeries> series = GetSeries(seriesDocumentModel, identifiers);
                seriesDocumentModel.UpdateNewSeriesAccordingToOldSeriesDescriptors(series, oldSeriesDescriptors);
                seriesDocumentModel.AddSeries(series, keepExistingColor);

                // Synchronisation is pulled only when at least one data series was created;
                // machinery series alone do not trigger it.
                if (series.Any(s => s is IDataSeries))
                {
                    UpdateCursorAndZoomSynchronization(seriesDocumentModel);
                }
            }
        }

        private void AddRemoveUpdateSeries(SeriesDocumentModel seriesDocumentModel,
            IEnumerable<SeriesDescriptor> oldSeriesDescriptors, IEnumerable<ISeriesDataIdentifier> seriesDataIdentifiersToAdd, IEnumerable<ISeries> seriesToRemove)
        {
            lock (_seriesLocks)
            {
                // Requested identifiers still covered by series that survive the removal are
                // dropped before building, so only new or rebuilt series are created.
                IEnumerable<ISeriesDataIdentifier> identifiers =
                    FilterDataToAdd(seriesDocumentModel, seriesDataIdentifiersToAdd, seriesToRemove);
                IEnumerable<ISeries> series = GetSeries(seriesDocumentModel, identifiers);
                seriesDocumentModel.UpdateNewSeriesAccordingToOldSeriesDescriptors(series, oldSeriesDescriptors);

                seriesDocumentModel.AddRemoveSeries(series, seriesToRemove);

                // Existing series that equal a requested identifier keep their series object but
                // adopt that identifier's filter descriptors; series created in this call are
                // excluded.
                foreach (ISeries existingSeries in seriesDocumentModel.Series.Except(series))
                {
                    ISeriesDataIdentifier newDataIdentifier =
                        seriesDataIdentifiersToAdd.FirstOrDefault(i => i.Equals(existingSeries.DataIdentifier));
                    if (newDataIdentifier != null)
                    {
                        // Update filter descriptor
                        existingSeries.DataIdentifier.FiltersDescriptors.FilterDescriptors = newDataIdentifier.FiltersDescriptors.FilterDescriptors;
                    }
                }

                if (series.Any(s => s is IDataSeries))
                {
                    UpdateCursorAndZoomSynchronization(seriesDocumentModel);
                }
            }
        }

        private IEnumerable<ISeriesDataIdentifier> FilterDataToAdd(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeriesDataIdentifier> dataIdentifiers, IEnumerable<ISeries> seriesToRemove)
        {
            lock (_seriesLocks)
            {
                // Despite its name, this holds the identifiers of series that remain after
                // seriesToRemove, and ToArray fixes the result under the lock. Example: the model
                // holds A and B, B is being removed, and A, B, C are requested; the result is B,
                // C, so B gets rebuilt.
                IEnumerable<ISeriesDataIdentifier> seriesIdentifiersToRemove = seriesDocumentModel.Series.Except(seriesToRemove)
                        .Select(s => s.DataIdentifier);

                return dataIdentifiers.Except(seriesIdentifiersToRemove).ToArray();
            }
        }

        private void CreateMissingSeriesFromDescriptors(SeriesDocumentModel model)
        {
            // Matching uses Equals against the current series' identifiers, and the missing list
            // is materialised before AddSeries changes the model. All descriptors then serve as
            // old state, and UpdateSeries runs the sub plot manager mapping over everything.
            IEnumerable<ISeriesDataIdentifier> existingDataIdentifers = model.Series.Select(s => s.DataIdentifier);
            IEnumerable<ISeriesDataIdentifier> missingIdentifiers = model.SeriesDescriptors.Select(d => d.DataIdentifier).Where(di => !existingDataIdentifers.Contains(di)).ToArray();

            AddSeries(missingIdentifiers, model, model.SeriesDescriptors.ToArray(), false);
            UpdateSeries(model);
        }

        private IEnumerable<ISeries> GetSeries(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeriesDataIdentifier> identifiers)
        {
            // A null model throws; an empty request returns before the data manager is touched.
            if (seriesDocumentModel == null)
            {
                throw new ArgumentNullException(nameof(seriesDocumentModel));
            }

            if (!identifiers.Any())
            {
                return Enumerable.Empty<ISeries>();
            }

            lock (_seriesLocks)
            {
                // Phase one: entities for all entity identifiers that the data manager does not
                // yet hold are collected once each and registered under the model Id. This
                // finishes before any series is built, so every series is built after its entities
                // were registered.
                HashSet<ILantariaEntity> node = new HashSet<ILantariaEntity>();

                foreach (IEntitySeriesDataIdentifier identifier in identifiers.OfType<IEntitySeriesDataIdentifier>())
                {
                    foreach (ILantariaEntity lantariaEntity in GetEntityForSeriesDocumentModel(identifier, seriesDocumentModel))
                    {
                        if (!_dataManager.Contains(lantariaEntity))
                        {
                            node.Add(lantariaEntity);
                        }
                    }
                }

                _dataManager.AddEntities(seriesDocumentModel.Id, node.ToArray());
                StateItemCollection stateItemCollection = _dataManager.GetStateItemCollection();

                // Phase two: one factory attempt per entity identifier, with the entities resolved
                // again. Failed builds are skipped without error, so the result can be shorter
                // than the request.
                List<ISeries> series = new List<ISeries>();
                foreach (IEntitySeriesDataIdentifier identifier in identifiers.OfType<IEntitySeriesDataIdentifier>())
                {
                    List<ILantariaEntity> suppliedEntityList = new List<ILantariaEntity>();
                    suppliedEntityList.AddRange(GetEntityForSeriesDocumentModel(identifier, seriesDocumentModel));
                    if (SeriesFactoryManager.Instance.TryBuildSeries(_dataManager.TryGetItemSet, seriesDocumentModel, identifier, suppliedEntityList.ToArray(), _analysisParameterManager, stateItemCollection, out IDataSeries newSeries))
                    {
                        series.Add(newSeries);
                    }
                }

                // Phase three: a machinery series is created for a machine train identifier only
                // if one of the new data series belongs to a train or machine with that Id;
                // otherwise the identifier yields nothing.
                IEnumerable<IStateGroupOwner> seriesMachines = series.OfType<IDataSeries>().SelectMany(s => new IStateGroupOwner[] { s.MachineTrain, s.Machine }).Where(mu => mu != null).Distinct();
                foreach (MachineTrainSeriesDataIdentifier identifier in identifiers.OfType<MachineTrainSeriesDataIdentifier>())
                {
                    IStateGroupOwner? train = seriesMachines.FirstOrDefault(mu => mu.Id.Equals(identifier.Id));
                    if (train != null)
                    {
                        ISeries machinerySeries = new MachinerySeries(train, identifier, _dataManager.GetStateItemCollection());
                        series.Add(machinerySeries);
                    }
                }

                return series;
            }
        }

        private IEnumerable<ILantariaEntity> GetEntityForSeriesDocumentModel(IEntitySeriesDataIdentifier seriesEntityDataIdentifier, SeriesDocumentModel seriesDocumentModel)
        {
            // Unresolved, inactive or unsupported entities fall out here, so a series is built
            // only from entities this model accepts.
            return GetEntitiesForSeriesEntityDataIdentifier(seriesEntityDataIdentifier)
                .Where(entity => IsDataSupported(seriesDocumentModel, entity));
        }

        private static IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
        {
            // Every series document model must have a sub plot manager; without one this throws
            // ArgumentException.
            ISubPlotManager? subPlotManager = SubPlotManagerFactory.Instance.GetSubPlotManager(seriesDocumentModel);
            if (subPlotManager == null)
            {
                throw new ArgumentException("Data source is not valid.");
            }

            return subPlotManager.GetSeriesIdentifiers(seriesDocumentModel, entityIdentifiers);
        }

        private void UpdateAllSeries(SeriesDocumentModel model,
            IEnumerable<SeriesDescriptor> oldSeriesDescriptors)
        {
            lock (_seriesLocks)
            {
                IEnumerable<ILantariaEntityIdentifier> entityIdentifiers;

                lock (_entitiesLock)
                {
                    // The id-to-entity lookup runs here, inside the entities lock. Ids missing
                    // from the current configuration are skipped.
                    entityIdentifiers = model.Series.Select(s => s.DataIdentifier)
                        .OfType<IEntitySeriesDataIdentifier>().SelectMany(i => i.Ids)
                        .Distinct().Where(id => _entities.ContainsKey(id)).Select(id => _entities[id].Identifier).ToArray();
                }

                // The sub plot manager decides the target identifiers and the model decides which
                // series no longer fit. AddRemoveUpdateSeries applies both in one step, and
                // hierarchical names are refreshed afterwards.
                IEnumerable<ISeriesDataIdentifier> seriesDataIdentifiersToAdd =
                    GetSeriesIdentifiers(model, entityIdentifiers);
                IEnumerable<ISeries> seriesToRemove = model.GetSeriesToRemove(seriesDataIdentifiersToAdd);
                AddRemoveUpdateSeries(model, oldSeriesDescriptors, seriesDataIdentifiersToAdd, seriesToRemove);

                model.HierarchicalNameManager.Update();
            }
        }

        private void SetConfiguration(IConfigurationRootNode configuration)
        {
            // A null configuration throws before filter updates are switched off, so the data
            // manager flag is left untouched.
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            // Filter updates stay off for the whole rebuild and are switched back on in finally,
            // even when the rebuild throws.
            _dataManager.UpdateFiltersEnabled = false;
            try
            {
                lock (_activeConfigurationLock)
                {
                    _activeConfiguration = configuration;

                    lock (_entitiesLock)
                    {
                        // Data entities are keyed by their dictionary key and state entities by
                        // their Id. An id appearing in both sources makes Add throw, so ids must
                        // be unique across the two.
                        _entities.Clear();
                        _activeConfiguration.GetEntities<IDataEntity>().ForEach(
                            p => _entities.Add(p.Key, p.Value));
                        _activeConfiguration.GetStateEntities().ForEach(
                            stateEntity => _entities.Add(stateEntity.Id, stateEntity));
                    }
                }

                foreach (SeriesDocumentModel model in SeriesDocumentModels)
                {
                    // The sort changes only the visiting order. Because oldDescriptors is written
                    // through the indexer, the last series visited wins when several share a data
                    // identifier; SeriesRemoveSorter puts X-channel correlation series last, so
                    // their descriptor is kept.
                    ISeries[] orderedSeries = DoSeriesRequireSorting(model.Series)
                        ? model.Series.OrderBy(s => s, _seriesRemoveSorter).ToArray()
                        : model.Series.ToArray();
                    HashSet<ILantariaEntityIdentifier> entityIdentifiers = new HashSet<ILantariaEntityIdentifier>();
                    Dictionary<ISeriesDataIdentifier, SeriesDescriptor> oldDescriptors = new Dictionary<ISeriesDataIdentifier, SeriesDescriptor>();

                    lock (_entitiesLock)
                    {
                        foreach (ISeries series in orderedSeries)
                        {
                            if (series.DataIdentifier is IEntitySeriesDataIdentifier dataSeriesIdentifier)
                            {
                                // A descriptor is remembered only for series that still resolve to
                                // at least one entity in the new configuration; the identifiers
                                // collected are those of the new entities.
                                foreach (ILantariaEntity entity in GetEntitiesForSeriesEntityDataIdentifier(dataSeriesIdentifier))
                                {
                                    entityIdentifiers.Add(entity.Identifier);

                                    oldDescriptors[series.DataIdentifier] = series.Descriptor;
                                }
                            }
                        }
                    }

                    // Every series is removed and rebuilt from the new entities rather than
                    // patched in place.
                    model.RemoveAllSeries();

                    IEnumerable<ISeriesDataIdentifier> identifiers = GetSeriesIdentifiers(model, entityIdentifiers);
                    if (identifiers.Any())
                    {
                        IEnumerable<ISeries> newSeries = GetSeries(model, identifiers);

                        List<ISeries> seriesThatCanBeUpdated = new List<ISeries>();
                        List<ISeries> seriesOthers = new List<ISeries>();

                        foreach (ISeries s in newSeries)
                        {
                            // Rebuilt data series matching a remembered identifier get the old
                            // descriptor applied and are added keeping their colour; every other
                            // series is added without keeping colour.
                            if (s is IDataSeries dataSeries && oldDescriptors.TryGetValue(s.DataIdentifier, out SeriesDescriptor oldDescriptor))
                            {
                                dataSeries.UpdateFromDescriptor(oldDescriptors[dataSeries.DataIdentifier], true);
                                seriesThatCanBeUpdated.Add(dataSeries);
                            }
                            else
                            {
                                seriesOthers.Add(s);
                            }
                        }

                        if (seriesThatCanBeUpdated.Any())
                        {
                            model.AddSeries(seriesThatCanBeUpdated, true);
                        }

                        if (seriesOthers.Any())
                        {
                            model.AddSeries(seriesOthers, false);
                        }
                    }

                    // Descriptors still without a series get another attempt, which yields nothing
                    // while their entities stay absent, and UpdateSeries then brings the model up
                    // to date.
                    CreateMissingSeriesFromDescriptors(model);
                }
            }
            finally
            {
                _dataManager.UpdateFiltersEnabled = true;
            }
        }

        private void OnSeriesDocumentModelSeriesModificationsRequired(SeriesDocumentModel model,
            EventArgs<IEnumerable<SeriesDescriptor>> args)
        {
            // The model supplies the descriptors that count as old state for the rebuild.
            UpdateAllSeries(model, args.Data);
        }

        #endregion

        #region Private Classes

        /// <summary>
        /// Assigned in the constructor; it holds no state, so one instance serves every sort.
        /// </summary>
        private readonly SeriesRemoveSorter _seriesRemoveSorter;

        /// <summary>
        /// Defines the visiting order SetConfiguration uses when correlation series are present.
        /// </summary>
        private class SeriesRemoveSorter : IComparer<ISeries>
        {
            /// <summary>
            /// X-channel correlation series sort after all others; among the rest, a dual-channel
            /// series sorts before the other series, and everything else ties. Example: Dual vs Y
            /// gives -1, Y vs X gives -1, X vs Dual gives 1, so the order is Dual, Y, X. OrderBy is
            /// stable, so tied series keep their original order.
            /// </summary>
            public int Compare(ISeries series1, ISeries series2)
            {
                var res = 0;

                if (Equals(series1, series2))
                {
                    res = 0;
                }
                else
                {
                    if (series1 is XChannelCorrelationSeries && !(series2 is XChannelCorrelationSeries))
                    {
                        res = 1;
                    }
                    else if (!(series1 is XChannelCorrelationSeries) && series2 is XChannelCorrelationSeries)
                    {
                        res = -1;
                    }
                    else if (series1 is DualChannelCorrelationSeries)
                    {
                        res = -1;
                    }
                    else if (series2 is DualChannelCorrelationSeries)
                    {
                        res = 1;
                    }
                    else
                    {
                        res = 0;
                    }
                }

                return res;
            }
        }

        #endregion
    }
}
