/*
 * Exposes an OldHydroProbe entity as a configurator graph node. Each registered property pairs a
 * key with getter and setter lambdas that read and write the wrapped entity. The dependency step
 * then ties the thickness and input channel properties to the disabled flag, after the base
 * dependencies.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes
{
    public class HydroProbeGraphNode : ConfigurationNodeGraphNode<OldHydroProbe>
    {
        /// <summary>
        /// These keys come from nameof on the entity's members, so renaming a member of
        /// OldHydroProbe also changes the key string.
        /// </summary>
        public const string SENSOR_THICKNESS = nameof(OldHydroProbe.SensorThickness);
        public const string IS_DISABLED = nameof(OldHydroProbe.IsDisabled);
        public const string INPUT_CHANNEL = nameof(OldHydroProbe.InputChannel);
        public const string WAVEFORM = nameof(OldHydroProbe.Waveform);

        public HydroProbeGraphNode(OldHydroProbe hydroProbe)
            : base(hydroProbe)
        {
        }

        protected override void RegisterProperties()
        {
            // This property is keyed by the literal "Name" but reads and writes ConfiguratorName.
            RegisterProperty(new GenericProperty<OldHydroProbe, string>(this, "Name", entity => entity.ConfiguratorName, (entity, newValue) => entity.ConfiguratorName = newValue));
            RegisterProperty(new DescriptionProperty(this));
            RegisterProperty(new ActivationStateProperty(this));
            RegisterProperty(new GenericProperty<OldHydroProbe, PhysicalValue>(this, SENSOR_THICKNESS, entity => entity.SensorThickness, (entity, newValue) => entity.SensorThickness = newValue));
            RegisterProperty(new GenericProperty<OldHydroProbe, bool>(this, IS_DISABLED, entity => entity.IsDisabled, (entity, newValue) => entity.IsDisabled = newValue));
            RegisterProperty(new GenericProperty<OldHydroProbe, IPoint>(this, INPUT_CHANNEL, entity => entity.InputChannel, (entity, newValue) => entity.InputChannel = newValue));
            RegisterProperty(new GenericProperty<OldHydroProbe, IWaveformDataEntity>(this, WAVEFORM, entity => entity.Waveform, (entity, newValue) => entity.Waveform = newValue));
        }

        protected override void RegisterDependencies()
        {
            // The base dependencies are registered first; leaving out this call would drop them.
            base.RegisterDependencies();
            // Both keys must match names registered in RegisterProperties.
            RegisterDependency(SENSOR_THICKNESS, IS_DISABLED);
            RegisterDependency(INPUT_CHANNEL, IS_DISABLED);
        }
    }
}
