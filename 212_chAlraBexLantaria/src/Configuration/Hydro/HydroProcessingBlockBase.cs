/*
 * Models a processing block that sits in a DAQ board slot and reports the generator processing
 * block node type. It holds its settings as named property values, keeps a slot collection of
 * layers, and exposes an optional flux probe. Both constructors call Initialize to create the
 * layer collection and subscribe to its changes, and only the parameterless one fills in default
 * values. Whenever Layers is replaced, HandleAfterNewValueSet moves the subscription to the new
 * collection, so added layer slots keep reaching HandleLayerAdded. GetEntities and GetChildren
 * both walk the layers and then the flux probe.
 */
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;

	using ch.AlraBex.Lantaria.Common.Configuration;
	using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
	using ch.AlraBex.Lantaria.Common.Configuration.Slots;
	using ch.AlraBex.Lantaria.Persistance.Definitions;
	using ch.AlraBex.Lantaria.Localization.Packages.Hydro;

	public abstract class HydroProcessingBlockBase : ServerProcessingBlock, ISlotCollectionsOwner
	{
        public static readonly RotationDirection[] AVAILABLE_NUMEROTATION_DIRECTIONS = {RotationDirection.Both, RotationDirection.Clockwise, RotationDirection.CounterClockwise};

		public abstract IHydroFluxProbe FluxProbe { get; }

        [LocalizedDisplayName(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AngleRefToNotchCW")]
        public abstract PhysicalValue ReferenceToNotchOffset { get; set; }
        
        /// <summary>
        /// Slot short names count from one, so the slot at index 0 is labelled with
        /// LayerSlotShortName formatted with 1.
        /// </summary>
        private static readonly UnlimitedSlotCollectionDescriptor _layersDescriptor = new UnlimitedSlotCollectionDescriptor
            { ShortName = n => string.Format(Localization.Packages.Hydro.Hydro.LayerSlotShortName, n + 1) };
        
        private static readonly TimeSpan _defaultUpdateRate = new TimeSpan(0, 0, 1);
        protected override TimeSpan DefaultUpdateRate
        {
			get { return _defaultUpdateRate; }
        }
        protected override ConfigurationNodeType NodeType {
			get { return HydroConfigurationNodeTypeProvider.GeneratorProcessingBlock; } 
		}

		/// <summary>
		/// Integer division drops a remainder, so 16 poles give 8 pairs and 15 poles give 7.
		/// </summary>
		[DependsOnProperty(nameof(PoleCount))]
		public int PolePairsCount {
			get { return PoleCount / 2; }
		}

        /// <summary>
        /// Stores the block in a DAQ board's Slots, wrapped in a Slot at index 0 and tagged with
        /// the HydroProcessingBlock hardware slot type.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroProcessingBlockBase> PersistanceDefinition = new PersistedElementDefinition<HydroProcessingBlockBase>()
            .DefinesParent<DAQBoardConfiguration>(f => f.Slots, x => new Slot(0) { Object = x }, xDaqBoard => HardwareSlotType.HydroProcessingBlock);
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override Uri Image
        {
            get
            {
                // A WPF pack URI that points at the image resource inside whichever assembly is
                // executing this code.
                return new Uri("pack://application:,,,/" + global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ";component/Resources/Hydro/hydro28x28.png");
            }
        }
        public SlotCollection<IHydroLayer> Layers {
			get { return GetValue<SlotCollection<IHydroLayer>>("Layers"); }
			set { SetValue(value,"Layers"); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "NumberingDirection")]
		public RotationDirection NumerotationDirection {
			get { return GetValue<RotationDirection>("NumerotationDirection"); }
			set { SetValue(value,"NumerotationDirection"); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "NominalAirGap")]
        public PhysicalValue NominalAirgap
        {
            get { return GetValue<PhysicalValue>("NominalAirgap"); }
            set { SetValue(value,"NominalAirgap"); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "NominalMagneticFlux")]
        public PhysicalValue NominalMagneticFlux
        {
            get { return GetValue<PhysicalValue>("NominalMagneticFlux"); }
            set { SetValue(value,"NominalMagneticFlux"); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "MaximumAirGap")]
        public PhysicalValue MaximalAirgap
        {
            get { return GetValue<PhysicalValue>("MaximalAirgap"); }
            set { SetValue(value,"MaximalAirgap"); }
        }

		[DependsOnProperty(nameof(Frequency))]
		[DependsOnProperty(nameof(PoleCount))]
		public float NominalSpeed
		{
			get {
				// Returns 0 instead of dividing by zero when there is no frequency or no poles.
				if (Frequency == null || PoleCount == 0) {
					return 0; 
				}
				// Synchronous speed in rpm, 120·f/p: 60 Hz with 16 poles gives 2·60/16·60 = 450.
				return 2.0f * Frequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz) / PoleCount * 60.0f;
            }
        }

        public PhysicalValue AutoReferenceToNotchOffset {
			// Builds zero radians expressed in the default angle unit, so the value is zero
			// whatever unit is configured.
			get { return new PhysicalValue(new PhysicalValue(0, SystemUnitsProvider.Units.Radian).ConvertValueTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit), SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit); }
        }
        
        [LocalizedDisplayName(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "LineFrequency")]
		public PhysicalValue Frequency
		{
			get { return GetValue<PhysicalValue>("Frequency"); }
			set { SetValue(value,"Frequency"); }
		}

        [LocalizedDisplayName(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "PoleCount")]
		public int PoleCount {
			get { return GetValue<int>("PoleCount"); }
			set { SetValue(value,"PoleCount"); }
		}

        /// <summary>
        /// Builds a new one-element array on each read, holding only Layers.
        /// </summary>
        public IReadOnlyList<ISlotCollection> SlotCollections => new[] { Layers };

		protected HydroProcessingBlockBase()
		{
			Initialize();

			// These defaults give a nominal speed of 450 with 8 pole pairs.
			PoleCount = 16;
			Frequency = new PhysicalValue(60, SystemUnitsProvider.Units.Hertz);
			NumerotationDirection = RotationDirection.Both;
			// Falls back to millimetres when no default airgap unit is set, so the 15 and 30 mm
			// defaults are shown in the display unit.
			var airGapUnit = SystemUnitsProvider.PhysicalQuantities.Airgap.DefaultUnit ?? SystemUnitsProvider.Units.Millimeter;
			NominalAirgap = new PhysicalValue(15f, SystemUnitsProvider.Units.Millimeter).ConvertTo(airGapUnit);
			MaximalAirgap = new PhysicalValue(30f, SystemUnitsProvider.Units.Millimeter).ConvertTo(airGapUnit);
			NominalMagneticFlux = new PhysicalValue(1f, SystemUnitsProvider.Units.Tesla);
		}

		/// <summary>
		/// Sets no defaults and only creates the layer collection, so the other properties keep
		/// whatever values they are later given.
		/// </summary>
		protected HydroProcessingBlockBase(Guid id)
			: base(id)
		{
			Initialize();
		}
		
        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities) {

			// A null Layers is treated as empty, and only active layers contribute entities.
			foreach (IHydroLayer layer in Layers?.ActiveElements ?? Enumerable.Empty<IHydroLayer>()) {
                layer.GetEntities(entities);
			}
			((IHydroDataEntityParent)FluxProbe)?.GetEntities(entities);
		}
		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			// Moves the change subscription from the old collection to the new one, so a replaced
			// collection stops calling back into this block.
			if (propertyName == nameof(Layers))
			{
				var previousCollection = previousValue as SlotCollection<IHydroLayer>;
				if (previousCollection != null)
					previousCollection.CollectionChanged -= OnLayersCollectionChanged;
				var slotCollection = newValue as SlotCollection<IHydroLayer>;
				if (slotCollection != null)
				{
					// Reapplies the shared descriptor so that slot naming stays consistent on any
					// collection assigned from outside.
					slotCollection.Descriptor = _layersDescriptor;
					// Removing before adding keeps a single subscription when the same collection
					// is assigned twice.
					slotCollection.CollectionChanged -= OnLayersCollectionChanged;
					slotCollection.CollectionChanged += OnLayersCollectionChanged;
				}
			}
		}
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            children.AddRange(Layers);
            if (FluxProbe != null) {
				children.Add(FluxProbe);
			}
        }

        /// <summary>
        /// Hook for derived blocks that runs once for each layer added to the collection; it does
        /// nothing by default.
        /// </summary>
        protected virtual void HandleLayerAdded(IHydroLayer hydroLayer)
        {
        }

        void Initialize()
        {
            Layers = new SlotCollection<IHydroLayer>(_layersDescriptor);
            // The setter may already have subscribed through HandleAfterNewValueSet, so removing
            // first keeps exactly one handler.
            Layers.CollectionChanged -= OnLayersCollectionChanged;
            Layers.CollectionChanged += OnLayersCollectionChanged;
        }

        void OnLayersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Only Add actions are handled, and each new Slot passes its Object, which may be
                // null, to HandleLayerAdded.
                e.NewItems.OfType<Slot<IHydroLayer>>().ForEach(s => HandleLayerAdded(s.Object));
            }
        }
	}
}
