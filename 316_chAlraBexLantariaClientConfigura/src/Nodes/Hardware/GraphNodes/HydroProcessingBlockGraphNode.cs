/*
 * Exposes the settings of an OldHydroProcessingBlock as named, bindable properties of a
 * configurator graph node. RegisterProperties registers each property under a string key, with
 * lambdas that read from or write to the wrapped block. Some properties have no setter: pole
 * pairs, the auto offset and the flux-probe active flag. The hydro properties are registered
 * around the base class's own registration. RegisterDependencies then adds a link between pole
 * count and frequency, and nominal speed is shown as formatted text.
 */
#nullable enable
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes
{
    public class HydroProcessingBlockGraphNode : ServerProcessingBlockGraphNode<OldHydroProcessingBlock>
    {
        /// <summary>
        /// Each value is the string key that a property is registered under and that
        /// RegisterDependency refers to, so changing one changes the key used everywhere.
        /// </summary>
        public const string POLE_COUNT = "PoleCount";
        public const string FREQUENCY = "Frequency";
        public const string NOMINAL_AIRGAP = "NominalAirgap";
        public const string MAXIMAL_AIRGAP = "MaximalAirgap";
        public const string NOMINAL_MAGNETIC_FLUX = "NominalMagneticFlux";
        public const string FLUX_PROBE_IS_ACTIVE = "FluxProbeIsActive";
        public const string FLUX_PROBE = "FluxProbe";
        public const string NOMINAL_SPEED = "NominalSpeed";
        public const string POLE_PAIR_COUNT = "PolePairsCount";
        public const string AUTO_REFERENCE_TO_NOTCH_OFFSET = "AutoReferenceToNotchOffset";
        public const string CUSTOM_REFERENCE_TO_NOTCH_OFFSET = "CustomReferenceToNotchOffset";
        public const string USE_AUTO_REFERENCE_TO_NOTCH_OFFSET = "UseAutoReferenceToNotchOffset";
        public const string NUMEROTATION_DIRECTION = "NumerotationDirection";

        public HydroProcessingBlockGraphNode(OldHydroProcessingBlock serverProcessingBlock) : base(serverProcessingBlock)
        {
        }

        /// <summary>
        /// Each GenericProperty takes the node, its key, a getter and a setter; a null setter or a
        /// ReadOnlyGenericProperty leaves the value unwritable through the node.
        /// </summary>
        protected override void RegisterProperties()
        {
            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, int>(
                this,
                POLE_COUNT,
                (entity) => entity.PoleCount,
                (entity, newValue) => entity.PoleCount = newValue));

            RegisterProperty(new NominalSpeedProperty(this));

            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, PhysicalValue>(
                this,
                NOMINAL_AIRGAP,
                (entity) => entity.NominalAirgap,
                (entity, newValue) => entity.NominalAirgap = newValue));

            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, PhysicalValue>(
                this,
                MAXIMAL_AIRGAP,
                (entity) => entity.MaximalAirgap,
                (entity, newValue) => entity.MaximalAirgap = newValue));

            // The block supplies the pole-pair count, and no setter is given, so it can only be
            // read here.
            RegisterProperty(new ReadOnlyGenericProperty<OldHydroProcessingBlock, int>(
                this,
                POLE_PAIR_COUNT,
                (entity) => entity.PolePairsCount));

            // Frequency is exposed as the raw float in Frequency.Value, and writes go through
            // UpdateFrequency instead of assigning the Frequency member.
            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, float>(
                this,
                FREQUENCY,
                (entity) => entity.Frequency.Value,
                (entity, newValue) => entity.UpdateFrequency(newValue)));

            // The automatic offset is read-only, unlike the custom offset below, which can be
            // written; UseAutoReferenceToNotchOffset is the flag that tells the two apart.
            RegisterProperty(new ReadOnlyGenericProperty<OldHydroProcessingBlock, PhysicalValue>(
                this,
                AUTO_REFERENCE_TO_NOTCH_OFFSET,
                (entity) => entity.AutoReferenceToNotchOffset));

            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, PhysicalValue>(
                this,
                CUSTOM_REFERENCE_TO_NOTCH_OFFSET,
                (entity) => entity.CustomReferenceToNotchOffset,
                (entity, newValue) => entity.CustomReferenceToNotchOffset = newValue));

            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, bool>(
                this,
                USE_AUTO_REFERENCE_TO_NOTCH_OFFSET,
                (entity) => entity.UseAutoReferenceToNotchOffset,
                (entity, newValue) => entity.UseAutoReferenceToNotchOffset = newValue));

            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, RotationDirection>(
                this,
                NUMEROTATION_DIRECTION,
                (entity) => entity.NumerotationDirection,
                (entity, newValue) => entity.NumerotationDirection = newValue));

            // The base-class properties are registered at this point, so the hydro properties
            // above are registered before them and the flux properties below after them.
            base.RegisterProperties();

            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, PhysicalValue>(
                this,
                NOMINAL_MAGNETIC_FLUX,
                (entity) => entity.NominalMagneticFlux,
                (entity, newValue) => entity.NominalMagneticFlux = newValue));

            // The cast lets ?. handle a missing probe: when FluxProbe is null the expression
            // yields null, and ?? turns that into false; the null setter makes this flag
            // read-only.
            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, bool>(this, FLUX_PROBE_IS_ACTIVE, (entity) =>
            {
                return ((IConfigurationValidable?)entity.FluxProbe)?.IsActive ?? false;
            }, null));


            // Reads and writes the block's OldFluxProbe member as a whole object.
            RegisterProperty(new GenericProperty<OldHydroProcessingBlock, OldHydroFluxProbe>(this, FLUX_PROBE,
                (entity) => { return entity.OldFluxProbe; },
                (entity, newValue) => { entity.OldFluxProbe = newValue; }));
        }

        protected override void RegisterDependencies()
        {
            // The base dependencies are registered first, and the hydro link is added after them.
            base.RegisterDependencies();

            // Ties the frequency property to pole count, since the two are declared as dependent
            // under these keys.
            RegisterDependency(POLE_COUNT, FREQUENCY);
        }

        /// <summary>
        /// A custom property presents NominalSpeed as display text, because a GenericProperty of
        /// the speed type would not format it.
        /// </summary>
        private class NominalSpeedProperty : ConfiguratorGraphNodeBindableProperty<OldHydroProcessingBlock, string>
        {
            public NominalSpeedProperty(BaseConfiguratorGraphNode<OldHydroProcessingBlock> graphNode)
                : base(graphNode, NOMINAL_SPEED)
            {
            }

            protected override string GetValue(OldHydroProcessingBlock node)
            {
                // The format string comes from the project resources, with NominalSpeed as its
                // only argument.
                return string.Format(Properties.Resources.NominalSpeedFormat, node.NominalSpeed); 
            }

            /// <summary>
            /// The body is empty, so any text written to this property is discarded, and the shown
            /// value changes only when the block's NominalSpeed does.
            /// </summary>
            protected override void SetValue(OldHydroProcessingBlock node, string value)
            {
            }
        }
    }
}
