/*
 * Holds the settings of one hydro processing block as a configuration node: a single flux probe
 * slot, the machine component, the reference-to-notch offset, bandwidth, point count and seventeen
 * measurement enable flags. Each value is read and written through GetValue and SetValue under its
 * own GlobalDD property id. The persistence definition maps five of these properties for storage,
 * and GetValidationRules adds warning rules for airgaps, flux, offset, sampling settings, speed
 * references and bandwidth on top of the base rules. Helper methods walk the layers and the flux
 * probe to switch measurement data entities on or off and to add or remove flux layer data
 * entities when the flux probe slot changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Hydro;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Processing block used for hydroelectric machines.
    /// </summary>
    [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.Hydro), "HydroProcessingBlockDefaultName")]
    public class HydroProcessingBlock : HydroProcessingBlockBase
    {
        #region Private fields

        /// <summary>
        /// Lower bound of the reference-to-notch offset window, in degrees. It is passed to the
        /// range rule in GetValidationRules together with the 360-degree upper bound below.
        /// </summary>
        private static readonly PhysicalValue _minRefNotchOffset = new PhysicalValue(0.0f, SystemUnitsProvider.Units.Degree);

        private static readonly PhysicalValue _maxRefNotchOffset = new PhysicalValue(360.0f, SystemUnitsProvider.Units.Degree);

        /// <summary>
        /// Slot layout for the flux probe collection: one descriptor covering the integer range 0
        /// to 0, with slots typed as FluxProbe. The name lambda shows the zero-based index as
        /// one-based, so slot 0 is formatted with 1 into the localized default name. The built
        /// collection is keyed by HydroFluxProbeSlotId.
        /// </summary>
        private static readonly FixedSizeCollectionDescriptor _fluxProbesDescriptors
            = new FixedSizeCollectionDescriptor(new[] { new Tuple<ch.AlraBex.Lantaria.Common.Configuration.Range.IntegerRange, SlotDescriptor>(new ch.AlraBex.Lantaria.Common.Configuration.Range.IntegerRange(0, 0), new SlotDescriptor(HydroConfigurationNodeTypeProvider.FluxProbe, i => string.Format(Localization.Packages.Hydro.Hydro.HydroFluxProbeSlot_DefaultName, i + 1))) }, GlobalDD.HydroFluxProbeSlotId);
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HydroProcessingBlock()
        {
            // Must run first, because it creates the FluxProbes collection that FluxProbe and
            // SlotCollections read.
            Initialize();

            // Turns every measurement enable flag on, so a newly created block starts with all
            // seventeen measurements enabled.
            InitializeMeasurements();

            IsAutoNaming = true;
            // Starts with the base class's automatic offset value instead of leaving the stored
            // offset unset.
            ReferenceToNotchOffset = AutoReferenceToNotchOffset;
            Bandwidth = new PhysicalValue(2.5f, SystemUnitsProvider.Units.Kilohertz, true);
            // 8192 is one of the entries in SUPPORTED_POINT_COUNT_VALUES.
            PointCount = 8192;
        }

        /// <summary>
        /// Identity-preserving constructor: it builds only the flux probe slot collection. The
        /// measurement flags, naming mode, offset, bandwidth and point count are not assigned here,
        /// so until something sets them they read back whatever GetValue yields for an unset id.
        /// </summary>
        public HydroProcessingBlock(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion

        #region Persistance Definition

        /// <summary>
        /// Node type reported for this block, taken from the hydro node type provider.
        /// </summary>
        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.GeneratorProcessingBlock;

        /// <summary>
        /// Persistence mapping under the generator processing block element id and version 6. Each
        /// AddProperty pairs a property definition with a getter and a setter lambda, covering
        /// FluxProbes, MachineComponent, ReferenceToNotchOffset, Bandwidth and PointCount. The
        /// measurement enable flags are not listed in this chain.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroProcessingBlock> PersistanceDefinition
            = new PersistedElementDefinition<HydroProcessingBlock>(
                ConfigurationElementIds.GeneratorProcessingBlockElementId,
                ElementVersions.HydroProcessingBlockVersion_6)
                .AddProperty(PropertyDefinitions.FluxProbesElement,
                    p => p.FluxProbes,
                    (p, v) => p.FluxProbes = v)
                .AddProperty(PropertyDefinitions.MachineComponentInformationElement,
                    p => p.MachineComponent,
                    (p, v) => p.MachineComponent = v)
                .AddProperty(
                    PropertyDefinitions.ReferenceToNotchOffset,
                    p => p.ReferenceToNotchOffset,
                    (p, v) => p.ReferenceToNotchOffset = v)
                .AddProperty(
                    PropertyDefinitions.HydroBandwidth,
                    p => p.Bandwidth,
                    (p, v) => p.Bandwidth = v)
                .AddProperty(
                    PropertyDefinitions.HydroPointCount,
                    p => p.PointCount,
                    (p, v) => p.PointCount = v);

        /// <summary>
        /// Returns the shared static definition, so every instance hands the persistence layer the
        /// same mapping object.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion

        #region Slot Collections

        /// <summary>
        /// Flux probe slots stored in the property store. Assigning a new collection replaces the
        /// one built by Initialize.
        /// </summary>
        public SlotCollection<HydroFluxProbe> FluxProbes
        {
            get => GetValue<SlotCollection<HydroFluxProbe>>(GlobalDD.HydroFluxProbeSlotPropertyId);
            set => SetValue(value, GlobalDD.HydroFluxProbeSlotPropertyId);
        }

        /// <summary>
        /// The single active flux probe, or null when FluxProbes is null or has no active element.
        /// SingleOrDefault throws InvalidOperationException if more than one element is active, and
        /// every caller of FluxProbe in this class inherits that behaviour.
        /// </summary>
        public override IHydroFluxProbe FluxProbe => FluxProbes?.ActiveElements.SingleOrDefault();
        #endregion

        #region Public properties

        /// <summary>
        /// Machine component this block measures. GetMachineOrMachineTrainSpeedReference reads it
        /// to find a speed reference.
        /// </summary>
        public IAirGapMachineComponent MachineComponent
        {
            get => GetValue<IAirGapMachineComponent>(GlobalDD.TemporaryMachineComponentPropertyId);
            set => SetValue(value, GlobalDD.TemporaryMachineComponentPropertyId);
        }

        /// <summary>
        /// Sealed, so derived types cannot change how the offset is stored. The validation rules
        /// warn when the value falls outside the 0 to 360 degree window.
        /// </summary>
        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AngleRefToNotchCW")]
        public override sealed PhysicalValue ReferenceToNotchOffset
        {
            get => GetValue<PhysicalValue>(GlobalDD.ReferenceToNotchOffsetPropertyId);
            set => SetValue(value, GlobalDD.ReferenceToNotchOffsetPropertyId);
        }

        /// <summary>
        /// Checked by the allowed-values rule in GetValidationRules against SUPPORTED_FREQUENCIES.
        /// </summary>
        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "Bandwidth")]
        public PhysicalValue Bandwidth
        {
            get => GetValue<PhysicalValue>(GlobalDD.HydroBandwidthPropertyId);
            set => SetValue(value, GlobalDD.HydroBandwidthPropertyId);
        }

        /// <summary>
        /// Number of points. The listed supported values are 4096, 8192 and 16384.
        /// </summary>
        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "PointCount")]
        public int PointCount
        {
            get => GetValue<int>(GlobalDD.HydroPointCountPropertyId);
            set => SetValue(value, GlobalDD.HydroPointCountPropertyId);
        }

        /// <summary>
        /// Builds a new array on each read: the base class's slot collections first, then
        /// FluxProbes last. If FluxProbes is null, the array ends with a null entry.
        /// </summary>
        public IReadOnlyList<ISlotCollection> SlotCollections => base.SlotCollections.Concat(new[] { FluxProbes }).ToArray();

        #region Measurements

        /// <summary>
        /// Each enable flag below is stored under its own property id. Its property name, via
        /// nameof, is also a key in _enabledPropertyToMeasurementType.
        /// </summary>
        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_GapPerPole")]
        public bool IsAirgapGapPerPoleMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapGapPerPoleMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapGapPerPoleMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_MaximumGap")]
        public bool IsAirgapMaximumGapMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapMaximumGapMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapMaximumGapMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_AverageGap")]
        public bool IsAirgapAverageGapMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapAverageGapMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapAverageGapMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_MinimumGap")]
        public bool IsAirgapMinimumGapMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapMinimumGapMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapMinimumGapMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_RotorEccentricity")]
        public bool IsAirgapRotorEccentricityMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapRotorEccentricityMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapRotorEccentricityMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_RotorEllipticity")]
        public bool IsAirgapRotorEllipticityMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapRotorEllipticityMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapRotorEllipticityMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_RotorCircularity")]
        public bool IsAirgapRotorCircularityMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapRotorCircularityMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapRotorCircularityMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_StatorEccentricity")]
        public bool IsAirgapStatorEccentricityMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapStatorEccentricityMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapStatorEccentricityMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_StatorEllipticity")]
        public bool IsAirgapStatorEllipticityMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapStatorEllipticityMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapStatorEllipticityMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "AirGapMeasurement_StatorCircularity")]
        public bool IsAirgapStatorCircularityMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroAirgapStatorCircularityMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroAirgapStatorCircularityMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "FluxMeasurement_FluxPerPole")]
        public bool IsFluxGapPerPoleMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroFluxGapPerPoleMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroFluxGapPerPoleMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "FluxMeasurement_MaximumFlux")]
        public bool IsFluxMaximumGapMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroFluxMaximumGapMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroFluxMaximumGapMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "FluxMeasurement_AverageFlux")]
        public bool IsFluxAverageGapMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroFluxAverageGapMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroFluxAverageGapMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "FluxMeasurement_MinimumFlux")]
        public bool IsFluxMinimumGapMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroFluxMinimumGapMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroFluxMinimumGapMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "FluxMeasurement_TotalHarmonicDistortion")]
        public bool IsFluxTotalHarmonicDistortionMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroFluxTotalHarmonicDistortionMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroFluxTotalHarmonicDistortionMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "FluxMeasurement_CorrelationCoefficient")]
        public bool IsFluxCorrelationCoefficientMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroFluxCorrelationCoefficientMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroFluxCorrelationCoefficientMeasurementEnabledPropertyId);
        }

        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Hydro.HydroProcessingBlock), "FluxMeasurement_MaximumCorrelationDistance")]
        public bool IsFluxMaximumCorrelationDistanceMeasurementEnabled
        {
            get => GetValue<bool>(GlobalDD.IsHydroFluxMaximumCorrelationDistanceMeasurementEnabledPropertyId);
            set => SetValue(value, GlobalDD.IsHydroFluxMaximumCorrelationDistanceMeasurementEnabledPropertyId);
        }

        /// <summary>
        /// Maps each enable flag's property name to the measurement identifiers it governs. Using
        /// nameof keeps the keys in step with property renames. For example,
        /// "IsAirgapMaximumGapMeasurementEnabled" maps to
        /// AirgapLayerAndProbeMaximumGapMeasurementsId.
        /// UpdateIsDisabledPropertyOfMeasurementsInLayersAndProbes looks entries up here.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<Guid>> _enabledPropertyToMeasurementType = new Dictionary<string, IEnumerable<Guid>>
        {
            { nameof(IsAirgapGapPerPoleMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeGapPerPoleMeasurementsId },
            { nameof(IsAirgapMaximumGapMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeMaximumGapMeasurementsId },
            { nameof(IsAirgapAverageGapMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeAverageGapMeasurementsId },
            { nameof(IsAirgapMinimumGapMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeMinimumGapMeasurementsId },
            { nameof(IsAirgapRotorEccentricityMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeRotorEccentricityMeasurementsId },
            { nameof(IsAirgapRotorEllipticityMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeRotorEllipticityMeasurementsId },
            { nameof(IsAirgapRotorCircularityMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeRotorCircularityMeasurementsId },
            { nameof(IsAirgapStatorEccentricityMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeStatorEccentricityMeasurementsId },
            { nameof(IsAirgapStatorEllipticityMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeStatorEllipticityMeasurementsId },
            { nameof(IsAirgapStatorCircularityMeasurementEnabled), HydroGlobalProvider.AirgapLayerAndProbeStatorCircularityMeasurementsId },
            { nameof(IsFluxGapPerPoleMeasurementEnabled), HydroGlobalProvider.FluxLayerAndProbeGapPerPoleMeasurementsId },
            { nameof(IsFluxMaximumGapMeasurementEnabled), HydroGlobalProvider.FluxLayerAndProbeMaximumGapMeasurementsId },
            { nameof(IsFluxAverageGapMeasurementEnabled), HydroGlobalProvider.FluxLayerAndProbeAverageGapMeasurementsId },
            { nameof(IsFluxMinimumGapMeasurementEnabled), HydroGlobalProvider.FluxLayerAndProbeMinimumGapMeasurementsId },
            { nameof(IsFluxTotalHarmonicDistortionMeasurementEnabled), HydroGlobalProvider.FluxLayerAndProbeTotalHarmonicDistortion },
            { nameof(IsFluxCorrelationCoefficientMeasurementEnabled), HydroGlobalProvider.FluxLayerCorrelationCoefficient },
            { nameof(IsFluxMaximumCorrelationDistanceMeasurementEnabled), HydroGlobalProvider.FluxLayerCorrelationDistance }
        };

        /// <summary>
        /// Sets each of the seventeen flags to true through its setter, so each value lands in the
        /// property store. In this class only the parameterless constructor calls it.
        /// </summary>
        private void InitializeMeasurements()
        {
            IsAirgapGapPerPoleMeasurementEnabled = true;
            IsAirgapMaximumGapMeasurementEnabled = true;
            IsAirgapAverageGapMeasurementEnabled = true;
            IsAirgapMinimumGapMeasurementEnabled = true;
            IsAirgapRotorEccentricityMeasurementEnabled = true;
            IsAirgapRotorEllipticityMeasurementEnabled = true;
            IsAirgapRotorCircularityMeasurementEnabled = true;
            IsAirgapStatorEccentricityMeasurementEnabled = true;
            IsAirgapStatorEllipticityMeasurementEnabled = true;
            IsAirgapStatorCircularityMeasurementEnabled = true;
            // The flags from this one down cover the flux measurements. The ones above cover the
            // airgap measurements.
            IsFluxGapPerPoleMeasurementEnabled = true;

            IsFluxMaximumGapMeasurementEnabled = true;
            IsFluxAverageGapMeasurementEnabled = true;
            IsFluxMinimumGapMeasurementEnabled = true;
            IsFluxTotalHarmonicDistortionMeasurementEnabled = true;
            IsFluxCorrelationCoefficientMeasurementEnabled = true;
            IsFluxMaximumCorrelationDistanceMeasurementEnabled = true;
        }
        #endregion
        #endregion

        #region Constants

        /// <summary>
        /// Built once at type initialisation: 50 and 60 are each wrapped as a PhysicalValue in
        /// kilohertz. The Bandwidth rule accepts only these values.
        /// </summary>
        public static readonly PhysicalValue[] SUPPORTED_FREQUENCIES = new[] { 50.0f, 60.0f }.Select(fmax => new PhysicalValue(fmax, SystemUnitsProvider.Units.Kilohertz)).ToArray();

        /// <summary>
        /// Point counts listed as supported.
        /// </summary>
        public static readonly int[] SUPPORTED_POINT_COUNT_VALUES = new[] { 4096, 8192, 16384 };
        #endregion

        #region ConfigurationNodeBase Abstract/virtual methods

        /// <summary>
        /// Adds the Hardware view at most once. The Contains check keeps repeated calls on the same
        /// list from adding duplicates, and views already in the list are left as they are.
        /// </summary>
        public override void GetViews(List<ConfigurationView> views)
        {
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        /// <summary>
        /// Returns the localized hydro processing block name, the same resource the class-level
        /// display name attribute points to.
        /// </summary>
        public override string GetDefaultName()
        {
            return Localization.Packages.Hydro.Hydro.HydroProcessingBlockDefaultName;
        }
        #endregion

        #region Utility methods

        /// <summary>
        /// Creates a fresh, empty slot collection from the static descriptor and stores it. A
        /// second call would replace the existing collection and its contents.
        /// </summary>
        private void Initialize()
        {
            FluxProbes = new SlotCollection<HydroFluxProbe>(_fluxProbesDescriptors);
        }

        /// <summary>
        /// Enables or disables every HydroDataEntity whose measurement identifier belongs to the
        /// given flag's set. IsDisabled is set to the negation of isEnabled, so passing false
        /// yields IsDisabled = true.
        /// </summary>
        private void UpdateIsDisabledPropertyOfMeasurementsInLayersAndProbes(bool isEnabled, string propertyName) {
            // An unknown property name throws KeyNotFoundException instead of silently doing
            // nothing.
            if (!_enabledPropertyToMeasurementType.TryGetValue(propertyName, out var measurementsIdentifiers)) {
                throw new KeyNotFoundException($"The property '{propertyName}' is not supported.");
            }

            // Entities come from GetEntities, and only those whose MeasurementIdentifier is in the
            // looked-up set are touched.
            foreach (var poleLayerOrProbe in GetEntities<HydroDataEntity>().Values.Where(entity => measurementsIdentifiers.Contains(entity.MeasurementIdentifier))) {
                // A pole-gap-group pole entity does not toggle itself. Its PoleGapGroup is
                // switched instead, so the whole group changes together.
                if (poleLayerOrProbe is HydroPoleGapGroupPoleDataEntity entity) {
                    entity.PoleGapGroup.IsDisabled = !isEnabled;
                } else {
                    poleLayerOrProbe.IsDisabled = !isEnabled;
                }
            }
        }

        /// <summary>
        /// Prefers the machine's speed reference and falls back to the machine train's. When
        /// MachineComponent is not a DescribedMachineComponent, both casts give null and the result
        /// is null.
        /// </summary>
        private IScalarDataEntity GetMachineOrMachineTrainSpeedReference() {
            return (MachineComponent as DescribedMachineComponent)?.Machine?.SpeedReference
                   ?? (MachineComponent as DescribedMachineComponent)?.MachineTrain.SpeedReference;
        }

        /// <summary>
        /// Asks each layer object that is a HydroLayer to refresh its pole data entities. Other
        /// layer types are skipped by the conditional call. The flux probe is refreshed last, if
        /// present.
        /// </summary>
        private void UpdatePoleDataEntities() {
            foreach (var layer in Layers.Select(slot => slot.Object)) {
                (layer as HydroLayer)?.UpdatePoleDataEntities();
            }

            FluxProbe?.UpdatePoleDataEntities();
        }

        /// <summary>
        /// Handler for changes to the flux probe slot's active elements. With an active flux probe,
        /// flux layer data entities are created on every HydroLayer; without one, they are removed.
        /// A change that leaves two active elements would throw here through FluxProbe.
        /// </summary>
        private void OnFluxProbesActiveElementsChanged(ISlotCollection sender, SlotCollectionActiveElementsChangedEventArgs args) {
            if (FluxProbe != null) {
                AddFluxLayerDataEntitiesFromLayers();
            } else {
                RemoveFluxLayerDataEntitiesFromLayers();
            }
        }

        /// <summary>
        /// Only layer objects of type HydroLayer are asked to create their initial flux layer data
        /// entities. Other objects are filtered out by OfType.
        /// </summary>
        private void AddFluxLayerDataEntitiesFromLayers() {
            foreach (var hydroLayer in Layers.Select(layer => layer.Object).OfType<HydroLayer>()) {
                hydroLayer.CreateInitialFluxLayerDataEntities();
            }
        }
        /// <summary>
        /// Counterpart of the method above: each HydroLayer drops its flux layer data entities.
        /// </summary>
        private void RemoveFluxLayerDataEntitiesFromLayers() {
            foreach (var hydroLayer in Layers.Select(layer => layer.Object).OfType<HydroLayer>()) {
                hydroLayer.RemoveFluxLayerDataEntities();
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Takes the base rule set and wraps it, together with this block's extra rules, in a new
        /// ValidationRuleSet keyed by GetType(), so a derived class is keyed by its runtime type.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var ruleSets = base.GetValidationRules();

            // Every extra rule is a warning. Where a rule has a trailing lambda returning bool, it
            // is a predicate on the block. For example, the maximal-over-nominal airgap comparison
            // passes pb.MaximalAirgap != null, and the speed-reference rules pass checks that a
            // speed reference exists.
            var extraRules = new List<IValidationRule>
                                 {
                                     new IsNotNullValidationRule<HydroProcessingBlock, PhysicalValue>(
                                         ValidationResultLevel.Warning, pb => pb.MaximalAirgap),
                                     new ValueComparisonValidationRule<HydroProcessingBlock>(
                                         ValidationResultLevel.Warning, 
                                         pb => pb.MaximalAirgap,
                                         pb => pb.NominalAirgap,
                                         ValueComparisonType.Greater,
                                         null,
                                         pb => pb.MaximalAirgap != null),
                                     new ValueComparisonValidationRule<HydroProcessingBlock>(
                                         ValidationResultLevel.Warning,
                                         pb => pb.NominalAirgap.Value,
                                         _ => 0f,
                                         ValueComparisonType.Greater),
                                     new ValueComparisonValidationRule<HydroProcessingBlock>(
                                         ValidationResultLevel.Warning,
                                         pb => pb.NominalMagneticFlux.Value,
                                         _ => 0f,
                                         ValueComparisonType.Greater,
                                         null,
                                         pb => {
                                             // The nominal magnetic flux check is tied to this
                                             // predicate, which holds only when a flux probe
                                             // exists and is active.
                                             var probe = pb.FluxProbe;
                                             return probe != null && probe.IsActive;
                                         }),
                                     new RangeValidationRule<HydroProcessingBlock, PhysicalValue>(
                                         ValidationResultLevel.Warning,
                                         pb => pb.ReferenceToNotchOffset,
                                         _minRefNotchOffset, 
                                         _maxRefNotchOffset, 
                                         true, 
                                         true),
                                     new ValueComparisonValidationRule<HydroProcessingBlock>(
                                         ValidationResultLevel.Warning,
                                         pb =>
                                             pb.Layers.Where(slot => slot.IsActive)
                                                 .SelectMany(slot => slot.Object.Probes)
                                                 .Where(p => p.IsActive && p.Waveform != null)
                                                 .Select(p => p.Waveform).AreAllSamplingModeEquals(),
                                         _ => true,
                                         ValueComparisonType.Equals,
                                         _ => Localization.Packages.Hydro.HydroProcessingBlock.AllProbesMustHaveTheSameSamplingSettings),
                                     new IsNotNullValidationRule<HydroProcessingBlock, IScalarDataEntity>(
                                         ValidationResultLevel.Warning,
                                         pb => pb.GetMachineOrMachineTrainSpeedReference(),
                                         _ => Base.MachineOrMachineTrainSpeedReferenceMustBeSet),
                                     new ValueComparisonValidationRule<HydroProcessingBlock>(
                                         ValidationResultLevel.Warning, 
                                         pb => pb.IsSpeedReferenceSetForAllWaveforms(),
                                         _ => true,
                                         ValueComparisonType.Equals,
                                         _ => Localization.Packages.Hydro.HydroProcessingBlock.AtLeastOneProbeDoesntHaveTheMachineSpeedReferenceAvailableInItsModule,
                                         pb => pb.GetMachineOrMachineTrainSpeedReference() != null),
                                     new ValueComparisonValidationRule<HydroProcessingBlock>(
                                         ValidationResultLevel.Warning,
                                         pb => pb.GetWaveformDataEntities().HaveSameReferenceSpeed(),
                                         _ => true,
                                         ValueComparisonType.Equals,
                                         _ => Localization.Packages.Hydro.HydroProcessingBlock.AllProbesMustHaveTheSameSpeedReference,
                                         pb => pb.GetMachineOrMachineTrainSpeedReference() != null && pb.IsSpeedReferenceSetForAllWaveforms()),
                                     new AllowedValuesValidationRule<HydroProcessingBlock, PhysicalValue>(
                                         ValidationResultLevel.Warning,
                                         pb => pb.Bandwidth,
                                         _ => SUPPORTED_FREQUENCIES)
                                 };

            // ToList produces a new list, so the rule set receives its own copy rather than the
            // list built above.
            var newRuleSets = extraRules.ToList();

            // The extra rules come first, and the base rule set is passed as the third argument.
            return new ValidationRuleSet(GetType(), newRuleSets, ruleSets);
        }

        /// <summary>
        /// Collects waveforms from active probes with a waveform in active layers, then appends the
        /// flux probe's waveform if there is one. The sampling-mode rule in GetValidationRules
        /// builds the same layer list but without the flux probe.
        /// </summary>
        private IEnumerable<IWaveformDataEntity> GetWaveformDataEntities()
        {
            var list = Layers.Where(slot => slot.IsActive)
                .SelectMany(slot => slot.Object.Probes)
                .Where(p => p.IsActive && p.Waveform != null)
                .Select(p => p.Waveform).ToList();
            // A missing flux probe or a flux probe without a waveform adds nothing, so the list
            // may hold only layer waveforms or be empty.
            if (FluxProbe != null && FluxProbe.Waveform != null)
            {
                list.Add(FluxProbe.Waveform);
            }
            return list;
        }

        /// <summary>
        /// True when every collected waveform has a speed reference. All returns true on an empty
        /// sequence, so with no waveforms at all the related validation rules see true.
        /// </summary>
        private bool IsSpeedReferenceSetForAllWaveforms()
        {
            return GetWaveformDataEntities().All(wf => wf.SpeedReference != null);
        }
        #endregion
    }
}
