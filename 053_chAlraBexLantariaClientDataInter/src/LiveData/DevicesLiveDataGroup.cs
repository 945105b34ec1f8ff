/*
 * Keeps a set of data entity identifiers and passes on only the live data items that belong to
 * them. On construction the group registers as a consumer with the manager that created it. For
 * each added identifier it gets a controller from that manager through its own controller
 * collection, gives it the group's update rate and marks it used. Data pushed into ConsumeData is
 * filtered against the identifier set and raised as DataReceived, tagged with GroupId. Created and
 * removed events of the inner collection are re-raised unchanged, and Dispose detaches from the
 * manager and releases the collection.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.LiveData {
    public class DevicesLiveDataGroup : ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData.ILiveDataGroup, System.IDisposable, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumer, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataHandler {
        /// <summary>
        /// Backing value for UpdateRate. Add copies it into each new controller, and the setter
        /// pushes it again to every controller already held.
        /// </summary>
        private System.TimeSpan _updateRate;
        /// <summary>
        /// Created with this group as owner. It hands out the per-identifier controllers, and its
        /// created and removed events reach subscribers through the two forwarding handlers further
        /// down.
        /// </summary>
        private readonly ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataConsumerEntityControllers _dataConsumerEntityControllers;
        private readonly DevicesLiveDataManager _devicesLiveDataManager;
        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController>> ControllerCreated;
        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController>> ControllerRemoved;
        public event System.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData.LiveDataReceivedEventArgs> DataReceived;
        internal event System.Action<DevicesLiveDataGroup, System.EventArgs> UpdateRateChanged;
        public System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController> ConsumedEntityControllers {
            get {
                return _dataConsumerEntityControllers.ConsumedEntityControllers;
            }
        }
        /// <summary>
        /// Set once in the constructor from a fresh Guid. It is separate from Identifier, which
        /// gets its own Guid.
        /// </summary>
        public System.Guid GroupId {
            get;
        }
        /// <summary>
        /// Changed only by Start and Stop. Dispose reads it to decide whether to clear the
        /// identifiers first.
        /// </summary>
        public bool Active {
            get;
            private set;
        }
        public System.TimeSpan UpdateRate {
            get {
                return _updateRate;
            }
            set {
                // The stored value is read again inside the loop below. For example, setting 250
                // ms after adding A and B gives both controllers 250 ms, and anything added later
                // also starts at 250 ms in Add.
                _updateRate = value;
                ch.AlraBex.Lantaria.EnumerableExtension.ForEach<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController>(_controllersByDataEntityIdentifier.Values, (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController controller) => {
                    controller.RequiredUpdateRate = _updateRate;
                });
                // Raised only after every held controller has the new rate.
                UpdateRateChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }
        public ch.AlraBex.Lantaria.LiveDataMode AsynchronousMode {
            get;
            set;
        }
        public System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier> Identifiers {
            get {
                return _dataEntityIdentifiers.Values;
            }
        }
        /// <summary>
        /// Guards the filtering step in WriteDataItems.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Identifiers keyed by their Id. Contains, and so the data filter, consults only this map.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<System.Guid, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier> _dataEntityIdentifiers = new System.Collections.Generic.Dictionary<System.Guid, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier>();
        /// <summary>
        /// One controller per identifier, keyed by the identifier object itself. Lookups here
        /// therefore use the identifier type's own equality, while the map above matches on Id.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController> _controllersByDataEntityIdentifier = new System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController>();
        public ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataHandlerIdentifier Identifier {
            get;
        } = new ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataHandlerIdentifier(System.Guid.NewGuid());
        public string Name {
            get;
            set;
        } = global::StringTable.Get(17794);
        /// <summary>
        /// The controller collection is built and its events hooked before the group registers with
        /// the manager.
        /// </summary>
        internal DevicesLiveDataGroup(DevicesLiveDataManager devicesLiveDataManager) {
            GroupId = System.Guid.NewGuid();
            _devicesLiveDataManager = devicesLiveDataManager;
            _dataConsumerEntityControllers = new ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataConsumerEntityControllers(this);
            // Forwarding handlers are attached here and detached again in Dispose.
            _dataConsumerEntityControllers.ControllerCreated += OnDataConsumerEntityControllersControllerCreated;
            _dataConsumerEntityControllers.ControllerRemoved += OnDataConsumerEntityControllersControllerRemoved;
            _devicesLiveDataManager.RegisterDataConsumer(this);
        }
        public void RegisterDataProvider(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider dataProvider) {
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }
        public void UnregisterDataProvider(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider dataProvider) {
            _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
        }
        public void ConsumeData(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider sourceProvider, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IConsumedData consumedData) {
            // The source provider is not used. Every consumed item goes through the identifier
            // filter.
            WriteDataItems(consumedData.Data);
        }
        public void Add(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier> identifiers) {
            _logger.Debug(global::StringTable.Get(20196), new object[]{GroupId});
            foreach (ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier in identifiers) {
                // Dictionary.Add throws on an Id already present, which ends the loop. Identifiers
                // earlier in the same sequence stay added with their controllers, while the
                // duplicate and everything after it are not added.
                _dataEntityIdentifiers.Add(identifier.Id, identifier);
                // The manager is passed as the provider, so each controller ties this identifier
                // to what the manager provides.
                ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController controller = _dataConsumerEntityControllers.GetController(_devicesLiveDataManager, identifier, (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataCreationFlag)3);
                // The rate and usage flag are set before the controller is stored, so a later
                // UpdateRate change reaches it through the map.
                controller.RequiredUpdateRate = _updateRate;
                controller.IsUsed = true;
                _controllersByDataEntityIdentifier.Add(identifier, controller);
            }
        }
        public void Remove(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier> identifiers) {
            _logger.Debug(global::StringTable.Get(20129), new object[]{GroupId});
            foreach (ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier in identifiers) {
                // Unknown identifiers are skipped quietly. The controller is disposed before its
                // map entry is dropped.
                _dataEntityIdentifiers.Remove(identifier.Id);
                ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController controller;
                if (_controllersByDataEntityIdentifier.TryGetValue(identifier, out controller)) {
                    controller.Dispose();
                    _controllersByDataEntityIdentifier.Remove(identifier);
                }
            }
        }
        public bool Contains(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier) {
            return _dataEntityIdentifiers.ContainsKey(identifier.Id);
        }
        public void Clear() {
            _logger.Debug(global::StringTable.Get(20083), new object[]{GroupId});
            // Only the controller map is changed inside this loop. The map being iterated is
            // emptied after the loop, which avoids modifying a dictionary while enumerating it.
            foreach (ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier in _dataEntityIdentifiers.Values) {
                ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController controller;
                if (_controllersByDataEntityIdentifier.TryGetValue(identifier, out controller)) {
                    controller.Dispose();
                    _controllersByDataEntityIdentifier.Remove(identifier);
                }
            }
            _dataEntityIdentifiers.Clear();
        }
        public ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier[] GetEventEntityIdentifiers() {
            // ToArray builds a new array, so later Add, Remove or Clear calls don't change what
            // the caller holds.
            return System.Linq.Enumerable.ToArray<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier>(_dataEntityIdentifiers.Values);
        }
        public void Start() {
            _logger.Debug($"{StringTable.Get(20007)}{GroupId}{StringTable.Get(19836)}", System.Array.Empty<object>());
            // Only the flag and a log line change. Identifiers and controllers are left as they
            // are.
            Active = true;
        }
        public void Stop() {
            _logger.Debug($"{StringTable.Get(19741)}{GroupId}{StringTable.Get(19770)}", System.Array.Empty<object>());
            // Only the flag and a log line change.
            Active = false;
        }
        public void Dispose() {
            // Clear and Stop run only for an active group. In every case the group then
            // unregisters from the manager, unhooks its handlers and disposes its controller
            // collection.
            if (Active) {
                Clear();
                Stop();
            }
            _devicesLiveDataManager.UnregisterDataConsumer(this);
            _dataConsumerEntityControllers.ControllerCreated -= OnDataConsumerEntityControllersControllerCreated;
            _dataConsumerEntityControllers.ControllerRemoved -= OnDataConsumerEntityControllersControllerRemoved;
            _dataConsumerEntityControllers.Dispose();
        }
        private void OnDataConsumerEntityControllersControllerRemoved(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController> args) {
            ControllerRemoved?.Invoke(sender, args);
        }
        private void OnDataConsumerEntityControllersControllerCreated(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController> args) {
            ControllerCreated?.Invoke(sender, args);
        }
        private void WriteDataItems(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem> dataItems) {
            // Example: the group holds A and B, and items for A, C and B arrive. The filter keeps
            // A and B in arrival order, and one DataReceived carries those two.
            System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem> matchingItems = new System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem>();
            lock (_sync) {
                matchingItems.AddRange(System.Linq.Enumerable.Where(dataItems, (ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem item) => Contains(item.EntityIdentifier)));
            }
            // Nothing is raised when no item matches, so subscribers never see an empty batch.
            if (matchingItems.Count > 0) {
                DataReceived?.Invoke(this, new ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData.LiveDataReceivedEventArgs(GroupId, matchingItems));
            }
        }
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(global::StringTable.Get(19658));
    }
}
