/*
 * Configuration root node for a Modbus server: it holds the slave id, the update and validity
 * durations, the phase rectifier, the default units, a list of data mappings and two communication
 * interfaces, one of which is selected. The static constructor builds the persistence definition,
 * whose factory calls the Guid constructor, so a loaded node starts with empty collections that
 * the persisted collection adders then fill. The parameterless constructor instead sets working
 * defaults for a new configuration. Clone copies the scalar settings and clones the interfaces and
 * each data mapping through the clone manager, while the validation attributes and ValidateNode
 * report activation errors for bad settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Settings;
using ModbusInterface=ch.AlraBex.Lantaria.ModbusServer.ModbusInterface;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    /// <summary>
    /// Acts as the root of its configuration tree: Type reports the root node type, and the
    /// IConfigurationRootNode members expose only a Hardware view and no device types, data types
    /// or event names.
    /// </summary>
    public class ModbusServer : ConfigurationNode, IConfigurationRootNode
    {
        #region Persistance definition

        /// <summary>
        /// Assigned once in the static constructor and returned by ElementDefinition; it is built
        /// with ConfigurationNode's definition as its base.
        /// </summary>
        public static readonly PersistedElementDefinition<ch.AlraBex.Lantaria.ModbusServer.ModbusServer> PersistanceDefinition;

        #endregion

        #region Node Properties

        public override ConfigurationNodeType Type
        {
            get { return ConfigurationNodeTypeProvider.Root; }
        }

        #endregion

        #region Element Definition

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Properties
        public ServerIdentifier ServerIdentifier { get; set; }
        public int SlaveId { get; set; }
        public int LantariaActiveConfigurationRevision { get; set; }
        public Rectifier PhaseRectifier { get; set; }

        /// <summary>
        /// Rates below 100 ms produce an activation error; the parameterless constructor sets 1 s.
        /// </summary>
        [TimeSpanComparisonValidation("00:00:00.100", LogicalOperation.MoreOrEqual, "FE46CB76-3131-4202-9EA7-70FC8D7A91C8", ValidationResultLevel.ActivationError)]
        public Duration UpdateRate { get; set; }
        
        public Duration DataValidity { get; set; }

        /// <summary>
        /// An empty collection is an activation error; the second attribute adds a license tag
        /// count check on the same collection.
        /// </summary>
        [CountValidation(LogicalOperation.More, 0, "26E9DB50-5FB0-4CA0-88EA-C12264BAA546", ValidationResultLevel.ActivationError)]
        [LicenseServerTagCountValidation("CF35B074-5FCF-4d75-980A-308567C0969F")]
        public ItemCollection<DataMapping> DataMappings
        {
            // Kept in the node's value store under the property name; the private setter is used
            // only by the constructors.
            get { return GetValue<ItemCollection<DataMapping>>("DataMappings"); }
            private set { SetValue(value, "DataMappings"); }
        }

        public NetworkInterface NetworkInterface
        {
            get
            {
                return GetValue<NetworkInterface>("NetworkInterface");
            }
            set
            {
                SetValue(value, "NetworkInterface");
            }
        }

        public SerialInterface SerialInterface
        {
            get
            {
                return GetValue<SerialInterface>("SerialInterface");
            }
            set
            {
                SetValue(value, "SerialInterface");
            }
        }
        /// <summary>
        /// New servers select the network interface instance.
        /// </summary>
        public ModbusInterface SelectedInterface { get; set; }
        /// <summary>
        /// Entries are compared with DefaultUnitPreferenceComparer rather than by reference.
        /// </summary>
        public HashSet<UnitPreference> DefaultUnits { get; private set; }

        [CountValidation(LogicalOperation.More, 0, "A744934E-CED0-41D5-A45F-02F93777E27F", ValidationResultLevel.Warning)]
        public IEnumerable<ModbusInterface> Interfaces {
            get
            {
                // Builds a new two-element array on each read, serial first and network second,
                // holding whatever the two properties currently contain.
                return new[]
                           {
                               SerialInterface as ModbusInterface,
                               NetworkInterface
                           };
            }
        }
        public DateTime LastModification { get; set; }

        #endregion

        #region Constructors
        public ModbusServer()
        {
            DataMappings = new ItemCollection<DataMapping>();

            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
            // The set was created on the previous line and is empty, so this branch always runs:
            // it adds an entry for each quantity of the currently selected preferences set, using
            // that quantity's default unit.
            if(DefaultUnits == null || DefaultUnits.Count == 0)
            {
                foreach (var pref in LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.SelectedPreferencesSet.Preferences)
                {
                    DefaultUnits.Add(new UnitPreference
                                         {
                                             PhysicalQuantity = pref.Quantity,
                                             Unit = pref.Quantity.DefaultUnit,
                                         });
                }
            }
            // Defaults for a new configuration: 1 s update rate, 15 s data validity, slave id 1,
            // and the network interface selected.
            PhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            UpdateRate = new Duration(1.0, DurationUnit.Second);
            DataValidity = new Duration(15.0, DurationUnit.Second);

            NetworkInterface = new NetworkInterface();
            SerialInterface = new SerialInterface();

            SelectedInterface = NetworkInterface;
            SlaveId = 1;
        }

        /// <summary>
        /// Used by the persistence factory; it only creates the empty collections, so the persisted
        /// Add calls have targets, and leaves every other value to be loaded.
        /// </summary>
        public ModbusServer(Guid id)
            : base(id)
        {
            this.DataMappings = new ItemCollection<DataMapping>();
            this.DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only DataMapping children are accepted and appended; any other node returns false and is
        /// not stored.
        /// </summary>
        public override bool AddChild(IConfigurationNode childObj)
        {
            var dataMapping = childObj as DataMapping;
            if (dataMapping != null)
            {
                DataMappings.Add(dataMapping);
                return true;
            }
            return false;
        }

        public override object Clone(ConfigCloneManager cloneManager)
        {
            // Built with the parameterless constructor, so defaults and an empty DataMappings
            // collection exist before the copied values replace them.
            var clone = new ModbusServer();

            base.CopyTo(clone);
            
            // The interfaces are cloned through the clone manager, so SelectedInterface gets the
            // clone of the interface it selects.
            clone.NetworkInterface = cloneManager.GetClone(NetworkInterface);
            clone.SerialInterface = cloneManager.GetClone(SerialInterface);
            clone.SelectedInterface = cloneManager.GetClone(SelectedInterface);
            clone.ServerIdentifier = ServerIdentifier;
            clone.LantariaActiveConfigurationRevision = LantariaActiveConfigurationRevision;
            clone.DataValidity = DataValidity;
            clone.PhaseRectifier = PhaseRectifier;
            clone.SlaveId = SlaveId;
            // The clone takes over this node's existing set instance.
            clone.DefaultUnits = DefaultUnits;
            clone.UpdateRate = UpdateRate;
            
            foreach (DataMapping dataMapping in DataMappings)
            {
                clone.DataMappings.Add((DataMapping)dataMapping.Clone(cloneManager));
            }

            // This node then gets a new set with the same comparer and the same entries, so the
            // two nodes no longer share one set object.
            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
            foreach (UnitPreference unit in clone.DefaultUnits)
            {
                DefaultUnits.Add(unit);
            }

			return clone;
        }

        public string GetSeverityName(SeverityLevel level, bool appendValue)
        {
            // Forwards to the SeverityLevel extension; appendValue is passed through unchanged.
            return level.GetName(appendValue);
        }

        public System.Drawing.Color GetSeverityColor(SeverityLevel level)
        {
            return level.GetColor();
        }

        #region Implementation for IConfigurationRootNode

        Dictionary<Guid, TEntity> IConfigurationRootNode.GetEntities<TEntity>()
        {
            // Returns a new empty dictionary on every call, whatever TEntity is.
            return new Dictionary<Guid, TEntity>();
        }

        ReadOnlyCollection<ConfigurationView> IConfigurationRootNode.AvailableViews
        {
            get
            {
                // Only the Hardware view is offered; each read builds a new list.
                return new List<ConfigurationView> { ConfigurationView.Hardware }.AsReadOnly();
            }
        }

        ReadOnlyCollection<DeviceType> IConfigurationRootNode.AvailableDeviceTypes
        {
            get
            {
                return new List<DeviceType>().AsReadOnly();
            }
        }

        ReadOnlyCollection<DataType> IConfigurationRootNode.AvailableDataTypes
        {
            get
            {
                return new List<DataType>().AsReadOnly();
            }
        }

        public ReadOnlyCollection<string> AvailableEventNames
        {
            get
            {
                return new List<string>().AsReadOnly();
            }
        }

        /// <summary>
        /// Nodes that are not a ConfigurationNode are ignored; the rest go to the protected
        /// override, which changes nothing and adds nothing to modifiedObjects.
        /// </summary>
        void IConfigurationRootNode.RemoveReference(IConfigurationNode objToRemove, List<IConfigurationNode> modifiedObjects)
        {
            var configNode = objToRemove as ConfigurationNode;

            if (configNode != null)
            {
                RemoveReference(configNode, modifiedObjects);
            }
        }

        #endregion

        #endregion

        #region Validation

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Runs after the base checks and adds an activation error under the given id when
            // ServerIdentifier is null.
            this.ValidateProperty(c => c.ServerIdentifier, ValidationResultLevel.ActivationError, new Guid("aaab24b2-e6a3-482a-ad9b-3c28d589ec18"), "ServerIdentifier", new NotNullValidator<ModbusServer, ServerIdentifier>(), results);
        }
        #endregion

        #region Children
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Only data mappings are reported as children; the two interfaces are not.
            children.AddRange(DataMappings);
        }
        #endregion

        #region References
        protected override void RemoveReference(ConfigurationNode objectToRemove, List<IConfigurationNode> modifiedObjects)
        {
        }

        #endregion

        /// <summary>
        /// Runs once before the type is first used and fills PersistanceDefinition. Each entry
        /// pairs a persisted name with a getter and a setter; the collection entries call Add and
        /// Remove on the existing instance, which is why both instance constructors create
        /// DataMappings and DefaultUnits.
        /// </summary>
        static ModbusServer()
        {
            var persistanceName = "IxneTec.ModbusServer";
            var property = new IPropertyDefinition<ModbusServer>[]
               {
                   new ObjectDefinition<ModbusServer, ServerIdentifier>("ServerIdentifier", s => s.ServerIdentifier, (s, d) => s.ServerIdentifier = d, true),
                   new ObjectDefinition<ModbusServer, int>("SlaveId", s => s.SlaveId, (s, d) => s.SlaveId = d, true),
                   new ObjectDefinition<ModbusServer, int>("LantariaActiveConfigurationRevision", s => s.LantariaActiveConfigurationRevision, (s, d) => s.LantariaActiveConfigurationRevision = d, true),
                   new ObjectDefinition<ModbusServer, Rectifier>("PhaseRectifier", s => s.PhaseRectifier, (s, d) => s.PhaseRectifier = d, true),
                   new ObjectDefinition<ModbusServer, Duration>("UpdateRate", s => s.UpdateRate, (s, d) => s.UpdateRate = d, true),
                   new ObjectDefinition<ModbusServer, Duration>("DataValidity", s => s.DataValidity, (s, d) => s.DataValidity = d, true),
                   new CollectionDefinition<ModbusServer, DataMapping>("DataMappings", n => n.DataMappings,(n, v) => n.DataMappings.Add(v), (n, v) => n.DataMappings.Remove(v), true),
                   new ObjectDefinition<ModbusServer, NetworkInterface>("NetworkInterface", s => s.NetworkInterface, (s, d) => s.NetworkInterface = d, true),
                   new ObjectDefinition<ModbusServer, SerialInterface>("SerialInterface", s => s.SerialInterface, (s, d) => s.SerialInterface = d, true),
                   new ObjectDefinition<ModbusServer, ModbusInterface>("SelectedInterface", s => s.SelectedInterface, (s, d) => s.SelectedInterface = d, false),
                   new CollectionDefinition<ModbusServer, UnitPreference>("DefaultUnits", n => n.DefaultUnits, (n, v) => n.DefaultUnits.Add(v), (n, v) => n.DefaultUnits.Remove(v), true),
               };
            PersistanceDefinition = new PersistedElementDefinition<ModbusServer>(persistanceName, property, a => new ModbusServer(a), ConfigurationNode.PersistanceDefinition);
        }
    }
}
