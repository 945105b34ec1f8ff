/*
 * Models one layer of probes: a slot collection of probes, the layer's own data entities, a
 * pole/gap group and state entities, all stored through GetValue/SetValue and registered for
 * persistence. Both constructors run Initialize first, because the public constructor then fills
 * collections that Initialize creates. A handler on the current probe collection raises
 * SinglePointsChanged; it is attached in Initialize and moved to any replacement collection in
 * HandleAfterNewValueSet. Entity queries walk the layer, then its pole/gap group, then every
 * probe, and feed alarm lookups, child listing and data-entity collection. Validation warns when
 * fewer than four probes are active.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Localization.Packages.Hydro;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    using Hydro = ch.AlraBex.Lantaria.Localization.Packages.Hydro.Hydro;

    public partial class HydroLayer : ConfigurationNode, IHydroLayer, IConfigurationNodeChild
    {
        // For a computation to be valid there must be a minimum amount
        // of probes in a layer.
        private const int MIN_NUMBER_OF_PROBES_FOR_COMPUTATION = 4;

        /// <summary>
        /// Raised after every add or remove in whichever collection Probes currently holds, so
        /// listeners can re-read SinglePoints.
        /// </summary>
        public event EventHandler SinglePointsChanged;

        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.Layer;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Maps five persisted properties to their getters and setters. The two collections are
        /// restored by calling Add and Remove on the live collections, not by replacing them.
        /// Loaded layers are built through the Guid constructor, so the default entities of the
        /// public constructor are never created twice. The definition chains to ConfigurationNode's
        /// definition so base properties persist as well.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroLayer> PersistanceDefinition = new PersistedElementDefinition<HydroLayer>(
            "HydroLayer", // ObjectTypeName must be unique and should never change.
            new IPropertyDefinition<HydroLayer>[]
            {
                new ObjectDefinition<HydroLayer, SlotCollection<HydroProbe>>("Probes", n => n.Probes, (n, v) => n.Probes = v, true),
                new ObjectDefinition<HydroLayer, MachineComponentPointLocation>("LayerMachineryPosition", n => n.PointLocation, (n, v) => n.PointLocation = v, false),
                new CollectionDefinition<HydroLayer, HydroDataEntity>("HydroDataEntities", n => n.HydroDataEntities, (n, v) => n.HydroDataEntities.Add(v), (n, v) => n.HydroDataEntities.Remove(v), true),
                new ObjectDefinition<HydroLayer, HydroPoleGapGroup>("PoleGapGroup", (n) => n.PoleGapGroup, (n, v) => n.PoleGapGroup = v, true),
                new CollectionDefinition<HydroLayer, ILantariaStateEntity>("StateEntities", n => n.StateEntities, (n, v) => n.StateEntities.Add(v), (n, v) => n.StateEntities.Remove(v), true)
            },
            (id) => new HydroLayer(id),
            ConfigurationNode.PersistanceDefinition);

        /// <summary>
        /// Builds a new layer. Initialize must run first, because the two Create calls add into
        /// collections it creates. poleCount sizes the pole/gap group.
        /// </summary>
        public HydroLayer(int poleCount)
        {
            Initialize();

            PoleGapGroup = new HydroPoleGapGroup(poleCount, Properties.Resources.LayerPoleGap);
            CreateInitialLayerDataEntities();
            CreateStateEntities();
        }

        /// <summary>
        /// Used by the persistence factory. It only creates empty collections; the pole/gap group,
        /// data entities and state entities are then filled from stored data.
        /// </summary>
        internal HydroLayer(Guid id) : base(id)
        {
            Initialize();
        }

        private void CreateInitialLayerDataEntities()
        {
            // Each entry is a delegate. It is invoked once per layer, and its result is added to
            // this layer's collection.
            foreach (var dataEntity in HydroGlobalProvider.DefaultLayerDataEntities)
            {
                var dataEntityInstance = dataEntity();
                HydroDataEntities.Add(dataEntityInstance);
            }
        }

        private void Initialize()
        {
            Probes = new SlotCollection<HydroProbe>(_probesDescriptor);
            HydroDataEntities = new ItemCollection<HydroDataEntity>();

            // Subscribing here covers both constructors, so SinglePointsChanged fires for any add
            // or remove in the initial probe collection. A collection later assigned through the
            // Probes setter gets this handler in HandleAfterNewValueSet.
            Probes.CollectionChanged -= OnProbesCollectionChanged;
            // Removing the handler before adding it keeps at most one subscription even if this
            // collection already had it.
            Probes.CollectionChanged += OnProbesCollectionChanged;

            StateEntities = new LantariaObservableCollection<ILantariaStateEntity>();
        }

        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        private void OnProbesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SinglePointsChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Properties

        public SlotCollection<HydroProbe> Probes
        {
            get
            {
                return GetValue<SlotCollection<HydroProbe>>(nameof(Probes));
            }

            private set
            {
                SetValue(value, nameof(Probes));
            }
        }

        /// <summary>
        /// The interface exposes only active probes, while the public property returns every slot,
        /// including inactive ones.
        /// </summary>
        IEnumerable<IHydroProbe> IHydroLayer.Probes => Probes.ActiveElements;

        [DependsOnProperty(nameof(Parent))]
        public ISlot Slot => GetValue<ISlot>(nameof(Slot));

        [DependsOnProperty(nameof(Parent))]
        public new HydroProcessingBlock ProcessingBlock => GetValue<ISlot>(nameof(ProcessingBlock))?.OwningCollection?.Owner as HydroProcessingBlock;

        HydroProcessingBlockBase IHydroLayer.ProcessingBlock => ProcessingBlock;

        public MachineComponentPointLocation PointLocation
        {
            get
            {
                return GetValue<MachineComponentPointLocation>(nameof(PointLocation));
            }

            set
            {
                SetValue(value, nameof(PointLocation));
            }
        }

        public ConfigurationNodeType InnerNodeType => NodeType;

        /// <summary>
        /// Localized names for the three known layer positions. GetLayerDefaultName falls back to
        /// the generic name for any other descriptor.
        /// </summary>
        private static readonly Dictionary<MachineComponentPointLocationDescriptor, string> _layerNames = new Dictionary<MachineComponentPointLocationDescriptor, string>
        {
            { MachineComponentPointLocationProvider.TopLayer, Hydro.TopLayer },
            { MachineComponentPointLocationProvider.MiddleLayer, Hydro.MiddleLayer },
            { MachineComponentPointLocationProvider.BottomLayer, Hydro.BottomLayer }
        };

        public static string GetLayerDefaultName(MachineComponentPointLocationDescriptor machineComponentPointLocationDescriptor)
        {
            string name;
            if (!_layerNames.TryGetValue(machineComponentPointLocationDescriptor, out name))
            {
                name = Hydro.Layer;
            }

            return name;
        }

        /// <summary>
        /// Without an associated point location the generic layer name is used; otherwise the name
        /// comes from the location's descriptor.
        /// </summary>
        public override string GetDefaultName()
        {
            var machineryPosition = AssociatedMachineryNode as MachineComponentPointLocation;
            if (machineryPosition == null)
            {
                return Hydro.Layer;
            }

            return GetLayerDefaultName(machineryPosition.Descriptor);
        }

        public IPoint Point => this;

        public PointType PointType => PointType.MultiPoint;

        public string PointName
        {
            get { return Name; }
            set { }
        }

        [DependsOnProperty(nameof(PointLocation))]
        public MachineryConfigurationNode AssociatedMachineryNode
        {
            // Only a MachineComponentPointLocation can be stored; any other node type becomes null
            // through the "as" cast.
            get { return PointLocation; }
            set
            {
                PointLocation = value as MachineComponentPointLocation;
            }
        }

        /// <summary>
        /// Read from the first probe slot, active or not; 0 when the layer has no probes.
        /// </summary>
        public int PointCount => Probes.FirstOrDefault()?.Object.PointCount ?? 0;
        public IEnumerable<ILantariaEntity> SourcesEntities
        {
            get
            {
                // Keeps rotor entities only when the slot, the probe and the entity are all
                // active.
                var dataEntities = Probes.Where(slot => slot.IsActive && slot.Object.IsActive)
                    .SelectMany(p => p.Object.HydroDataEntities
                    .Where(hydroDataEntity => hydroDataEntity.IsActive)
                    .OfType<HydroRotorDataEntity>()).ToList();

                // Adds the processing block's flux probe rotor entities only when that flux probe
                // exists and is active. A new list is built on every read.
                if ((ProcessingBlock.FluxProbe?.IsActive ?? false))
                {
                    dataEntities.AddRange(ProcessingBlock.FluxProbe.HydroDataEntities.OfType<HydroRotorDataEntity>().Where(e => e.IsActive));
                }

                return dataEntities;
            }
        }

        public IEnumerable<IPoleGapGroup> GetPoleGapGroups()
        {
            // Wraps the single group of this layer in a one-element sequence.
            return Enumerable.Repeat(PoleGapGroup, 1);
        }

        #endregion

        #region DataEntities

        /// <summary>
        /// Contains hydro data entities used in the layer (e.g: Layer Raw Value, layer sampling settings)
        /// </summary>
        public ItemCollection<HydroDataEntity> HydroDataEntities
        {
            get
            {
                return GetValue<ItemCollection<HydroDataEntity>>(nameof(HydroDataEntities));
            }
            set
            {
                SetValue(value, nameof(HydroDataEntities));
            }
        }

        /// <summary>
        /// Layer rotor signature data entity, if any.
        /// </summary>
        public HydroDataEntity LayerRotorSignatureDataEntity
        {
            get
            {
                // SingleOrDefault returns null when no entity carries the rotor signature id and
                // throws when more than one does.
                return HydroDataEntities.SingleOrDefault(e => HydroGlobalProvider.DataEntityLayerRotorSignatureMeasurementId.Equals(e.MeasurementIdentifier));
            }
        }

        #endregion

        #region PoleGapGroup

        /// <summary>
        /// Group of pole/gap pair associated with the layer.
        /// </summary>
        public HydroPoleGapGroup PoleGapGroup
        {
            get
            {
                return GetValue<HydroPoleGapGroup>(nameof(PoleGapGroup));
            }
            set
            {
                SetValue(value, nameof(PoleGapGroup));
            }
        }

        #endregion

        #region State entities

        public LantariaObservableCollection<ILantariaStateEntity> StateEntities
        {
            get
            {
                return GetValue<LantariaObservableCollection<ILantariaStateEntity>>(nameof(StateEntities));
            }

            set
            {
                SetValue(value, nameof(StateEntities));
            }
        }

        /// <summary>
        /// From active probes only, keeps those points that implement ISinglePoint.
        /// </summary>
        public IEnumerable<ISinglePoint> SinglePoints => Probes.ActiveElements.Select(p => p.Point).OfType<ISinglePoint>();

        #endregion

        /// <summary>
        /// A new one-element array is built on every read.
        /// </summary>
        public IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[] { Probes };

        #region public method
        /// <summary>
        /// Adds this layer's entities of type T first, then the pole/gap group's, then each
        /// probe's, active or not. Dictionary.Add throws on a repeated Id, so an entity reached
        /// twice, or a dictionary that already holds one of these ids, makes the call fail.
        /// </summary>
        public void GetEntities<T>(Dictionary<Guid, T> entities) where T : class, IDataEntity
        {
            foreach (var e in HydroDataEntities.OfType<T>())
            {
                entities.Add(e.Id, e);
            }

            if (PoleGapGroup?.HydroDataEntities != null)
            {
                foreach (var e in PoleGapGroup.HydroDataEntities.OfType<T>())
                {
                    entities.Add(e.Id, e);
                }
            }

            foreach (var d in Probes.Select(slot => slot.Object))
            {
                d.GetEntities(entities);
            }
        }

        public HydroProcessingBlockBase GetProcessingBlock()
        {
            return ProcessingBlock;
        }

        public IScalarDataEntity GetSpeedReference()
        {
            // All three waveform getters pick the same probe: the first active slot whose probe
            // has a waveform. Each returns null when there is no such probe.
            var waveformProvider = Probes.FirstOrDefault(p => p.IsActive && p.Object.Waveform != null)?.Object;

            return waveformProvider != null ? HydroAdapter.GetSpeedReference(waveformProvider.Waveform) : null;
        }

        public ISamplingSettings GetSamplingSettings()
        {
            var wf = Probes.FirstOrDefault(p => p.IsActive && p.Object.Waveform != null)?.Object;

            return wf?.Waveform?.Sampling;
        }

        public PhysicalValue GetSamplingDuration()
        {
            var wf = Probes.FirstOrDefault(p => p.IsActive && p.Object.Waveform != null)?.Object;

            return wf?.Waveform?.SamplingDuration;
        }

        public IEnumerable<HydroDataEntity> GetLayerEntities()
        {
            // Union drops duplicates by default equality. PoleGapGroup is dereferenced without a
            // null check here.
            return HydroDataEntities.Union(PoleGapGroup.HydroDataEntities);
        }

        public IEnumerable<IHydroPoleDataEntity> GetPoleDataEntities()
        {
            return PoleGapGroup.HydroDataEntities;
        }

        public Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity
        {
            var entities = new Dictionary<Guid, TEntity>();
            // Builds a fresh dictionary, so the repeated-Id rule of the overload applies only to
            // entities reachable from this layer.
            GetEntities(entities);
            return entities;
        }

        public bool CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            // Returns true only for a point location whose component is an air-gap component; null
            // or any other node type gives false.
            return (configurationNode as MachineComponentPointLocation)?.MachineComponent is IAirGapMachineComponent;
        }

        public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            return null;
        }

        #endregion

        #region validation

        public override ValidationRuleSet GetValidationRules()
        {
            // Appends one warning rule to the inherited rule set. For example, 3 active probes
            // fail the "greater or equal 4" comparison and report WarningNotEnoughProbesInLayer.
            // Inactive slots are not counted.
            ValidationRuleSet validationRuleSet = base.GetValidationRules();

            var validationRules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<HydroLayer>(ValidationResultLevel.Warning, n => n.Probes.ActiveElements.Count(), _ => MIN_NUMBER_OF_PROBES_FOR_COMPUTATION, ValueComparisonType.GreaterOrEquals, _ => Hydro.WarningNotEnoughProbesInLayer)
            };

            return new ValidationRuleSet(GetType(), validationRules, validationRuleSet);
        }

        #endregion

        /// <summary>
        /// Shared by every layer and reapplied when Probes is replaced. Slot names are 1-based: the
        /// slot at index 0 is formatted with 1.
        /// </summary>
        private static readonly UnlimitedSlotCollectionDescriptor _probesDescriptor = new UnlimitedSlotCollectionDescriptor(
            new SlotDescriptor(HydroConfigurationNodeTypeProvider.Probe, (i) => string.Format(Hydro.ProbeSlotShortName, (i + 1)), null, null, true),
            Hydro.Probes);

        public void UpdatePoleDataEntities()
        {
            // A layer not attached to a configuration root has no processing block to read the
            // pole count from, so it does nothing.
            if (Root == null)
            {
                return;
            }

            // Resizes the layer's pole/gap group and each probe's group, active or inactive, to
            // the processing block's pole count.
            PoleGapGroup.UpdatePoleDataEntities(ProcessingBlock.PoleCount);

            if (Probes != null)
            {
                foreach (var e in Probes.Select(slot => slot.Object))
                {
                    e.PoleGapGroup.UpdatePoleDataEntities(ProcessingBlock.PoleCount);
                }
            }
        }

        /// <summary>
        /// Adds the flux-layer default entities. RemoveFluxLayerDataEntities takes them out again
        /// by matching their measurement ids.
        /// </summary>
        public void CreateInitialFluxLayerDataEntities()
        {
            foreach (var dataEntity in HydroGlobalProvider.DefaultFluxLayerDataEntities)
            {
                var dataEntityInstance = dataEntity();
                HydroDataEntities.Add(dataEntityInstance);
            }
        }

        public void RemoveFluxLayerDataEntities()
        {
            // The matches are copied with ToList before removal, because removing from the live
            // collection while it is being enumerated would break the enumeration.
            foreach (var dataEntity in HydroDataEntities.Where(entity => HydroGlobalProvider.FluxLayerMeasurementsId.Contains(entity.MeasurementIdentifier)).ToList())
            {
                HydroDataEntities.Remove(dataEntity);
            }
        }

        public override void GetViews(List<ConfigurationView> views)
        {
            // The Hardware view is added at most once, however often this is called.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        #region IAlarmsSourceEntity

        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // Gathers static entities from the layer, its pole/gap group and every probe. It keeps
            // those that own an alarm state and returns each one's alarm state entity.
            return this.GetEntities<IStaticDataEntity>().Values.OfType<IAlarmStateEntityOwner>().Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            // Flattens the alarms of the same set of static entities into one list.
            return this.GetEntities<IStaticDataEntity>().Values.SelectMany(e => e.Alarms).ToList();
        }

        #endregion

        public void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity)
        {
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            // When Probes is replaced, for example during loading, the handler moves from the old
            // collection to the new one. The new collection also gets the shared descriptor, so
            // slot naming and typing match Initialize.
            if (propertyName == nameof(Probes))
            {
                var previousProbes = previousValue as SlotCollection<HydroProbe>;
                if (previousProbes != null)
                {
                    previousProbes.CollectionChanged -= OnProbesCollectionChanged;
                }

                var probes = newValue as SlotCollection<HydroProbe>;
                if (probes != null)
                {
                    probes.CollectionChanged -= OnProbesCollectionChanged;
                    probes.CollectionChanged += OnProbesCollectionChanged;
                    probes.Descriptor = _probesDescriptor;
                }
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Children are listed in this order: state entities, data entities, probe slots,
            // pole/gap group. StateEntities is the only one added without a null check.
            children.AddRange(StateEntities);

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

        protected override void GetDataEntities(HashSet<IDataEntity> entities, List<Guid> doneNodes)
        {
            // doneNodes keeps a node from being collected twice within one traversal. Entities
            // come through GetEntities, so a repeated Id within this layer still throws before
            // reaching the HashSet.
            if (doneNodes.Contains(Id))
            {
                return;
            }

            this.GetEntities<IDataEntity>().Values.ForEach(e => entities.Add(e));

            // mark it as done
            doneNodes.Add(Id);
        }
    }
}
