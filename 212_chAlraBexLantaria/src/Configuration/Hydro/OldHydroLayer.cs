/*
 * OldHydroLayer is a configuration node for a hydro layer that owns a set of probes, a pole gap
 * group, layer-level data entities, alarm state entities and an optional machinery layer. It finds
 * its processing block through its parent slot and reads pole count, generator and flux probe from
 * that block. The pole-count constructor builds a default layer, while the Guid constructor leaves
 * empty collections for the persistence factory to fill through the property definitions built in
 * the static constructor. Probe collection changes are forwarded as SinglePointsChanged, and
 * sampling details are read from the first active probe that has a waveform.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// OldHydroLayer configuration node.
    /// </summary>
    public class OldHydroLayer : ConfigurationNode, IHydroLayer, IMultiPoint, ISupportAutoNaming, IPoleGapGroupOwner,
            IAlarmStateEntityOwner
    {
        /// <summary>
        /// Number of probes that the pole-count constructor creates in InitializeDefaultValues.
        /// </summary>
        private const int DEFAULT_PROBE_COUNT = 4;

        /// <summary>
        /// Backing field for MachineryLayer; the setter keeps this field and the layer's
        /// HardwareLayer back-reference paired.
        /// </summary>
        private HydroMachineryLayer _machineryLayer;

        /// <summary>
        /// Assigned once in the static constructor and returned by ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<OldHydroLayer> PersistanceDefinition;
        
        /// <summary>
        /// Raised by OnProbesCollectionChanged, which both constructors attach to the probe
        /// collection that Initialize creates.
        /// </summary>
        public event EventHandler SinglePointsChanged;

        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.Layer;
        
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Replacing the collection through this setter does not move the CollectionChanged
        /// handler, so SinglePointsChanged follows only the collection hooked in the constructor.
        /// </summary>
        public ItemCollection<OldHydroProbe> Probes
        {
            get { return this.GetValue<ItemCollection<OldHydroProbe>>("Probes"); }
            set { this.SetValue(value, "Probes"); }
        }

        IEnumerable<IHydroProbe> IHydroLayer.Probes { get { return Probes; } }

        public HydroMachineryLayer MachineryLayer
        {
            get { return _machineryLayer; }
            
            // A null value only detaches the old layer; a non-null value is bound back to this
            // layer and handed to the input channels of the probes present at that moment.
            set
            {
                if (_machineryLayer != null)
                    _machineryLayer.HardwareLayer = null;
                
                _machineryLayer = value;

                if (_machineryLayer != null)
                {
                    _machineryLayer.HardwareLayer = this;

                    // Only probes already in the collection are updated, so probes added
                    // afterwards keep whatever AssociatedMachineryNode their channel had.
                    foreach (IPoint item in Probes.Where(p => p.InputChannel != null).Select(p => p.InputChannel))
                    {
                        item.AssociatedMachineryNode = _machineryLayer;
                    }
                }
            }
        }

        public IPoint Point
        {
            get { return this; }
        }

        public int PointCount
        {
            // Taken from the first probe whether or not it is active, so a layer with probes of 8
            // and 12 points reports 8, and an empty layer reports 0.
            get
            {
                OldHydroProbe firstCompatibleProbe = Probes.FirstOrDefault();
                return firstCompatibleProbe != null ? firstCompatibleProbe.PointCount : 0;
            }
        }

        public IEnumerable<ILantariaEntity> SourcesEntities
        {
            get
            {
                // Collects the active rotor entities of active probes only; inactive probes
                // contribute nothing even if their entities are active.
                List<HydroRotorDataEntity> probeEntities = Probes.Where(p => p.IsActive)
                    .SelectMany(p => p.HydroDataEntities.OfType<HydroRotorDataEntity>().Where(e => e.IsActive))
                    .ToList();

                // The flux probe entities are added only when the block's flux probe exists and is
                // active; the layer must sit under a processing block for this read.
                IHydroFluxProbe hydroFluxProbe = ProcessingBlock.FluxProbe;
                if (hydroFluxProbe != null && hydroFluxProbe.IsActive)
                {
                    probeEntities.AddRange(ProcessingBlock.OldFluxProbe.HydroDataEntities.OfType<HydroRotorDataEntity>().Where(e => e.IsActive));
                }

                return probeEntities;
            }
        }

        public HydroPoleGapGroup PoleGapGroup
        {
            get { return GetValue<HydroPoleGapGroup>("PoleGapGroup"); }
            set { SetValue(value, "PoleGapGroup"); }
        }

        public ConfigurationNodeType InnerNodeType => NodeType;

        public MachineryConfigurationNode AssociatedMachineryNode
        {
            // Returns null when the layer is not under a processing block; assignments are ignored
            // because the association is derived from the block.
            get { return ProcessingBlock?.Generator; }
            set {}
        }

        public IEnumerable<ISinglePoint> SinglePoints =>
            Probes.Select(p => p.Point).OfType<ISinglePoint>();

        public PointType PointType => PointType.MultiPoint;
        
        public string PointName
        {
            // The point name mirrors the node name and the setter discards values.
            get { return Name; }
            set { }
        }

        [DependsOnProperty("Parent")]
        public ISlot Slot
        {
            get { return GetValue<ISlot>("ParentSlot"); }
        }

        [DependsOnProperty("Parent")]
        public OldHydroProcessingBlock ProcessingBlock
        {
            get
            {
                // Walks slot, owning collection, owner; any missing link or an owner of another
                // type yields null.
                return GetValue<ISlot>("ParentSlot")?.OwningCollection?.Owner as OldHydroProcessingBlock;
            }
        }

        HydroProcessingBlockBase IHydroLayer.ProcessingBlock { get { return ProcessingBlock; } }
        
        public ItemCollection<HydroDataEntity> HydroDataEntities
        {
            get { return GetValue<ItemCollection<HydroDataEntity>>("HydroDataEntities"); }
            set { SetValue(value, "HydroDataEntities"); }
        }

        public int SortIndex { get; set; }

        public LantariaObservableCollection<ILantariaStateEntity> StateEntities
        {
            get { return GetValue<LantariaObservableCollection<ILantariaStateEntity>>("StateEntities"); }
            set { SetValue<LantariaObservableCollection<ILantariaStateEntity>>(value, "StateEntities"); }
        }

        public OldHydroLayer(int poleCount)
        {
            // Collections must exist before InitializeDefaultValues adds probes and data entities
            // to them.
            Initialize();
            
            InitializeDefaultValues(poleCount);

            // init pole gap group
            this.PoleGapGroup = new HydroPoleGapGroup(poleCount, Properties.Resources.LayerPoleGap);

            // Adds the single alarm state entity that a new layer starts with.
            CreateStateEntities();
        }

        /// <summary>
        /// Used by the persistence factory. It creates empty collections and hooks the probe
        /// collection handler, so probes, pole gap group, machinery layer and state entities are
        /// expected to come from the persisted properties.
        /// </summary>
        public OldHydroLayer(Guid id)
            : base(id)
        {
            Initialize();
            Probes.CollectionChanged += OnProbesCollectionChanged;
        }

        public override string GetName(ConfigurationView configurationView)
        {
            // In the Hardware view the node name is used; other views use PointName, which
            // currently returns the same Name.
            return configurationView.Equals(ConfigurationView.Hardware) ? Name : PointName;
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // A probe is unbound from the machinery node through its input channel before removal,
            // so the channel does not keep pointing at this layer's machinery.
            if (objToRemove is OldHydroProbe probe && Probes != null && Probes.Contains(probe))
            {
                if (probe.InputChannel != null)
                {
                    probe.InputChannel.AssociatedMachineryNode = null;
                }

                Probes.Remove(probe);

                // The layer is recorded once as modified, however many references are removed in
                // the same pass.
                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }
            else if (objToRemove is HydroDataEntity dataEntity && HydroDataEntities != null && HydroDataEntities.Contains(dataEntity))
            {
                HydroDataEntities.Remove(dataEntity);

                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }

            // The base is called in every case, including when neither branch matched.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public bool CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return false;
        }

        public Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity
        {
            // Fills a fresh dictionary through the overload below, keyed by entity Id.
            Dictionary<Guid, TEntity> entities = new Dictionary<Guid, TEntity>();

            GetEntities(entities);

            return entities;
        }

        public void GetEntities<T>(Dictionary<Guid, T> entities) where T : class, IDataEntity
        {
            // Order is layer entities, then pole gap group entities, then each probe's;
            // Dictionary.Add throws ArgumentException if the same Id is reached twice.
            foreach (T entity in HydroDataEntities.OfType<T>())
            {
                entities.Add(entity.Id, entity);
            }

            if (PoleGapGroup?.HydroDataEntities != null)
            {
                foreach (T entity in PoleGapGroup.HydroDataEntities.OfType<T>())
                {
                    entities.Add(entity.Id, entity);
                }
            }

            foreach (OldHydroProbe probe in Probes)
            {
                probe.GetEntities(entities);
            }
        }
        
        /// <summary>
        /// Provides all OldHydroLayer data entities i.e. PoleGapGroup data entities and layer data entities.
        /// </summary>
        public IEnumerable<HydroDataEntity> GetLayerEntities()
        {
            // Union drops duplicates by default equality, so an entity present in both sets is
            // returned once.
            return HydroDataEntities.Union(PoleGapGroup.HydroDataEntities);
        }

        public IEnumerable<IHydroPoleDataEntity> GetPoleDataEntities()
        {
            return PoleGapGroup.HydroDataEntities;
        }

        public HydroProcessingBlockBase GetProcessingBlock()
        {
            return ProcessingBlock;
        }

        public IScalarDataEntity GetSpeedReference()
        {
            // The same selection rule, first active probe with a waveform, is used by the two
            // sampling getters below; with none, all three return null.
            OldHydroProbe firstValidProbe = Probes.FirstOrDefault(p => p.IsActive && p.Waveform != null);

            return firstValidProbe != null ? HydroAdapter.GetSpeedReference(firstValidProbe.Waveform) : null;
        }

        public ISamplingSettings GetSamplingSettings()
        {
            return Probes.FirstOrDefault(p => p.IsActive && p.Waveform != null)?.Waveform?.Sampling;
        }

        public PhysicalValue GetSamplingDuration()
        {
            return Probes.FirstOrDefault(p => p.IsActive && p.Waveform != null)?.Waveform?.SamplingDuration;
        }

        public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            // Always null; callers must handle a missing dictionary.
            return null;
        }

        public void UpdatePoleDataEntities()
        {
            // The layer's group and every probe's group are resized to the block's current
            // PoleCount, so the layer must be under a processing block.
            PoleGapGroup.UpdatePoleDataEntities(ProcessingBlock.PoleCount);

            if (Probes != null)
            {
                foreach (OldHydroProbe probe in Probes)
                {
                    probe.PoleGapGroup.UpdatePoleDataEntities(ProcessingBlock.PoleCount);
                }
            }
        }

        public void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity)
        {
            // Delegates removal to the root node; the list of modified nodes it fills is discarded
            // here.
            Root.RemoveReference(dateEntity, new List<IConfigurationNode>());
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            PointValidationHelper.Validate(this, results);

            // Counts active probes and checks the count against the range 1 to 16; a layer whose
            // probes are all inactive yields 0 and gets an ActivationError on Probes.
            ConfigurationValidable.ValidateProperty<OldHydroLayer, int>(this, l => l.Probes.Where(p => p.IsActive).Count(p => p.IsActive), ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.LayerMaxProbes, nameof(Probes), new RangeValidator<OldHydroLayer, int>(1, true, 16, true), results);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Probes are cloned before MachineryLayer is assigned, so the setter's loop binds the
            // cloned probes' input channels to the cloned machinery layer.
            if (sourceNode is OldHydroLayer layer)
            {
                foreach (OldHydroProbe probe in layer.Probes)
                {
                    this.Probes.Add(cloneManager.GetClone<OldHydroProbe>(probe));
                }
                
                PoleGapGroup = cloneManager.GetClone<HydroPoleGapGroup>(layer.PoleGapGroup);

                // Probes and data entities are appended to this node's existing collections, not
                // substituted for them.
                IsDisabled = layer.IsDisabled;

                MachineryLayer = cloneManager.GetClone<HydroMachineryLayer>(layer.MachineryLayer);

                foreach (HydroDataEntity entity in layer.HydroDataEntities)
                {
                    this.HydroDataEntities.Add(cloneManager.GetClone<HydroDataEntity>(entity));
                }

                SortIndex = layer.SortIndex;
            }
        }

        public override void RenewIds()
        {
            base.RenewIds();
            // The machinery layer is not returned by GetChildren, so its Ids are renewed here
            // explicitly.
            MachineryLayer?.RenewIds();
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // The full child list includes state entities but not the machinery layer;
            // StateEntities is assumed non-null.
            if (HydroDataEntities != null)
            {
                children.AddRange(HydroDataEntities);
            }

            children.AddRange(StateEntities);

            if (Probes != null)
            {
                children.AddRange(Probes);
            }

            if (PoleGapGroup != null)
            {
                children.Add(PoleGapGroup);
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            // The Hardware view omits state entities; any other view yields no children from this
            // override.
            if (Equals(view, ConfigurationView.Hardware))
            {
                if (HydroDataEntities != null)
                {
                    children.AddRange(HydroDataEntities);
                }

                if (Probes != null)
                {
                    children.AddRange(Probes);
                }

                if (PoleGapGroup != null)
                {
                    children.Add(PoleGapGroup);
                }
            }
        }
        
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);

            // set parent
            parents.Add(ProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Every view except Machinery reports the processing block as parent; the Machinery
            // view defers to the base implementation.
            if (!view.Equals(ConfigurationView.Machinery))
            {
                return ProcessingBlock;
            }
            return base.GetParent(view);
        }

        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // For each data entity that owns states, takes its alarm state entity; ToList
            // snapshots the result so later collection changes do not affect it.
            return HydroDataEntities.OfType<IAlarmStateEntityOwner>()
                .Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            return HydroDataEntities.SelectMany(e => e.Alarms).ToList();
        }

        protected override void GetDataEntities(HashSet<IDataEntity> entities, List<Guid> doneNodes)
        {
            // doneNodes prevents this layer from being gathered twice, while the HashSet ignores
            // entities already collected through other nodes.
            if (doneNodes.Contains(Id)) { return; }

            GetEntities<IDataEntity>().Values.ForEach(e => entities.Add(e));
            doneNodes.Add(Id);
        }

        private void Initialize()
        {
            HydroDataEntities = new ItemCollection<HydroDataEntity>();
            Probes = new ItemCollection<OldHydroProbe>();
            StateEntities = new LantariaObservableCollection<ILantariaStateEntity>();
        }

        private void CreateStateEntities()
        {
            this.StateEntities.Add(new LantariaAlarmStateEntity());
        }
        
        private void InitializeDefaultValues(int poleCount)
        {
            // The handler is attached before the default probes are added, so adding each of the
            // four probes raises SinglePointsChanged. The id-based constructor attaches the
            // handler separately.
            Probes.CollectionChanged += OnProbesCollectionChanged;

            // The machinery layer is set while Probes is still empty, so the setter's channel loop
            // touches no probes here.
            MachineryLayer = new HydroMachineryLayer();

            for (int i = 0; i < DEFAULT_PROBE_COUNT; i++)
            {
                Probes.Add(new OldHydroProbe(poleCount));
            }

            CreateInitialLayerDataEntities();
            
            SortIndex = 5;
        }

        private void CreateInitialLayerDataEntities()
        {
            // Each factory call produces a new entity, so every layer gets its own default data
            // entity instances.
            foreach (Func<HydroDataEntity> factoryMethod in HydroGlobalProvider.DefaultLayerDataEntities)
            {
                HydroDataEntity entity = factoryMethod();
                HydroDataEntities.Add(entity);
            }
        }

        private void OnProbesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The event carries no details of the change; subscribers re-read SinglePoints.
            SinglePointsChanged?.Invoke(this, EventArgs.Empty);
        }
        
        static OldHydroLayer()
        {
            // The id string names this element type in the persistence definition.
            string id = "OldHydroLayer";

            // Loading goes through these add and set delegates, so persisted probes pass through
            // Probes.Add and raise SinglePointsChanged, and the machinery layer passes through the
            // MachineryLayer setter.
            IPropertyDefinition<OldHydroLayer>[] properties =
            {
                new CollectionDefinition<OldHydroLayer, OldHydroProbe>("Probes", l => l.Probes, (l, v) => l.Probes.Add(v), (l, v) => l.Probes.Remove(v), areItemsOwned: true),
                new ObjectDefinition<OldHydroLayer, HydroPoleGapGroup>("PoleGapGroup", l => l.PoleGapGroup, (l, v) => l.PoleGapGroup = v, isOwned: true),
                new CollectionDefinition<OldHydroLayer, HydroDataEntity>("HydroDataEntities", l => l.HydroDataEntities, (l, v) => l.HydroDataEntities.Add(v), (l, v) => l.HydroDataEntities.Remove(v), areItemsOwned: true),
                new ObjectDefinition<OldHydroLayer, HydroMachineryLayer>("MachineryLayer", l => l.MachineryLayer, (l, v) => l.MachineryLayer = v, isOwned: true),
                new ObjectDefinition<OldHydroLayer, int>("SortIndex", l => l.SortIndex, (l, v) => l.SortIndex = v, isOwned: true),
                new CollectionDefinition<OldHydroLayer, ILantariaStateEntity>("StateEntities", l => l.StateEntities, (l, v) => l.StateEntities.Add(v), (l, v) => l.StateEntities.Remove(v), areItemsOwned: true)
            };

            // The factory uses the Guid constructor, which creates empty collections for the
            // loaded values, and the base ConfigurationNode definition is passed in alongside
            // these properties.
            PersistanceDefinition = new PersistedElementDefinition<OldHydroLayer>(id, properties, (Guid i) => new OldHydroLayer(i), ConfigurationNode.PersistanceDefinition);
        }
    }
}
