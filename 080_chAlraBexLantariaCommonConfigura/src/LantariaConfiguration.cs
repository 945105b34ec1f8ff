/*
 * Holds the root node of a configuration tree and the child nodes hanging off it: hardware
 * devices, a server, data logging, data management, data diagnostic, a gateway group, data sharing
 * servers, machinery containers and a sensor chain catalog. Most children are kept in keyed values
 * through GetValue and SetValue, and Initialize seeds each one with a fresh empty instance so that
 * the getters have something to return on a new node. Query methods such as GetEntities,
 * GetProcessingBlocks and GetAllMachineTrains walk those children, and RemoveReference and
 * CopyFrom change or rebuild them. The severity info set is looked up lazily by name and can be
 * pushed into a static through UpdateStaticFields. A tracking flag is passed on to the sensor
 * chain catalog, including when the catalog is replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Catalog;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Represents the base lantaria node of a configuration.
    /// </summary>
    public class LantariaConfiguration
        : ConfigurationNode, ICymeDorConfiguration
    {
        #region Constants

        public const int SYSTEM_CONFIGURATION_NODE_REVISION = -1;
        /// <summary>
        /// Id used for all <see cref="LantariaConfiguration"/> which is the root node of all System related configuration nodes
        /// </summary>
        public static readonly Guid SystemConfigurationNodeId = Guid.Empty;

        #endregion

        /// <summary>
        /// Backing field for Revision, written by the constructor, the protected setter (used by
        /// SetRevision) and CopyFrom.
        /// </summary>
        private int _revision;

        /// <summary>
        /// Name requested through the SeverityInfoSet setter; it can name a set that does not
        /// exist, and SeverityInfoSetObj then falls back to the default.
        /// </summary>
        private string _severityInfoSetName;
        /// <summary>
        /// Cache for the resolved set; null means not resolved yet, and the SeverityInfoSet setter
        /// resets it to null.
        /// </summary>
        private SeverityInfoSet _severityInfoSet;

        /// <summary>
        /// Starts false, so a new configuration is untracked until EnableTracking is called.
        /// </summary>
        private bool _mustBeTracked;

        /// <summary>
        /// Resolves _severityInfoSetName against SeverityInfoSetProvider.AllSets on first use and
        /// caches the result. For example, if the stored name is "X" and no set has SystemName "X",
        /// DefaultSet is cached, and reading SeverityInfoSet then returns the default set's name
        /// rather than "X".
        /// </summary>
        private SeverityInfoSet SeverityInfoSetObj
        {
            get
            {
                if (_severityInfoSet == null)
                {
                    // Uses string equality on SystemName; a null stored name matches no set and so
                    // ends in the default.
                    _severityInfoSet =
                        SeverityInfoSetProvider.AllSets.FirstOrDefault(s => s.SystemName.Equals(_severityInfoSetName));
                    if (_severityInfoSet == null)
                    {
                        _severityInfoSet = SeverityInfoSetProvider.DefaultSet;
                    }
                }
                return _severityInfoSet;
            }
        }
        #region Constructor

        /// <summary>
        /// Used by the persistence factory at the end of the class. It runs Initialize but skips
        /// AddDefaultSeverityDescriptions, so SeverityDescriptions starts empty and gets its
        /// entries only through the dictionary definition.
        /// </summary>
        protected LantariaConfiguration(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaConfiguration"/> class.
        /// </summary>
        protected internal LantariaConfiguration(int revision = 0)
        {
            // Revision defaults to 0. This path also seeds the seven default severity descriptions
            // after Initialize has created the empty dictionary.
            _revision = revision;
            Initialize();
            AddDefaultSeverityDescriptions();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Marks this node as the root configuration type.
        /// </summary>
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.RootConfiguration;

        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>The element definition for the real type of this instance.</value>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            // Returns the static definition declared at the end of this class, the same object for
            // every instance.
            get { return PersistanceDefinition; }
        }
        /// <summary>
        /// Sealed, so subclasses cannot change the tracking rule; only EnableTracking and
        /// DisableTracking flip the flag.
        /// </summary>
        public sealed override bool MustBeTracked => _mustBeTracked;

        /// <summary>
        /// The configuration revision
        /// </summary>
        public override int Revision
        {
            get { return _revision; }
            // Protected, so outside code changes the revision through SetRevision or CopyFrom.
            protected set { _revision = value; }
        }

        /// <summary>
        /// Gets or sets the sensor chain catalog.
        /// </summary>
        public SensorChainCatalog SensorChainCatalog
        {
            // The key "SensorChainCatalogAttr" must stay identical to the string tested in
            // HandleAfterNewValueSet, or replacing the catalog no longer updates its tracking.
            get { return GetValue<SensorChainCatalog>("SensorChainCatalogAttr"); }
            set { SetValue(value, "SensorChainCatalogAttr"); }
        }


        /// <summary>
        /// Plain auto-property, not stored through SetValue; it is persisted and copied in
        /// CopyFrom.
        /// </summary>
        public DateTime LastModification { get; set; }

        public DateTime ActivationDate { get; set; }

        public DateTime DeactivationDate { get; set; }

        /// <summary>
        /// The attribute only declares the default; the initializer is what actually sets Current
        /// on new instances, so the two must be changed together.
        /// </summary>
        [DefaultValue(ConfigurationStatus.Current)]
        public ConfigurationStatus Status { get; set; } = ConfigurationStatus.Current;

        /// <summary>
        /// Gets the hardware devices.
        /// </summary>
        /// <value>The hardware devices.</value>
        public ItemCollection<HardwareDevice> HardwareDevices
        {
            // Setter is private; after Initialize the collection instance is kept and changed only
            // through Add and Remove.
            get { return GetValue<ItemCollection<HardwareDevice>>("hardwareDevicesAttr"); }
            private set { SetValue(value, "hardwareDevicesAttr"); }
        }

        /// <summary>
        /// Gets the computing module.
        /// </summary>
        public Server Server
        {
            get
            {
                // Initialize assigns a Server, but CopyFrom and the persisted setter may replace
                // it, so callers in this class still check for null.
                return GetValue<Server>("computingModuleAttr");
            }
            internal set { SetValue(value, "computingModuleAttr"); }
        }

        /// <summary>
        /// Gets the data logging module that contains data recording configuration
        /// </summary>
        /// <value> </value>
        public DataStorage.DataLogging.DataLogging DataLogging
        {
            get { return GetValue<DataStorage.DataLogging.DataLogging>("dataLoggingAttr"); }
            internal set { SetValue(value, "dataLoggingAttr"); }
        }

        /// <summary>
        /// Gets the data management containing the data containers that are responsible for data archiving in TimeHistory and Spectrum
        /// </summary>
        /// <value> </value>
        public DataManagement DataManagement
        {
            get { return GetValue<DataManagement>("DataManagement"); }
            internal set { SetValue(value, "DataManagement"); }
        }

        /// <summary>
        /// Gets the data diagnostic afferent to data management
        /// </summary>
        /// <value> </value>
        public DataDiagnostic DataDiagnostic
        {
            get { return GetValue<DataDiagnostic>("DataDiagnostic"); }
            internal set { SetValue(value, "DataDiagnostic"); }
        }

        
        /// <summary>
        /// Gets the machinery containers of the configuration.
        /// </summary>
        public virtual LantariaObservableCollection<MachineryContainer> MachineryContainerChildren
        {
            // Virtual, so a subclass can supply a different getter; every walk in this class reads
            // it through this property.
            get { return GetValue<LantariaObservableCollection<MachineryContainer>>("machineryContainerChildrenAttr"); }
            private set { SetValue(value, "machineryContainerChildrenAttr"); }
        }

        public GatewayGroup GatewayGroup
        {
            get { return GetValue<GatewayGroup>("GatewayGroup"); }
            internal set { SetValue(value, "GatewayGroup"); }
        }

        /// <summary>
        /// Plain flag with no side effects here; it is persisted and copied alongside the other
        /// scalar settings.
        /// </summary>
        public bool IsTwoBytesFormatEnabledForServer { get; set; }

        /// <summary>
        /// Public setter, unlike the other collections, so the whole collection instance can be
        /// swapped from outside.
        /// </summary>
        public LantariaObservableCollection<DataSharingServer> DataServers
        {
            get { return GetValue<LantariaObservableCollection<DataSharingServer>>("dataServersAttr"); }
            set { SetValue(value, "dataServersAttr"); }
        }

        public string SeverityInfoSet
        {
            // Returns the resolved set's name, which can differ from the last assigned value when
            // that name was not found.
            get { return SeverityInfoSetObj.SystemName; }
            set
            {
                // Only the name is stored; resolution is put off until SeverityInfoSetObj is next
                // read.
                _severityInfoSetName = value;
                // Clearing the cache forces the next read to resolve the new name instead of
                // returning the old set.
                _severityInfoSet = null;
            }
        }

        /// <summary>
        /// This initializer is replaced by Initialize in both constructors, so every instance ends
        /// up with its own dictionary.
        /// </summary>
        private Dictionary<SeverityLevel, string> _severityDescriptions = new Dictionary<SeverityLevel, string>();
        public Dictionary<SeverityLevel, string> SeverityDescriptions
        {
            get { return _severityDescriptions; }
            // Private setter; outside code changes the dictionary's entries but cannot replace the
            // dictionary itself.
            private set { _severityDescriptions = value; }
        }

        /// <summary>
        /// Each read builds a new list through GetViews and wraps it read-only, so callers get a
        /// snapshot that later changes do not affect.
        /// </summary>
        ReadOnlyCollection<ConfigurationView> IConfigurationRootNode.AvailableViews
        {
            get
            {
                var views = new List<ConfigurationView>();
                GetViews(views);

                return views.AsReadOnly();
            }
        }

        /// <summary>
        /// Same snapshot pattern as AvailableViews, filled by GetDevices; it is the only one of
        /// these four exposed publicly rather than only through the interface.
        /// </summary>
        public ReadOnlyCollection<DeviceType> AvailableDeviceTypes
        {
            get
            {
                var devices = new List<DeviceType>();
                GetDevices(devices);

                return devices.AsReadOnly();
            }
        }

        /// <summary>
        /// Snapshot filled by GetDataTypes on each access.
        /// </summary>
        ReadOnlyCollection<DataType> IConfigurationRootNode.AvailableDataTypes
        {
            get
            {
                var values = new List<DataType>();
                GetDataTypes(values);

                return values.AsReadOnly();
            }
        }

        /// <summary>
        /// Snapshot filled by GetEventNames on each access.
        /// </summary>
        ReadOnlyCollection<string> IConfigurationRootNode.AvailableEventNames
        {
            get
            {
                var values = new List<string>();
                GetEventNames(values);

                return values.AsReadOnly();
            }
        }

        public override ICymeDorConfiguration Root
        {
            // This node is the top of the tree, so it returns itself rather than searching upward.
            get { return this; }
        }


        #endregion

        #region Public methods

        /// <summary>
        /// Enables tracking.
        /// </summary>
        public void EnableTracking()
        {
            // Flag first, then propagate, because UpdateSensorChainCatalogTracking reads
            // MustBeTracked to decide what to call.
            _mustBeTracked = true;
            UpdateSensorChainCatalogTracking();
        }

        /// <summary>
        /// Disables tracking.
        /// </summary>
        public void DisableTracking()
        {
            // Same order as EnableTracking: the flag must already be false when the catalog is
            // updated.
            _mustBeTracked = false;
            UpdateSensorChainCatalogTracking();
        }

        public void SetId(Guid id)
        {
            // Gives outside callers a way to set Id, which this class otherwise only receives
            // through the id constructor.
            Id = id;
        }

        public void SetRevision(int revision)
        {
            // Goes through the protected Revision setter.
            Revision = revision;
        }

        public void UpdateStaticFields()
        {
            // Writes this configuration's resolved set into a static on SeverityLevel, shared by
            // every configuration, so the last configuration to call this decides the value.
            SeverityLevel.SeverityInfoSet = SeverityInfoSetObj;
        }

        /// <summary>
        /// Gets the processing blocks with a filter applied to them.
        /// </summary>
        /// <param name="filter">The filter to use with each processing block.</param>
        /// <returns>All processing blocks that match the filter.</returns>
        public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>
            (Func<TProcessingBlock, bool> filter)
            where TProcessingBlock : ProcessingBlock
        {
            // Collects into a List through the protected overload and returns it; the result is
            // fully built, not lazy.
            var processingBlocks = new List<TProcessingBlock>();

            GetProcessingBlocks(processingBlocks, filter);

            return processingBlocks;
        }

        /// <summary>
        /// Gets all the processing blocks of configuration
        /// </summary>
        /// <typeparam name="TProcessingBlock"></typeparam>
        /// <returns></returns>
        public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>()
            where TProcessingBlock : ProcessingBlock
        {
            // A null filter makes the protected overload skip filtering on the server blocks, so
            // this returns every match of the type.
            return GetProcessingBlocks<TProcessingBlock>(null);
        }

        /// <summary>
        /// Removes the node and replaces all found references.
        /// </summary>
        /// <param name="objToRemove">The node to remove.</param>
        /// <param name="modifiedObjects">The modified objects.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Set only when one of this node's own collections actually lost the node; it decides
            // whether this node is reported as modified.
            bool hasRemovedObject = false;

            // Each switch on an "as" cast acts as a type test: the null case means "not this type"
            // and moves on to the next type. The order is HardwareDevice, then DataSharingServer,
            // then MachineryContainer.
            switch (objToRemove as HardwareDevice)
            {
                case null:
                {
                    switch (objToRemove as DataSharingServer)
                    {
                        case null:
                        {
                            switch (objToRemove as MachineryContainer)
                            {
                                case null:
                                {
                                    break;
                                }
                                default:
                                {
                                    // Removal only happens when the container is a direct child;
                                    // containers found deeper are left to base.RemoveReference.
                                    if (MachineryContainerChildren.Contains(objToRemove))
                                    {
                                        MachineryContainerChildren.Remove(objToRemove as MachineryContainer);
                                        hasRemovedObject = true;
                                    }
                                    break;
                                }
                            }
                            break;
                        }

                        default:
                        {
                            // Checked by instance in DataServers, whereas hardware devices are
                            // checked by id.
                            if (DataServers.Contains(objToRemove as DataSharingServer))
                            {
                                DataServers.Remove(objToRemove as DataSharingServer);
                                hasRemovedObject = true;
                            }
                            break;
                        }
                    }
                    break;
                }


                default:
                {
                    // Membership is tested by the node's Id, but removal passes the instance
                    // itself.
                    if (HardwareDevices.Contains(objToRemove.Id))
                    {
                        HardwareDevices.Remove(objToRemove as HardwareDevice);
                        hasRemovedObject = true;
                    }
                    break;
                }
            }

            // Adds this node at most once, even when several removals report into the same list.
            if (hasRemovedObject && !modifiedObjects.Contains(this)) modifiedObjects.Add(this);

            // Always runs, whether or not a direct child was removed, so the base class can still
            // clear other references to the node.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public IEnumerable<ILantariaEntity> GetAllActiveEntities()
        {
            // Combines data entities that are also ILantariaEntity with state and event entities.
            // Union drops duplicates under default equality and the filter keeps active ones. The
            // query is lazy, so it is evaluated each time it is enumerated.
            return GetEntities<IDataEntity>().Values.OfType<ILantariaEntity>().Union(GetStateEntities()).Union(GetEventEntities()).Where(e => e.IsEntityActive);
        }

        public IEnumerable<MachineTrain> GetAllMachineTrains()
        {
            // ToArray makes a snapshot, so adding machine trains after the call does not change
            // the returned set.
            return
                MachineryContainerChildren.SelectMany(machineryContainer => machineryContainer.FindAllChildrenOfType<MachineTrain>(true)).ToArray();
        }


        /// <summary>
        /// Bridges the interface signature to the typed override: results go into a temporary list
        /// of ConfigurationNode and are appended to the caller's list. A null or foreign node fails
        /// the cast and throws.
        /// </summary>
        void IConfigurationRootNode.RemoveReference(IConfigurationNode objToRemove, List<IConfigurationNode> modifiedObjects)
        {
            var removedObject = objToRemove as ConfigurationNode;

            if (removedObject != null)
            {
                var castedList = new List<ConfigurationNode>();
                RemoveReference(removedObject, castedList);

                // Appends without checking the caller's list, so a node already in that list can
                // appear twice.
                modifiedObjects.AddRange(castedList);
            }
            else
            {
                throw new NotSupportedException("The specified object is not of the expected type.");
            }
        }

        public Color GetSeverityColor(SeverityLevel level)
        {
            // Delegates wholly to the level; this configuration's own severity set is not
            // consulted here.
            return (level.GetColor());
        }

        public string GetSeverityName(SeverityLevel level, bool appendValue)
        {
            // Uses this instance's resolved set, so a name that was not found still yields names
            // from the default set.
            return SeverityInfoSetObj.GetSeverityName(level, appendValue);
        }

        /// <summary>
        /// Gets all entities that implement an specific interface
        /// within the configuration.
        /// </summary>
        /// <typeparam name="TEntity">
        /// The interface type of entities that will be returned
        /// within the <see cref="Dictionary{TKey,TValue}"/>.
        /// </typeparam>
        /// <returns>
        /// All entities within the configuration that implement the interface
        /// specified.
        /// </returns>
        public Dictionary<Guid, TEntity> GetEntities<TEntity>()
            where TEntity : class, IDataEntity
        {
            // Create dictionary to store found values
            var entities = new Dictionary<Guid, TEntity>();

            // Ask all children to fill dictionary
            GetEntities(entities);

            // A new dictionary on each call, keyed by entity id.
            return entities;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Returns all child configuration nodes of this node.
        /// </summary>
        /// <param name="children">List of IConfigurationNode's to which all child nodes will be added.</param>
        protected override void GetChildren( List< IConfigurationNode > children )
        {
            // Order here is the order callers see: hardware, server, logging, management, gateway,
            // data servers, machinery, diagnostic. Single nodes are null-checked because CopyFrom
            // or persistence may have replaced them.
            children.AddRange( HardwareDevices );
            if (Server != null) children.Add(Server);
            if (DataLogging != null) children.Add(DataLogging);
            if (DataManagement != null) children.Add(DataManagement);
            if (GatewayGroup != null) children.Add(GatewayGroup);

            children.AddRange(DataServers);
            children.AddRange(MachineryContainerChildren);
            children.Add(DataDiagnostic);
        }

        /// <summary>
        /// Returns the children of the specified configuration view.
        /// </summary>
        /// <param name="children">List of IConfigurationNode's to which all child nodes will be added.</param>
        /// <param name="view">The view.</param>
        protected override void GetChildren( List< IConfigurationNode > children, ConfigurationView view )
        {
            // Splits the children across views: Hardware gets devices, server, gateway and data
            // servers, Machinery gets containers plus DataDiagnostic, and DataStorage gets logging
            // and management. Any other view falls to the base class.
            if ( Equals( view, ConfigurationView.Hardware ) )
            {
                children.AddRange( HardwareDevices );
                if (Server != null) children.Add(Server);
                if (GatewayGroup != null) children.Add(GatewayGroup);
                children.AddRange(DataServers);
            }
            else if ( Equals( view, ConfigurationView.Machinery ) )
            {
                children.AddRange( MachineryContainerChildren );
                children.Add(DataDiagnostic);
            }
            else if (Equals(view, ConfigurationView.DataStorage))
            {
                if (DataLogging != null) children.Add(DataLogging);
                if (DataManagement != null) children.Add(DataManagement);
            }
            else
            {
                base.GetChildren(children, view);
            }
           
        }
        /// <summary>
        /// Gets the processing blocks with a filter applied to them.
        /// </summary>
        /// <param name="processingBlocks">The collection of processing blocks in which to add the result.</param>
        /// <param name="filter">The filter to use with each processing block.</param>
        protected void GetProcessingBlocks<TProcessingBlock>
            (List < TProcessingBlock > processingBlocks, Func < TProcessingBlock, bool > filter)
            where TProcessingBlock : ProcessingBlock
        {
            // Each device fills the shared list with its own blocks, passing the same filter down.
            HardwareDevices.ForEach(hd => hd.GetProcessingBlocks(processingBlocks, filter));

            if (Server != null)
            {
                // Only ActiveElements of the server are searched, then narrowed by type; the
                // filter is applied only when one is given. Machinery containers and data servers
                // are not searched.
                processingBlocks.AddRange( filter != null ? 
                    Server.ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>().Where(filter) :
                    Server.ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>()
                );
            }
        }

        /// <summary>
        /// Copies the values of the source node
        /// </summary>
        /// <param name="sourceNode"></param>
        /// <param name="cloneManager"></param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base values are copied first; the rest only runs when the source is a
            // LantariaConfiguration, otherwise only base data is copied.
            base.CopyFrom(sourceNode, cloneManager);

            var configSource = sourceNode as LantariaConfiguration;
            if (configSource != null)
            {
                // Copies the field directly, which has the same effect as the protected setter.
                _revision = configSource._revision;
                LastModification = configSource.LastModification;
                // Copies the source's resolved set name, so a source holding an unknown name
                // passes on the default set's name.
                SeverityInfoSet = configSource.SeverityInfoSet;
                ActivationDate = configSource.ActivationDate;
                DeactivationDate = configSource.DeactivationDate;
                Status = configSource.Status;
                IsTwoBytesFormatEnabledForServer = configSource.IsTwoBytesFormatEnabledForServer;

                // Merges by key: source entries overwrite matching keys, and keys only the target
                // has are kept.
                foreach (var kvp in configSource.SeverityDescriptions)
                {
                    this._severityDescriptions[kvp.Key] = kvp.Value;
                }

                // Appends clones to the target's existing collection; a node created by the
                // constructor starts with an empty one.
                foreach (var hardwareDevice in configSource.HardwareDevices)
                {
                    HardwareDevices.Add(cloneManager.GetClone(hardwareDevice));
                }
                
                // Single children are replaced only when the source has one; otherwise the target
                // keeps the fresh instance from Initialize.
                if(configSource.Server != null)
                    Server = cloneManager.GetClone(configSource.Server);
                if (configSource.DataLogging != null)
                    DataLogging = cloneManager.GetClone( configSource.DataLogging );
                if (configSource.DataManagement != null)
                    DataManagement = cloneManager.GetClone(configSource.DataManagement);
                if (configSource.DataDiagnostic != null)
                    DataDiagnostic = cloneManager.GetClone(configSource.DataDiagnostic);
                if (configSource.GatewayGroup != null)
                    GatewayGroup = cloneManager.GetClone(configSource.GatewayGroup);

                // Clones come from the clone manager for each container and data server, as with
                // hardware devices.
                foreach ( var mc in configSource.MachineryContainerChildren )
                {
                    MachineryContainerChildren.Add( cloneManager.GetClone( mc ) );
                }

                foreach ( var ds in configSource.DataServers )
                {
                    DataServers.Add( cloneManager.GetClone( ds ) );
                }
            }
        }

        /// <summary>
        /// Gets all entities that implement a specific interface.
        /// </summary>
        /// <typeparam name="TEntity">
        /// The interface type the object must implement.
        /// </typeparam>
        /// <param name="entities">
        /// The dictionary in which to store the entities
        /// as values and their id as key.
        /// </param>
        protected void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
            where TEntity : class, IDataEntity
        {
            // Ask all children to fill dictionary
            
            foreach (var hardwareDevice in HardwareDevices)
            {
                // Each device adds its own entities to the shared dictionary.
                hardwareDevice.GetEntities(entities);
            }

            // Only hardware devices, the server and the gateway group are searched; data servers,
            // machinery containers and the data storage nodes are not.
            Server?.GetEntities(entities);
            GatewayGroup?.GetEntities(entities);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Runs the base handling first, then reacts only to a new sensor chain catalog, identified
        /// by the same key its property uses.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == "SensorChainCatalogAttr")
            {
                // The replaced catalog is told to stop tracking, so it no longer tracks while
                // detached from this node.
                var senorCatalog = previousValue as SensorChainCatalog;
                if (senorCatalog != null)
                {
                    senorCatalog.DisableTracking();
                }

                // Brings the new catalog in line with the current flag; a null catalog is skipped
                // by the null-conditional calls.
                UpdateSensorChainCatalogTracking();
            }
        }

        /// <summary>
        /// Mirrors MustBeTracked onto the catalog. It is called after the flag changes and after
        /// the catalog is replaced, so the two stay in step.
        /// </summary>
        private void UpdateSensorChainCatalogTracking()
        {
            if (MustBeTracked)
            {
                SensorChainCatalog?.EnableTracking();
            }
            else
            {
                SensorChainCatalog?.DisableTracking();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shared by both constructors. It replaces the field-initialized dictionary and gives
        /// every keyed child a new empty instance through the property setters. The catalog is set
        /// while _mustBeTracked is still false.
        /// </summary>
        private void Initialize()
        {
            _severityDescriptions = new Dictionary<SeverityLevel, string>();
            HardwareDevices = new ItemCollection<HardwareDevice>();
            DataServers = new LantariaObservableCollection<DataSharingServer>();
            SensorChainCatalog = new SensorChainCatalog();
            MachineryContainerChildren = new LantariaObservableCollection<MachineryContainer>();
            Server = new Server();
            DataLogging = new DataStorage.DataLogging.DataLogging();
            DataManagement = new DataManagement();
            DataDiagnostic = new DataDiagnostic();
            GatewayGroup = new GatewayGroup();
        }

        /// <summary>
        /// Uses Add, which throws on a key already present. That cannot happen here because
        /// Initialize has just created an empty dictionary, but calling this twice on one instance
        /// would throw.
        /// </summary>
        private void AddDefaultSeverityDescriptions()
        {
            _severityDescriptions.Add(SeverityLevel.Severity4, Properties.Resources.SeverityLevel_Severity4_Description);
            _severityDescriptions.Add(SeverityLevel.Severity3, Properties.Resources.SeverityLevel_Severity3_Description);
            _severityDescriptions.Add(SeverityLevel.Severity2, Properties.Resources.SeverityLevel_Severity2_Description);
            _severityDescriptions.Add(SeverityLevel.Severity1, Properties.Resources.SeverityLevel_Severity1_Description);
            _severityDescriptions.Add(SeverityLevel.Severity0, Properties.Resources.SeverityLevel_Severity0_Description);
            _severityDescriptions.Add(SeverityLevel.NotApplicable, Properties.Resources.SeverityLevel_NotApplicable_Description);
            _severityDescriptions.Add(SeverityLevel.Unknown, Properties.Resources.SeverityLevel_Unknown_Description);
        }


        #endregion

        #region IPersistable Members

        /// <summary>
        /// The persistance definition of the <see cref="LantariaConfiguration"/> class.
        /// </summary>
        public static readonly PersistedElementDefinition<LantariaConfiguration> PersistanceDefinition =
            new PersistedElementDefinition<LantariaConfiguration>(
                PersistanceConstants.Configuration,
                new IPropertyDefinition<LantariaConfiguration>[]
                {
                    new ObjectDefinition<LantariaConfiguration, int>(
                        PersistanceConstants.RevisionNumberAttr,
                        n => n.Revision,
                        (n, o) => n.Revision = o,
                        true),
                    new ObjectDefinition<LantariaConfiguration, DateTime>(
                        PersistanceConstants.LastModificationAttr,
                        n => n.LastModification,
                        (n, o) => n.LastModification = o,
                        true),

                    new ObjectDefinition<LantariaConfiguration, string>(
                        PersistanceConstants.SeverityInfoSet,
                        n => n.SeverityInfoSet,
                        (n, o) => n.SeverityInfoSet = o,
                        true),

                    new DictionaryDefinition<LantariaConfiguration, SeverityLevel, string>(
                        PersistanceConstants.SeverityDescriptions,
                        n => n.SeverityDescriptions,
                        (n, k, v) => n.SeverityDescriptions[k] = v,
                        (n, k) => n.SeverityDescriptions.Remove(k)),


                    new CollectionDefinition< LantariaConfiguration, HardwareDevice >(
                        PersistanceConstants.HardwareDevices,
                        n => n.HardwareDevices,
                        ( n, o ) => n.HardwareDevices.Add( o ),
                        ( n, v ) => n.HardwareDevices.Remove( v ),
                        true ),
                    new ObjectDefinition< LantariaConfiguration, SensorChainCatalog >(
                        PersistanceConstants.SensorChainCatalog,
                        n => n.SensorChainCatalog,
                        ( n, o ) => n.SensorChainCatalog = o,
                        true ),
                    new ObjectDefinition<LantariaConfiguration, DateTime>(
                        PersistanceConstants.ActivationDate,
                        n => n.ActivationDate,
                        (n, o) => n.ActivationDate = o,
                        true),
                    new ObjectDefinition<LantariaConfiguration, DateTime>(
                        PersistanceConstants.DeactivationDate,
                        n => n.DeactivationDate,
                        (n, o) => n.DeactivationDate = o,
                        true),
                    new ObjectDefinition<LantariaConfiguration, ConfigurationStatus>(
                        PersistanceConstants.Status,
                        n => n.Status,
                        (n, o) => n.Status = o,
                        true),
                    new ObjectDefinition< LantariaConfiguration, Server >(
                        PersistanceConstants.ComputingModule,
                        n => n.Server,
                        ( n, o ) => n.Server = o,
                        true ),
                    new CollectionDefinition<LantariaConfiguration, MachineryContainer>(
                        PersistanceConstants.MachineryContainerChildren,
                        n => n.MachineryContainerChildren,
                        (n, o) => n.MachineryContainerChildren.Add(o),
                        (n, v) => n.MachineryContainerChildren.Remove(v),
                        true),
                    new ObjectDefinition<LantariaConfiguration, DataStorage.DataLogging.DataLogging>(
                        PersistanceConstants.DataLogging,
                        n => n.DataLogging,
                        (n, o) => n.DataLogging = o,
                        true),
                    new ObjectDefinition<LantariaConfiguration, DataManagement>(
                        PersistanceConstants.DataManagement,
                        n => n.DataManagement,
                        (n, o) => n.DataManagement = o,
                        true),
                    new ObjectDefinition<LantariaConfiguration, DataDiagnostic>(
                        PersistanceConstants.DataDiagnostic,
                        n => n.DataDiagnostic,
                        (n, o) => n.DataDiagnostic = o,
                        true),
                    new ObjectDefinition<LantariaConfiguration, GatewayGroup>(
                        PersistanceConstants.GatewayGroup, 
                        n => n.GatewayGroup,
                        (n,o)=> n.GatewayGroup = o,
                        true),
                    new ObjectDefinition<LantariaConfiguration, bool>(
                        PersistanceConstants.IsTwoBytesFormatEnabled, 
                        n => n.IsTwoBytesFormatEnabledForServer,
                        (n, o) => n.IsTwoBytesFormatEnabledForServer = o,
                        true),
                    new CollectionDefinition<LantariaConfiguration, DataSharingServer>(
                        PersistanceConstants.DataServers,
                        n => n.DataServers,
                        (n, v) => n.DataServers.Add(v),
                        (n, v) => n.DataServers.Remove(v),
                        true),
                },
                
                id => new LantariaConfiguration(id),
                ConfigurationNode.PersistanceDefinition);


        #endregion
    }
}
