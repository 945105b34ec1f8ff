/*
 * Connects the OPC server configuration, read from a local database file, with a live-data
 * controller for a LANTARIA server, and publishes the received data as OPC tags. Start subscribes
 * to configuration changes, starts a worker thread and applies the configuration; Stop undoes this
 * by applying a null configuration. Database changes and LANTARIA connection or configuration
 * events rebuild the tag tree, which has one DataEntityController per data entity id; their tag
 * events keep _opcTags indexed by tag id for property queries. Incoming items go into a cache
 * keyed by entity id, and the worker forwards the newest item per entity to its controller.
 * _configurationLock guards the controllers and tags, and the cache uses its own monitor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.DataAccess;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;
using ch.AlraBex.Lantaria.OpcServer.Utils;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Opc.Licensing;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Machinery.OpcServer.Swiss;


namespace ch.AlraBex.Lantaria.OpcServer
{
    /// <summary>
    /// Bridges the OPC server configuration stored in the local database and the LANTARIA server
    /// connection, and maps incoming data items to OPC tags.
    /// </summary>
    internal class OpcServerController : OpcServerControllerBase, IDisposable
    {
        #region Static fields

        /// <summary>
        /// Bounds both the worker's wait between cache checks and how long Stop waits for the
        /// worker to end.
        /// </summary>
        private static readonly TimeSpan _maximumWaitTime = TimeSpan.FromSeconds(15);

        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.OpcServer.OpcServerController");

        #endregion


        #region Private fields

        /// <summary>
        /// Null when no configuration is loaded or after Stop; UpdateOpcTree then builds an empty
        /// tree.
        /// </summary>
        private OpcServerConfiguration _serverConfiguration;
        private LantariaConfiguration _lantariaServerConfiguration;

        /// <summary>
        /// Polled by the worker loop, and cleared in Stop before the cache is pulsed so the woken
        /// worker leaves its loop.
        /// </summary>
        private bool _isRunning;
        private MonitoredThread _dataUpdaterThread;

        private IOpcServerConfigurationReader _configurationReader;

        private LantariaLiveDataController _lantariaServerController;
        /// <summary>
        /// True once TryConnect or a later ConnectionRecovered event has fetched the LANTARIA
        /// configuration; it gates the tear-down and subscription steps.
        /// </summary>
        private bool _lantariaServerInitialConnectionDone;

        private readonly ReaderWriterLockSlim _configurationLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Holds at most the newest item per data entity id; a null value marks an entry the worker
        /// has already taken.
        /// </summary>
        private readonly Dictionary<Guid, ILantariaDataItem> _dataItemsCache = new Dictionary<Guid, ILantariaDataItem>();
        private readonly Dictionary<Guid, DataEntityController> _dataEntityControllers = new Dictionary<Guid, DataEntityController>();
        /// <summary>
        /// Filled and emptied only by the TagCreated and TagDeleted handlers of the entity
        /// controllers, so it mirrors all their tags by id.
        /// </summary>
        private readonly Dictionary<int, OpcTag> _opcTags = new Dictionary<int, OpcTag>();

        #endregion


        #region Public fields

        /// <summary>
        /// Must be set before any tag is created, because DataEntityController and OpcTag throw on
        /// a null interface.
        /// </summary>
        public IOpcInterface OpcInterface { get; set; }

        #endregion


        #region Public accessors

        /// <summary>
        /// Zero when no configuration is loaded.
        /// </summary>
        public TimeSpan UpdateRate => _serverConfiguration?.UpdateRate ?? TimeSpan.Zero;

        public static char BranchDelimiter => '.';

        #endregion


        /// <summary>
        /// Reads the configuration up front. An incompatible database version leaves it null and is
        /// only logged, while any other error propagates.
        /// </summary>
        public OpcServerController(Guid applicationId) : base(applicationId)
        {
            // Load configuration from the database.
            try
            {
                var databaseManager = new OpcServerDataAccessLayerManager(new FileInfo(ServerSystemConfiguration.DatabaseFileName));

                _serverConfiguration = databaseManager.ConfigurationAccess.GetReader().GetConfiguration();
            }
            catch (InvalidVersionException e)
            {
                _logger.Information(e, "The version of the DB file is not compatible.");
            }
        }


        #region Public methods

        /// <summary>
        /// The worker thread starts before the first configuration is applied, so it is already
        /// waiting when data begins to arrive. A new reader is opened here rather than reusing the
        /// one from the constructor.
        /// </summary>
        public void Start()
        {
            _isRunning = true;

            var databaseManager = new OpcServerDataAccessLayerManager(new FileInfo(ServerSystemConfiguration.DatabaseFileName));

            _configurationReader = databaseManager.ConfigurationAccess.GetReader();
            _configurationReader.ConfigurationChanged += OnOpcServerConfigurationChanged;

            _dataUpdaterThread = new MonitoredThread(UpdateOpcInterfaceWithLastReceivedData, "OPC Server data items cache processing thread", false);
            _dataUpdaterThread.Thread.Start();

            _serverConfiguration = _configurationReader.GetConfiguration();

            UpdateOpcServerConfiguration();
        }


        public void Stop()
        {
            _isRunning = false;

            // A null configuration makes UpdateOpcServerConfiguration dispose the LANTARIA controller
            // and remove every tag.
            _serverConfiguration = null;

            UpdateOpcServerConfiguration();

            // PulseAll wakes the worker at once instead of after its timeout. Because _isRunning
            // is already false, the worker then leaves its loop.
            lock (_dataItemsCache)
            {
                _dataItemsCache.Clear();

                Monitor.PulseAll(_dataItemsCache);
            }

            if (_dataUpdaterThread != null)
            {
                if (_dataUpdaterThread.Thread.IsAlive)
                {
                    // Waits at most _maximumWaitTime; the thread reference is dropped even if the
                    // thread has not ended.
                    _dataUpdaterThread.Thread.Join(_maximumWaitTime);
                }
                _dataUpdaterThread = null;
            }

            if (_configurationReader != null)
            {
                _configurationReader.ConfigurationChanged -= OnOpcServerConfigurationChanged;
                _configurationReader = null;
            }
        }


        /// <summary>
        /// Returns UnknownTagId when no tag has the id and UnknownPropertyId when the tag lacks the
        /// property. A result of Ok can still carry a null value when the tag has no data yet and
        /// the property depends on data.
        /// </summary>
        public QueryResult TryGetPropertyValue(int tagId, int propertyId, out object propertyValue)
        {
            _configurationLock.EnterReadLock();
            try
            {
                if (_opcTags.TryGetValue(tagId, out var tag))
                {
                    if (tag.Properties.FirstOrDefault(p => p.PropertyId == propertyId) != null)
                    {
                        propertyValue = tag.GetPropertyValue(propertyId);
                        return QueryResult.Ok;
                    }

                    propertyValue = null;
                    return QueryResult.UnknownPropertyId;
                }

                propertyValue = null;
                return QueryResult.UnknownTagId;
            }
            finally
            {
                _configurationLock.ExitReadLock();
            }
        }


        /// <summary>
        /// For an unknown id, the out value is an empty array rather than null.
        /// </summary>
        public QueryResult GetProperties(int tagId, out IEnumerable<PropertyInfo> properties)
        {
            _configurationLock.EnterReadLock();
            try
            {
                if (_opcTags.TryGetValue(tagId, out var tag))
                {
                    properties = tag.Properties;
                    return QueryResult.Ok;
                }

                properties = Array.Empty<PropertyInfo>();
                return QueryResult.UnknownTagId;
            }
            finally
            {
                _configurationLock.ExitReadLock();
            }
        }


        [SuppressMessage("Microsoft.Usage", "CA1816:Dispose methods should call SuppressFinalize")]
        public void Dispose() => Stop();

        #endregion


        #region Private methods

        /// <summary>
        /// Works in three phases: tear down any live LANTARIA connection, dispose the controller
        /// when the configuration is gone or names another server, then create or retune the
        /// controller, rebuild the tree and restart acquisition. For example, a changed update rate
        /// with the same server identifier keeps the controller and only sets UpdateRate, while a
        /// new identifier replaces the controller.
        /// </summary>
        private void UpdateOpcServerConfiguration()
        {
            #region Only update the configuration if there is an Xmsserver Controller to update.

            if (_lantariaServerController != null)
            {
                // Tear down current Lantaria configuration when there is one.
                if (_lantariaServerInitialConnectionDone)
                {
                    // Acquisition stops before the connection is uninitialized; both are restarted
                    // at the end of this method.
                    if (_lantariaServerController.IsAcquisitionRunning)
                    {
                        _lantariaServerController.StopAcquisition();
                    }

                    _lantariaServerController.UninitializeConnection();
                }

                // The static Equals compares the identifiers without throwing when either one is
                // null.
                if (_serverConfiguration == null || !Equals(_serverConfiguration.ServerIdentifier, _lantariaServerController.ServerIdentifier))
                {
                    _lantariaServerConfiguration = null;

                    // Handlers are detached after Dispose. The connection flag is reset so the
                    // next controller makes its own first connection.
                    _lantariaServerController.Dispose();
                    _lantariaServerController.ConnectionLost -= OnLantariaServerConnectionLost;
                    _lantariaServerController.ConnectionRecovered -= OnLantariaServerConnectionRecovered;
                    _lantariaServerController.ConfigurationChanged -= OnLantariaConfigurationChanged;
                    _lantariaServerController.DataReceived -= OnDataReceived;
                    _lantariaServerController = null;

                    _lantariaServerInitialConnectionDone = false;
                }
            }

            // Rebuild the new Lantaria configuration when there is one.
            if (_serverConfiguration != null)
            {
                if (_lantariaServerController == null)
                {
                    // Handlers are attached before TryConnect so that events raised during or
                    // after the first connection reach this class.
                    _lantariaServerController = new LantariaLiveDataController(_serverConfiguration.ServerIdentifier) { UpdateRate = _serverConfiguration.UpdateRate };
                    _lantariaServerController.ConnectionLost += OnLantariaServerConnectionLost;
                    _lantariaServerController.ConnectionRecovered += OnLantariaServerConnectionRecovered;
                    _lantariaServerController.ConfigurationChanged += OnLantariaConfigurationChanged;
                    _lantariaServerController.DataReceived += OnDataReceived;
                    // If the first connection fails, the tree stays empty here;
                    // OnLantariaServerConnectionRecovered finishes the setup once the server becomes
                    // reachable.
                    _lantariaServerInitialConnectionDone = _lantariaServerController.TryConnect();
                    if (_lantariaServerInitialConnectionDone)
                    {
                        _lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
                    }
                }
                else
                {
                    // An existing controller for the same server only receives the new update
                    // rate.
                    _lantariaServerController.UpdateRate = _serverConfiguration.UpdateRate;
                }
            }

            // Update the OPC Tree.
            UpdateOpcTree();

            // Subscriptions cover only the data entities that have a controller after the rebuild,
            // so a license overrun leaves none.
            if (_lantariaServerController != null && _lantariaServerInitialConnectionDone)
            {
                _lantariaServerController.UpdateSubscriptions(_dataEntityControllers.Keys);
                _lantariaServerController.InitializeConnection();
                _lantariaServerController.StartAcquisition();
            }

            #endregion
        }


        /// <summary>
        /// Generates the tree from both configurations, groups its nodes by data entity id through
        /// FindMeasurementOpcTreeNodes and applies the license limit. It then removes controllers
        /// whose ids vanished and creates or updates the rest. If either configuration is missing,
        /// the tree is empty and every controller is removed, which deletes all tags.
        /// </summary>
        private void UpdateOpcTree()
        {
            // Create new OPC tree nodes.
            var measurementOpcTreeNodes = new Dictionary<Guid, List<OpcTreeNode>>();
            var opcTreeNodes = _serverConfiguration == null || _lantariaServerConfiguration == null ? Array.Empty<OpcTreeNode>() : _serverConfiguration.GenerateOpcTree(_lantariaServerConfiguration, true);
            foreach (var opcTreeNode in opcTreeNodes)
            {
                FindMeasurementOpcTreeNodes(opcTreeNode, measurementOpcTreeNodes);
            }
            CheckLicense(measurementOpcTreeNodes);

            // Remove all obsolete tags.
            foreach (var c in _dataEntityControllers.Values.Where(c => !measurementOpcTreeNodes.ContainsKey(c.DataEntityId)).ToArray())
            {
                // Disposing deletes the controller's tags and raises TagDeleted, so the handlers
                // are detached only afterwards to keep _opcTags in step.
                c.Dispose();
                c.TagCreated -= OnTagCreated;
                c.TagDeleted -= OnTagDeleted;
                _dataEntityControllers.Remove(c.DataEntityId);
            }

            // Update of create new tags.
            foreach (var specificTreeCouple in measurementOpcTreeNodes)
            {
                // Create data entity controller with given contents of OPC nodes.
                if (!_dataEntityControllers.TryGetValue(specificTreeCouple.Key, out var dataEntityController))
                {
                    // Handlers are attached before UpdateTags so the tags it creates reach
                    // _opcTags.
                    dataEntityController = new DataEntityController(specificTreeCouple.Key, OpcInterface);
                    _dataEntityControllers.Add(dataEntityController.DataEntityId, dataEntityController);
                    dataEntityController.TagCreated += OnTagCreated;
                    dataEntityController.TagDeleted += OnTagDeleted;
                }

                dataEntityController.UpdateTags(specificTreeCouple.Value);
            }
        }


        /// <summary>
        /// Only the newest item per entity id is kept, so a second item for the same id overwrites
        /// the first if the worker has not taken it yet. Pulse wakes the worker.
        /// </summary>
        private void OnDataReceived(LantariaLiveDataController sender, EventArgs<IEnumerable<ILantariaDataItem>> e)
        {
            lock (_dataItemsCache)
            {
                foreach (var v in e.Data)
                {
                    _dataItemsCache[v.Configuration.Id] = v;
                }
                Monitor.Pulse(_dataItemsCache);
            }

            _logger.Debug("{0} data items have been received.", e.Data.Count());
        }


        /// <summary>
        /// Holds the write lock across the whole stop, reload and restart, so the worker and
        /// property queries never see a half-rebuilt tree.
        /// </summary>
        private void OnLantariaConfigurationChanged(object sender, EventArgs e)
        {
            _logger.Information("The configuration of the LANTARIA server has changed.");

            _configurationLock.EnterWriteLock();
            try
            {
                if (_lantariaServerController != null)
                {
                    _lantariaServerController.StopAcquisition();
                    _lantariaServerController.UninitializeConnection();
                    _lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
                    UpdateOpcTree();
                    _lantariaServerController.UpdateSubscriptions(_dataEntityControllers.Keys);
                    _lantariaServerController.InitializeConnection();
                    _lantariaServerController.StartAcquisition();
                }
            }
            finally
            {
                _configurationLock.ExitWriteLock();
            }
        }


        private void OnLantariaServerConnectionLost(object sender, EventArgs e)
        {
            _logger.Warning("The connection to the LANTARIA server has been lost.");

            // Each tag reports the disconnection with its last known value and timestamp, or with
            // nothing if it never received data.
            foreach (var kvp in _opcTags)
            {
                kvp.Value.NotifyDisconnection();
            }
        }


        private void OnLantariaServerConnectionRecovered(object sender, EventArgs e)
        {
            _logger.Information("The connection to the LANTARIA server has been recovered.");

            _configurationLock.EnterWriteLock();
            try
            {
                // Only the first successful connection builds the tree; later recoveries go
                // straight to restarting acquisition.
                if (!_lantariaServerInitialConnectionDone)
                {
                    _lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
                    UpdateOpcTree();
                    _lantariaServerController.UpdateSubscriptions(_dataEntityControllers.Keys);
                    _lantariaServerController.InitializeConnection();
                    _lantariaServerInitialConnectionDone = true;
                }
            }
            finally
            {
                _configurationLock.ExitWriteLock();
            }

            // Runs outside the write lock on every recovery, including the first.
            _lantariaServerController.StartAcquisition();
        }


        /// <summary>
        /// Reloads the database configuration and reapplies it while holding the write lock.
        /// </summary>
        private void OnOpcServerConfigurationChanged(IOpcServerConfigurationReader sender, EventArgs args)
        {
            _configurationLock.EnterWriteLock();
            try
            {
                _serverConfiguration = _configurationReader.GetConfiguration();
                UpdateOpcServerConfiguration();
            }
            finally
            {
                _configurationLock.ExitWriteLock();
            }
        }


        /// <summary>
        /// Dictionary.Add throws if the id is already present.
        /// </summary>
        private void OnTagCreated(DataEntityController sender, EventArgs<OpcTag> e) => _opcTags.Add(e.Data.TagId, e.Data);


        private void OnTagDeleted(DataEntityController sender, EventArgs<int> e) => _opcTags.Remove(e.Data);


        #region License check

        /// <summary>
        /// The dictionary is emptied when the license gives no readable limit or more data entities
        /// are defined than allowed, so no entity gets tags. For example, a limit of 10 with 12
        /// entities clears all 12, not just the extra 2.
        /// </summary>
        private static void CheckLicense(IDictionary measurementOpcTreeNodes)
        {
            if (!LicenseManager.TryGetInformation(OpcProductInfoParser.Instance, 0, out int maximumDataEntities) ||
                measurementOpcTreeNodes.Count > maximumDataEntities)
            {
                _logger.Warning("Only {0} OPC data entity ({1} defined) are allowed comparing to the license. Nothing will be published.", maximumDataEntities, measurementOpcTreeNodes.Count);
                measurementOpcTreeNodes.Clear();
            }
        }

        #endregion

        #region Thred methods

        /// <summary>
        /// Wakes on a pulse or after _maximumWaitTime and copies every non-null cache entry. It
        /// then releases the cache lock before taking the configuration read lock, so
        /// OnDataReceived never waits for tag updates.
        /// </summary>
        private void UpdateOpcInterfaceWithLastReceivedData()
        {
            try
            {
                var dataItems = new List<ILantariaDataItem>();
                while (_isRunning)
                {
                    lock (_dataItemsCache)
                    {
                        Monitor.Wait(_dataItemsCache, _maximumWaitTime);

                        dataItems.AddRange(_dataItemsCache.Values.Where(v => v != null));
                        // Entries are set to null instead of being removed, so the key set only
                        // grows until Stop clears it.
                        dataItems.ForEach(v => { _dataItemsCache[v.Configuration.Id] = null; });
                    }

                    _configurationLock.EnterReadLock();
                    try
                    {
                        foreach (var dataItem in dataItems)
                        {
                            // Items for entities without a controller, such as entities dropped by
                            // a rebuild or by the license limit, are logged and discarded.
                            if (_dataEntityControllers.TryGetValue(dataItem.Configuration.Id, out var dataEntityController))
                            {
                                dataEntityController.SetValue(dataItem);
                            }
                            else
                            {
                                _logger.Warning("DataEntityController not found for data entity '{0}' in '{1}' thread", dataItem.Configuration.Id, Thread.CurrentThread.Name);
                            }
                        }
                    }
                    #region Error Handling
                    catch (ThreadInterruptedException)
                    {
                        // An interruption is rethrown to the outer handler, which ends the thread;
                        // any other error is logged and the loop continues.
                        throw;
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Unknown error in {0} thread. Exception not re-thrown, execution will continue.", Thread.CurrentThread.Name);
                    }
                    #endregion
                    finally
                    {
                        _configurationLock.ExitReadLock();
                    }

                    // The buffer list is reused on every pass.
                    dataItems.Clear();
                }
            }
            #region Error Handling
            catch (ThreadInterruptedException)
            {
                #region Logging

                _logger.Debug("{0} thread interrupted successfully.", Thread.CurrentThread.Name);

                #endregion
            }
            catch (Exception e)
            {
                #region Logging

                _logger.Error(e, "Unknown error in {0} thread. Thread is stopped.", Thread.CurrentThread.Name);

                #endregion
            }
            #endregion
        }

        #endregion

        #endregion
    }
}
