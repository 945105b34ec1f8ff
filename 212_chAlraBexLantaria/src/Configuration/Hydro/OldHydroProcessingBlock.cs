/*
 * Defines a hydro processing block that keeps a fixed set of layers and one optional flux probe,
 * and describes how it is persisted, cloned and validated. The persistence definition rebuilds it
 * from an id and three stored properties, on top of the base definition. A change to the pole
 * count is passed on to every layer and to the flux probe so their per-pole data keeps up.
 * Removing a referenced layer, probe or generator clears the matching field before the base class
 * runs. Validation adds activation errors for airgaps, probe waveforms, layer and probe presence,
 * and whether any generator uses this block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class OldHydroProcessingBlock : HydroProcessingBlockBase
    {
        /// <summary>
        /// Table strings looked up once per type load and passed as the property argument of
        /// several validation calls below.
        /// </summary>
        private static readonly string Nxt7854 = global::StringTable.Get(7854);

        private static readonly string Nxt7889 = global::StringTable.Get(7889);

        private static readonly string Nxt7893 = global::StringTable.Get(7893);

        /// <summary>
        /// Default names for the three layers made by the parameterless constructor, in top,
        /// middle, bottom order.
        /// </summary>
        private static readonly string[] _layersNames =
        {
            Properties.Resources.Layer_TopLayerName,
            Properties.Resources.Layer_MiddleLayerName,
            Properties.Resources.Layer_BottomLayerName
        };

        /// <summary>
        /// Stores the custom offset, the auto flag and the flux probe, and rebuilds instances
        /// through the id constructor. The base definition is chained last so its properties are
        /// handled as well.
        /// </summary>
        public static readonly PersistedElementDefinition<OldHydroProcessingBlock> PersistanceDefinition = new(
            nameof(OldHydroProcessingBlock),
            new IPropertyDefinition<OldHydroProcessingBlock>[]
            {
                new ObjectDefinition<OldHydroProcessingBlock, PhysicalValue>(
                    nameof(CustomReferenceToNotchOffset),
                    n => n.CustomReferenceToNotchOffset,
                    (n, v) => n.CustomReferenceToNotchOffset = v,
                    true),
                new ObjectDefinition<OldHydroProcessingBlock, bool>(
                    nameof(UseAutoReferenceToNotchOffset),
                    n => n.UseAutoReferenceToNotchOffset,
                    (n, v) => n.UseAutoReferenceToNotchOffset = v,
                    true),
                new ObjectDefinition<OldHydroProcessingBlock, OldHydroFluxProbe>(
                    nameof(OldFluxProbe),
                    n => n.OldFluxProbe,
                    (n, v) => n.OldFluxProbe = v,
                    true)
            },
            _ => new OldHydroProcessingBlock(_),
            HydroProcessingBlockBase.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public HydroGenerator Generator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the reference to the notch offset is automatically calculated based on
        /// the Hydro configuration.
        /// </summary>
        public bool UseAutoReferenceToNotchOffset { get; set; }

        /// <summary>
        /// Gets the supported flux probe update rates, i.e. how often a flux probe value is updated (in seconds).
        /// </summary>
        public static TimeSpan[] SupportedUpdateRates
        {
            get
            {
                // A new array is built on each call, so a caller that changes it does not change
                // what later callers get; the seven rates run from one second to one minute.
                return new[]
                {
                    TimeSpan.FromSeconds(1.0),
                    TimeSpan.FromSeconds(2.0),
                    TimeSpan.FromSeconds(5.0),
                    TimeSpan.FromSeconds(10.0),
                    TimeSpan.FromSeconds(20.0),
                    TimeSpan.FromSeconds(30.0),
                    TimeSpan.FromMinutes(1.0)
                };
            }
        }

        /// <summary>
        /// Gets or sets the flux probe.
        /// </summary>
        /// <value>The flux probe.</value>
        public OldHydroFluxProbe OldFluxProbe
        {
            // Stored through the base value store rather than a field, so setting it goes through
            // the base change handling, which ends in HandleAfterNewValueSet.
            get => GetValue<OldHydroFluxProbe>(nameof(OldFluxProbe));
            set => SetValue(value, nameof(OldFluxProbe));
        }

        /// <summary>
        /// Gets the flux probe.
        /// </summary>
        /// <value>The flux probe.</value>
        public override IHydroFluxProbe FluxProbe => OldFluxProbe;

        /// <summary>
        /// User defined reference to notch offset.
        /// </summary>
        public PhysicalValue CustomReferenceToNotchOffset { get; set; }

        /// <summary>
        /// Gets or sets the reference to notch offset.
        /// </summary>
        /// <value>The reference to notch offset.</value>
        public override PhysicalValue ReferenceToNotchOffset
        {
            // When the auto flag is on, the getter ignores the custom value. The setter always
            // writes the custom value and never clears the flag, so a value set while auto is on
            // only shows once the flag is turned off.
            get => UseAutoReferenceToNotchOffset ? AutoReferenceToNotchOffset : CustomReferenceToNotchOffset;
            set => CustomReferenceToNotchOffset = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OldHydroProcessingBlock"/> class.
        /// </summary>
        public OldHydroProcessingBlock()
        {
            // The custom offset starts as a copy of the auto value, so turning auto off later
            // begins from the same number instead of an unset value.
            CustomReferenceToNotchOffset = AutoReferenceToNotchOffset;
            UseAutoReferenceToNotchOffset = true;

            // Only this constructor creates the default layers; the id constructor used by the
            // persistence factory leaves the layer list as the base class makes it.
            InitializeLayers();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OldHydroProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The unique identifier of the current LANTARIA node</param>
        public OldHydroProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <inheritdoc/>
        public void UpdateFrequency(float freq)
        {
            // Writes into the existing Frequency object instead of replacing it, so Frequency must
            // not be null here.
            Frequency.Value = freq;
        }

        /// <inheritdoc/>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // A layer is removed only when it is among the active elements of the list; any other
            // layer falls through to the base call.
            if (objToRemove is OldHydroLayer layer && Layers != null && Layers.ActiveElements.Contains(layer))
            {
                Layers.Remove(layer);

                // The block is added to the modified list only once, even when several removals
                // touch it.
                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }
            else if (objToRemove is OldHydroFluxProbe fluxProbe && FluxProbe == fluxProbe)
            {
                // The input channel's link back to this machinery node is cleared before the probe
                // is dropped, so the channel does not keep pointing at a block that no longer
                // holds it.
                if (OldFluxProbe.InputChannel != null)
                {
                    OldFluxProbe.InputChannel.AssociatedMachineryNode = null;
                }

                OldFluxProbe = null;

                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }
            else if (objToRemove is HydroGenerator && Generator != null && Generator.Equals(objToRemove))
            {
                // The generator link is cleared without adding this block to the modified list.
                Generator = null;
            }

            // Runs for every object, also after one of the cases above matched, so base references
            // are cleaned too.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <inheritdoc/>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // A new pole count changes how many per-pole entries each layer and the flux probe
            // need.
            if (propertyName == nameof(PoleCount))
            {
                UpdateProbesPointCount();
            }
        }

        /// <inheritdoc/>
        protected override void HandleLayerAdded(IHydroLayer hydroLayer)
        {
            if (hydroLayer is OldHydroLayer oldHydroLayer)
            {
                // Only old-style layers are passed to the probe; the call is skipped when there is
                // no probe.
                OldFluxProbe?.HandleNewLayer(oldHydroLayer);
            }
        }

        /// <inheritdoc/>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base state is copied first; the rest applies only when the source has this same
            // type.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is not OldHydroProcessingBlock source)
            {
                return;
            }

            foreach (var layer in source.Layers.ActiveElements)
            {
                // Layers come from the clone manager rather than being created here, so other
                // cloned nodes that point at a source layer can be mapped to the same clone.
                Layers.Add(cloneManager.GetClone<IHydroLayer>(layer));
            }

            PoleCount = source.PoleCount;
            // Physical values are cloned so the copy and the source do not share mutable objects;
            // a null in the source stays null.
            Frequency = source.Frequency?.Clone();
            NominalAirgap = source.NominalAirgap?.Clone();
            NominalMagneticFlux = source.NominalMagneticFlux?.Clone();
            NumerotationDirection = source.NumerotationDirection;
            CustomReferenceToNotchOffset = source.CustomReferenceToNotchOffset?.Clone();
            UseAutoReferenceToNotchOffset = source.UseAutoReferenceToNotchOffset;
            MaximalAirgap = source.MaximalAirgap?.Clone();
        }

        /// <inheritdoc/>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The nominal airgap must be above zero; NominalAirgap must not be null here, because
            // its Value is read directly.
            ConfigurationValidable.ValidateProperty(
                this,
                r => r.NominalAirgap.Value,
                ValidationResultLevel.ActivationError,
                nameof(NominalAirgap),
                new ComparisonValidator<OldHydroProcessingBlock, float>(ComparisonOperator.Greater, 0f),
                results);

            // Only waveforms of active probes on active layers are checked for synchronization;
            // probes with no waveform are skipped.
            ConfigurationValidable.ValidateProperty(
                this,
                hpb => hpb.Layers
                          .ActiveElements
                          .Where(l => l.IsActive)
                          .SelectMany(l => l.Probes)
                          .Where(p => p.IsActive && p.Waveform != null)
                          .Select(p => p.Waveform),
                ValidationResultLevel.ActivationError,
                HydroValidationResultMessageProvider.CardNotSynchronizedError,
                Nxt7889,
                Singleton<SynchronizedValidator<OldHydroProcessingBlock, IWaveformDataEntity>>.Instance,
                results);

            // Fails only when there are no active layer elements and no flux probe at all; either
            // one alone is enough.
            ConfigurationValidable.ValidateProperty(
                this,
                hpb => hpb.Layers.ActiveElements.Any() || hpb.FluxProbe != null,
                ValidationResultLevel.ActivationError,
                HydroValidationResultMessageProvider.InvalidLayerAndFluxProbeCount,
                Nxt7889,
                new EquatableValidator<OldHydroProcessingBlock, bool>(true),
                results);

            // Uses the same set of waveforms as the synchronization check, which must all share
            // one sampling mode.
            ConfigurationValidable.ValidateProperty(
                this,
                hpb => HydroAdapter.AreAllSamplingModeEquals(
                    hpb.Layers
                       .ActiveElements
                       .Where(l => l.IsActive)
                       .SelectMany(l => l.Probes)
                       .Where(p => p.IsActive && p.Waveform != null)
                       .Select(p => p.Waveform)),
                ValidationResultLevel.ActivationError,
                HydroValidationResultMessageProvider.ProbeWaveformSamplingModeNotEquals,
                Nxt7889,
                new EquatableValidator<OldHydroProcessingBlock, bool>(true),
                results);

            // Checked for null first, so the comparison below has a value to work with.
            ConfigurationValidable.ValidateProperty(
                this,
                rule => rule.MaximalAirgap,
                ValidationResultLevel.ActivationError,
                Nxt7854,
                Singleton<NotNullValidator<OldHydroProcessingBlock, PhysicalValue>>.Instance,
                results);

            // Maximal airgap must be strictly greater than nominal; for example nominal 2 and
            // maximal 2 fail, maximal 3 passes.
            ConfigurationValidable.ValidateProperty(
                this,
                r => r.MaximalAirgap,
                ValidationResultLevel.ActivationError,
                HydroValidationResultMessageProvider.MaximalAirgapShouldBeBiggerThanNominal,
                Nxt7854,
                new ComparisonWithValidator<OldHydroProcessingBlock, PhysicalValue>(
                    ComparisonOperator.Greater,
                    temp => temp.NominalAirgap,
                    nameof(NominalAirgap)),
                results);

            // Root is cast to LantariaConfiguration, so the block must be attached to such a root
            // before validation. The set holds every processing block used by a HydroGenerator
            // found under the machinery containers.
            var referencingSet = ((LantariaConfiguration)Root)
                                 .MachineryContainerChildren
                                 .SelectMany(
                                     c => c.FindAllChildren(true, false)
                                           .OfType<HydroGenerator>()
                                           .Where(g => g.ProcessingBlock != null)
                                           .Select(g => g.ProcessingBlock));

            // The block itself is checked against the generator set built above, so a block no
            // generator uses gets an activation error.
            ConfigurationValidable.ValidateProperty(
                this,
                p => p,
                ValidationResultLevel.ActivationError,
                HydroValidationResultMessageProvider.ProcessingBlockNotReferenced,
                Nxt7889,
                new EnumerationValidator<OldHydroProcessingBlock, OldHydroProcessingBlock>(referencingSet),
                results);

            var fluxProbe = FluxProbe;
            // The flux check comes last because this early return skips it when the probe is
            // missing or inactive.
            if (fluxProbe == null || !fluxProbe.IsActive)
            {
                return;
            }

            // Nominal magnetic flux must be above zero, and NominalMagneticFlux must not be null
            // when this check is reached.
            ConfigurationValidable.ValidateProperty(
                this,
                r => r.NominalMagneticFlux.Value,
                ValidationResultLevel.ActivationError,
                Nxt7893,
                new ComparisonValidator<OldHydroProcessingBlock, float>(ComparisonOperator.Greater, 0f),
                results);
        }

        private void InitializeLayers()
        {
            // Sort indexes start at 1, so the three default layers get 1, 2 and 3 in the order of
            // the names table.
            int i = 1;
            foreach (var name in _layersNames)
            {
                // Each layer is sized from the pole count at construction; later changes reach it
                // through UpdateProbesPointCount.
                Layers.Add(new OldHydroLayer(PoleCount) { Name = name, SortIndex = i++ });
            }
        }

        private void UpdateProbesPointCount()
        {
            // Runs over every slot, not only active ones, and skips objects that are not old-style
            // layers.
            foreach (var layer in Layers.Select(slot => slot.Object))
            {
                (layer as OldHydroLayer)?.UpdatePoleDataEntities();
            }

            // The probe is read through the FluxProbe override, which returns the same object as
            // OldFluxProbe.
            if (FluxProbe != null)
            {
                FluxProbe.UpdatePoleDataEntities();
            }
        }
    }
}
