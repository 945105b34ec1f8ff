/*
 * Holds the OPC server settings of the root configuration node and turns a plant configuration
 * into the tree of OPC nodes to publish. Scalar settings live in the base node's named value store
 * through GetValue and SetValue, while units, mapping exceptions, published types and the two view
 * configurations are plain collections and objects. The static persistence definition maps these
 * to stored elements and rebuilds instances through the id constructor. GenerateOpcTree walks each
 * enabled view recursively, filters nodes by activity, level and data type, and then prunes and
 * finalizes one shared root node. Cloning starts from a default instance that CopyTo overwrites,
 * and ValidateNode reports activation errors for out-of-range settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.OpcServer.Configuration
{
    [Serializable]
    public class OpcServerConfiguration : ConfigurationNode, IConfigurationRootNode, ICloneable<OpcServerConfiguration>
    {
        private ServerIdentifier _server;

        #region Properties

        /// <summary>
        /// Describes how each setting is stored and restored: every entry pairs a stored name with
        /// a getter and a setter. Instances are created by the id constructor, and the base
        /// ConfigurationNode definition is chained for inherited properties. Dictionary entries are
        /// written through the indexer, so a repeated key overwrites the earlier value instead of
        /// throwing. The two access flags are stored as "IsLiveDataAccessActivated" and
        /// "IsHistoricalDataAccessActivated", not under their property names, so renaming the
        /// properties leaves the stored names unchanged, but editing these strings changes which
        /// stored names are read.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcServerConfiguration> PersistanceDefinition =
            new(nameof(OpcServerConfiguration), new IPropertyDefinition<OpcServerConfiguration>[]
            {
                new ObjectDefinition<OpcServerConfiguration, PublishedMachineryViewConfiguration>(nameof(PublishedMachineryView),
                    n => n.PublishedMachineryView, (n, v) => n.PublishedMachineryView = v, true),

                new ObjectDefinition<OpcServerConfiguration, PublishedHardwareViewConfiguration>(
                    nameof(PublishedHardwareView),
                    n => n.PublishedHardwareView, (n, v) => n.PublishedHardwareView = v, true),

                new DictionaryDefinition<OpcServerConfiguration, string, UnitConfiguration>(nameof(Units),
                    n => n.Units, (n, o, v) => n.Units[o] = v, (n, k) => n.Units.Remove(k)),

                new DictionaryDefinition<OpcServerConfiguration, string, MappingExceptionConfiguration>(nameof(MappingExceptions),
                    n => n.MappingExceptions, (n, o, v) => n.MappingExceptions[o] = v, (n, k) => n.MappingExceptions.Remove(k)),

                new CollectionDefinition<OpcServerConfiguration, PublishableType>(nameof(PublishedTypes),
                    n => n.PublishedTypes, (n, v) => n.PublishedTypes.Add(v), (n, v) => n.PublishedTypes.Remove(v), true),

                new ObjectDefinition<OpcServerConfiguration, TimeSpan>(nameof(UpdateRate), n => n.UpdateRate,
                    (n, v) => n.UpdateRate = v, true),

                new ObjectDefinition<OpcServerConfiguration, bool>(nameof(PublishDisableElement), n => n.PublishDisableElement,
                    (n, v) => n.PublishDisableElement = v, true),

                new ObjectDefinition<OpcServerConfiguration, Rectifier>(nameof(PhaseRectifier), n => n.PhaseRectifier,
                    (n, v) => n.PhaseRectifier = v, true),

                new ObjectDefinition<OpcServerConfiguration, ServerIdentifier>(nameof(ServerIdentifier), n => n.ServerIdentifier,
                    (n, v) => n.ServerIdentifier = v, true),

                new ObjectDefinition<OpcServerConfiguration, bool>("IsLiveDataAccessActivated", n => n.LiveDataAccessEnabled,
                    (n, v) => n.LiveDataAccessEnabled = v, true),

                new ObjectDefinition<OpcServerConfiguration, bool>("IsHistoricalDataAccessActivated", n => n.HistoricalDataAccessEnabled,
                    (n, v) => n.HistoricalDataAccessEnabled = v, true)
            },
            id => new OpcServerConfiguration(id),
            ConfigurationNode.PersistanceDefinition, null);

        /// <summary>
        /// The node always reports the root node type, and Clone passes this type to the clone
        /// manager.
        /// </summary>
        public override ConfigurationNodeType Type => ConfigurationNodeTypeProvider.Root;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Keyed by the physical quantity's system name. The parameterless constructor fills it
        /// with one default unit per quantity in the selected preferences set.
        /// </summary>
        public Dictionary<string, UnitConfiguration> Units { get; } = new Dictionary<string, UnitConfiguration>();
        public Dictionary<string, MappingExceptionConfiguration> MappingExceptions { get; } = new Dictionary<string, MappingExceptionConfiguration>();
        public PublishedMachineryViewConfiguration PublishedMachineryView { get; private set; } = new PublishedMachineryViewConfiguration();
        public PublishedHardwareViewConfiguration PublishedHardwareView { get; private set; } = new PublishedHardwareViewConfiguration();

        /// <summary>
        /// Scalar settings below are held in the base class value store under their property names,
        /// so the string passed to GetValue must match the one passed to SetValue.
        /// </summary>
        public bool LiveDataAccessEnabled
        {
            get { return GetValue<bool>(nameof(LiveDataAccessEnabled)); }
            set { SetValue(value, nameof(LiveDataAccessEnabled)); }
        }

        public bool HistoricalDataAccessEnabled
        {
            get { return GetValue<bool>(nameof(HistoricalDataAccessEnabled)); }
            set { SetValue(value, nameof(HistoricalDataAccessEnabled)); }
        }

        public TimeSpan UpdateRate
        {
            get { return GetValue<TimeSpan>(nameof(UpdateRate)); }
            set { SetValue(value, nameof(UpdateRate)); }
        }

        public bool PublishDisableElement
        {
            get { return GetValue<bool>(nameof(PublishDisableElement)); }
            set { SetValue(value, nameof(PublishDisableElement)); }
        }

        public Rectifier PhaseRectifier
        {
            get { return GetValue<Rectifier>(nameof(PhaseRectifier)); }
            set { SetValue(value, nameof(PhaseRectifier)); }
        }
        public ServerIdentifier ServerIdentifier
        {
            get { return GetValue<ServerIdentifier>(nameof(ServerIdentifier)); }
            set { SetValue(value, nameof(ServerIdentifier)); }
        }

        /// <summary>
        /// Assigned only in the constructors. The persistence definition and CopyTo mutate this
        /// list in place rather than replacing it.
        /// </summary>
        public List<PublishableType> PublishedTypes { get; }

        #endregion

        #region ILantariaConfiguration Members

        DateTime IConfigurationRootNode.LastModification { get; set; }

        /// <summary>
        /// Only the hardware view is offered, and a new read-only list is built on each access.
        /// </summary>
        ReadOnlyCollection<ConfigurationView> IConfigurationRootNode.AvailableViews => new List<ConfigurationView>
        {
            ConfigurationView.Hardware
        }.AsReadOnly();

        /// <summary>
        /// This node exposes no device types, no data types and no event names; each getter returns
        /// a fresh empty list.
        /// </summary>
        ReadOnlyCollection<DeviceType> IConfigurationRootNode.AvailableDeviceTypes => new List<DeviceType>(0).AsReadOnly();

        ReadOnlyCollection<DataType> IConfigurationRootNode.AvailableDataTypes => new List<DataType>(0).AsReadOnly();

        #endregion

        #region ISupportsEventNaming Members

        public ReadOnlyCollection<string> AvailableEventNames => new List<string>(0).AsReadOnly();

        #endregion

        #region Constructor

        /// <summary>
        /// Builds a configuration with defaults: units from the current physical quantity
        /// preferences, a one-second update rate, phase rectification, variables as the only
        /// published type, and live data access on. Clone also uses this constructor before
        /// overwriting the values.
        /// </summary>
        public OpcServerConfiguration()
        {
            // Create default units for physical quantities
            if (Units == null || Units.Count == 0)
            {
                Units = new Dictionary<string, UnitConfiguration>();
                // One entry per preference, so two preferences sharing a quantity system name
                // would make Add throw on the duplicate key.
                foreach (PhysicalQuantityPreferences pref in LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet.Preferences)
                {
                    Units.Add(pref.Quantity.SystemName, new UnitConfiguration { PhysicalQuantity = pref.Quantity, Unit = pref.Quantity.DefaultUnit });
                }
            }
            // One second passes the validation minimum of 500 ms.
            UpdateRate = TimeSpan.FromSeconds(1);
            PhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            PublishDisableElement = false;
            PublishedTypes = new List<PublishableType> { PublishableType.Variables };
            LiveDataAccessEnabled = true;
        }

        /// <summary>
        /// Used by the persistence factory. It sets no units, update rate or rectifier, and leaves
        /// PublishedTypes empty so that stored items can be added without duplicating a default
        /// entry; live access still starts enabled.
        /// </summary>
        public OpcServerConfiguration(Guid id)
            : base(id)
        {
            PublishedTypes = new List<PublishableType>();
            LiveDataAccessEnabled = true;
        }

        #endregion

        #region Tree Genaration

        /// <summary>
        /// Both enabled views feed the same root node, so their branches end up side by side. Root
        /// post-processing then runs in a fixed order: empty branches are pruned first, conflicting
        /// paths are determined on the pruned tree, conflicts are removed only on request, and
        /// properties are built last on the final shape. The root itself is not returned, only its
        /// children.
        /// </summary>
        public IEnumerable<OpcTreeNode> GenerateOpcTree(LantariaConfiguration configuration, bool excludeConflictingNodes = false)
        {
            RootOpcTreeNode rootNode = new RootOpcTreeNode();
            if (PublishedMachineryView.PublishView)
            {
                GenerateOpcTree(PublishedMachineryView, configuration, rootNode);
            }
            if (PublishedHardwareView.PublishView)
            {
                GenerateOpcTree(PublishedHardwareView, configuration, rootNode);
            }
            rootNode.RemoveNodeWithoutMeasurments();
            rootNode.UpdateConflictingPath();

            if (excludeConflictingNodes)
            {
                rootNode.RemoveConflictingNodes();
            }

            rootNode.BuildProperties();

            return rootNode.Children;
        }

        /// <summary>
        /// Depth-first walk. When the current node is published, it becomes the parent for its
        /// subtree. Otherwise parentNode stays unchanged, so the children of a skipped level attach
        /// to the nearest published ancestor. For example, with the machine level unpublished,
        /// points hang directly under their machine train.
        /// </summary>
        private void GenerateOpcTree(PublishedViewConfiguration view, IConfigurationNode currentNode, OpcTreeNode parentNode)
        {
            // Inactive nodes are skipped unless disabled elements are published, but their
            // children are still visited and may be published on their own.
            if (PublishDisableElement || currentNode.IsActive)
            {
                if (view.IsLevelPublished(currentNode) && IsPublishedType(currentNode))
                {
                    // The LantariaConfiguration node becomes a generic node named after the view's
                    // root level name. Every other node type is left to the factory, which also
                    // receives this configuration.
                    parentNode = currentNode is LantariaConfiguration
                        ? new GenericOpcTreeNode(currentNode, view.View, parentNode, view.RootLevelName)
                        : OpcTreeNodeFactory.CreateOpcTreeNode(view, currentNode, parentNode, this);                    
                }
            }

            foreach (IConfigurationNode childNode in currentNode.GetChildren(view.View))
            {
                GenerateOpcTree(view, childNode, parentNode);
            }
        }

        /// <summary>
        /// Decides from PublishedTypes whether a node may produce an OPC node. Non-data-entity
        /// nodes such as structural levels always pass.
        /// </summary>
        private bool IsPublishedType(IConfigurationNode configurationNode)
        {
            IDataEntity dataEntity = configurationNode as IDataEntity;
            if (dataEntity == null)
            {
                return true;
            }

            // Device and system data are published only when SystemData is selected, and they must
            // then also match another selected type. For example, {Variables} rejects a scalar
            // system entity, {Variables, SystemData} accepts it, and {SystemData} alone rejects it
            // because the switch below has no SystemData case.
            if (dataEntity.DataDomain == DataDomain.Device || dataEntity.DataDomain == DataDomain.System)
            {
                if (!PublishedTypes.Contains(PublishableType.SystemData))
                {
                    return false;
                }
            }

            // The first selected type that matches the entity's interface accepts it. Selected
            // types that match nothing, including SystemData, fall through to the final false.
            foreach (PublishableType publishableType in PublishedTypes)
            {
                switch (publishableType)
                {
                    case PublishableType.Variables:
                        // Variables cover scalar, phasor, vector and frequency line entities.
                        if (dataEntity is IScalarDataEntity || dataEntity is IPhasorDataEntity || dataEntity is IVectorDataEntity || dataEntity is IFrequencyLineDataEntity)
                        {
                            return true;
                        }
                        break;
                    case PublishableType.Waveforms:
                        if (dataEntity is IWaveformDataEntity)
                        {
                            return true;
                        }
                        break;
                    case PublishableType.Spectra:
                        if (dataEntity is ISpectrumDataEntity)
                        {
                            return true;
                        }
                        break;
                    case PublishableType.Orbits:
                        if (dataEntity is IOrbitDataEntity)
                        {
                            return true;
                        }
                        break;
                }
            }

            return false;
        }

        #endregion

        #region SeverityLevelProvider Members

        /// <summary>
        /// Delegates to the level itself; appendValue is passed through unchanged.
        /// </summary>
        public string GetSeverityName(SeverityLevel level, bool appendValue)
        {
            return level.GetName(appendValue);
        }

        public Color GetSeverityColor(SeverityLevel level)
        {
            return level.GetColor();
        }

        #endregion

        #region Cloneable Support

        /// <summary>
        /// Hides the base Clone so that callers receive the typed copy. It builds a clone manager
        /// for the root node type.
        /// </summary>
        public new OpcServerConfiguration Clone()
        {
            ConfigCloneManager cloneManager = new ConfigCloneManager(Type);
            return (OpcServerConfiguration)Clone(cloneManager);
        }

        public override object Clone(ConfigCloneManager cloneManager)
        {
            // The parameterless constructor first fills default units and settings, and CopyTo
            // then clears and replaces them with this instance's values.
            OpcServerConfiguration opcConfiguration = new OpcServerConfiguration();
            CopyTo(opcConfiguration);
            opcConfiguration._server = _server;
            return opcConfiguration;
        }

        #endregion

        #region ILantariaConfigRootNode Member

        /// <summary>
        /// Always refuses children; GetChildren likewise adds none. The OPC tree is built from the
        /// LantariaConfiguration passed to GenerateOpcTree, not from children of this node.
        /// </summary>
        public override bool AddChild(IConfigurationNode childObj)
        {
            return false;
        }

        /// <summary>
        /// Forwards only ConfigurationNode instances to the protected override, which does nothing,
        /// so modifiedObjects stays unchanged.
        /// </summary>
        void IConfigurationRootNode.RemoveReference(IConfigurationNode objToRemove, List<IConfigurationNode> modifiedObjects)
        {
            if (objToRemove is ConfigurationNode)
            {
                RemoveReference((ConfigurationNode)objToRemove, modifiedObjects);
            }
        }

        protected override void RemoveReference(ConfigurationNode objectToRemove, List<IConfigurationNode> modifiedObjects)
        {
        }

        /// <summary>
        /// Always a new empty dictionary, whatever entity type is requested.
        /// </summary>
        Dictionary<Guid, TEntity> IConfigurationRootNode.GetEntities<TEntity>()
        {
            return new Dictionary<Guid, TEntity>();
        }

        #endregion

        #region Validation

        /// <summary>
        /// Adds activation-level results on top of the base checks, each with its own fixed
        /// identifier and resource key.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The update rate must be at least 500 ms. The default of 1 s passes, while 250 ms
            // gives an activation error.
            this.ValidateProperty(c => c.UpdateRate, ValidationResultLevel.ActivationError, new Guid("6E9534E3-95F7-DE11-8BCA-001CC01B8FCF"),
                ResW.ID_KEY_OPC_UPDATE_RATE, new ComparisonValidator<OpcServerConfiguration, TimeSpan>(ComparisonOperator.GreaterOrEquals, TimeSpan.FromMilliseconds(500)),
                results);

            this.ValidateProperty(c => c.ServerIdentifier, ValidationResultLevel.ActivationError, new Guid("7B9534E3-95F7-DE11-8BCA-001CC01B8FCF"),
                ResW.ID_KEY_OPC_IDENTIFIER, new NotNullValidator<OpcServerConfiguration, ServerIdentifier>(),
                results);

            // At least one data type must be selected. Note that a selection of SystemData alone
            // passes this check yet publishes no data entities in IsPublishedType.
            this.ValidateProperty(c => c.PublishedTypes.Count, ValidationResultLevel.ActivationError, new Guid("669534E3-95F7-DE11-8BCA-001CC01B8FCF"),
                ResW.ID_KEY_OPC_DATA_TYPES_TO_PUBLISH, new ComparisonValidator<OpcServerConfiguration, int>(ComparisonOperator.Greater, 0),
                results);

            // Live access, historical access or both must be enabled; with both off the combined
            // value is false and fails the equality check against true.
            this.ValidateProperty(r => r.LiveDataAccessEnabled || r.HistoricalDataAccessEnabled,
                ValidationResultLevel.ActivationError, new Guid("5C9534E3-95F7-DE11-8BCA-001CC01B8FCF"), ResW.ID_KEY_OPC_DATA_ACCESS_OPTIONS,
                new EquatableValidator<OpcServerConfiguration, bool>(true),
                results);
        }

        #endregion

        #region Clone

        /// <summary>
        /// Copies scalar settings directly, replaces the target's published types, and fills units
        /// and mapping exceptions with cloned values, so editing the copy's entries leaves this
        /// instance untouched. A copy target of any other type receives only the base class values.
        /// </summary>
        protected override void CopyTo(ConfigurationNode copy)
        {
            base.CopyTo(copy);

            if (copy is OpcServerConfiguration)
            {
                OpcServerConfiguration opcConfiguration = (OpcServerConfiguration)copy;
                opcConfiguration.UpdateRate = UpdateRate;
                opcConfiguration.PublishDisableElement = PublishDisableElement;
                opcConfiguration.PhaseRectifier = PhaseRectifier;
                opcConfiguration.ServerIdentifier = ServerIdentifier;
                opcConfiguration.LiveDataAccessEnabled = LiveDataAccessEnabled;
                opcConfiguration.HistoricalDataAccessEnabled = HistoricalDataAccessEnabled;
                opcConfiguration.PublishedTypes.Clear();
                opcConfiguration.PublishedTypes.AddRange(PublishedTypes);

                opcConfiguration.Units.Clear();
                foreach (KeyValuePair<string, UnitConfiguration> unitPair in Units)
                {
                    opcConfiguration.Units.Add(unitPair.Key, unitPair.Value.Clone());
                }

                opcConfiguration.MappingExceptions.Clear();
                foreach (KeyValuePair<string, MappingExceptionConfiguration> exceptionPair in MappingExceptions)
                {
                    opcConfiguration.MappingExceptions.Add(exceptionPair.Key, exceptionPair.Value.Clone());
                }

                // View settings are copied field by field into the target's existing view objects,
                // so a level flag added to a view configuration must also be copied here, or
                // clones will lose it.
                opcConfiguration.PublishedMachineryView.RootLevelName = PublishedMachineryView.RootLevelName;
                opcConfiguration.PublishedMachineryView.PublishRootLevel = PublishedMachineryView.PublishRootLevel;
                opcConfiguration.PublishedMachineryView.PublishFacilityLevel = PublishedMachineryView.PublishFacilityLevel;
                opcConfiguration.PublishedMachineryView.PublishMachineTrainLevel = PublishedMachineryView.PublishMachineTrainLevel;
                opcConfiguration.PublishedMachineryView.PublishMachineLevel = PublishedMachineryView.PublishMachineLevel;
                opcConfiguration.PublishedMachineryView.PublishMachineComponentLevel = PublishedMachineryView.PublishMachineComponentLevel;
                opcConfiguration.PublishedMachineryView.PublishPointLevel = PublishedMachineryView.PublishPointLevel;

                opcConfiguration.PublishedHardwareView.RootLevelName = PublishedHardwareView.RootLevelName;
                opcConfiguration.PublishedHardwareView.PublishRootLevel = PublishedHardwareView.PublishRootLevel;
                opcConfiguration.PublishedHardwareView.PublishDeviceLevel = PublishedHardwareView.PublishDeviceLevel;
                opcConfiguration.PublishedHardwareView.PublishProcessingBlockLevel = PublishedHardwareView.PublishProcessingBlockLevel;
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        #endregion
    }
}
