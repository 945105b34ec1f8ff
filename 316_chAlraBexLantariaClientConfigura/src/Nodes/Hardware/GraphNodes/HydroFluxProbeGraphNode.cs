/*
 * Exposes an OldHydroFluxProbe to the configurator graph as named properties. Each GenericProperty
 * pairs a getter lambda and a setter lambda that act directly on the wrapped probe.
 * RegisterDependencies then links properties to one another by those same name strings.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes
{
    public class HydroFluxProbeGraphNode : ConfigurationNodeGraphNode<OldHydroFluxProbe>
    {
        public const string IS_DISABLED = "IsDisabled";

        public const string INPUT_CHANNEL = "InputChannel";

        public const string WAVEFORM = "Waveform";

        public HydroFluxProbeGraphNode(OldHydroFluxProbe hydroProbe) : base(hydroProbe)
        {
        }

        /// <summary>
        /// This override does not call base.RegisterProperties. Name, description and activation
        /// state are added here directly, so the node's property set is exactly the six registered
        /// below.
        /// </summary>
        protected override void RegisterProperties()
        {

            RegisterProperty(new GenericProperty<OldHydroFluxProbe, string>(this, "Name", (entity) => entity.Name,
                (entity, newValue) => entity.Name = newValue));
            RegisterProperty(new DescriptionProperty(this));
            RegisterProperty(new ActivationStateProperty(this));
            RegisterProperty(new GenericProperty<OldHydroFluxProbe, bool>(this, "IsDisabled", (entity) => entity.IsDisabled,
                (entity, newValue) => entity.IsDisabled = newValue));
            RegisterProperty(new GenericProperty<OldHydroFluxProbe, IPoint>(this, "InputChannel", (entity) => entity.InputChannel,
                (entity, newValue) => entity.InputChannel = newValue));
            RegisterProperty(new GenericProperty<OldHydroFluxProbe, IWaveformDataEntity>(this, "Waveform", (entity) => entity.Waveform,
                (entity, newValue) => entity.Waveform = newValue));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            // Waveform and IsDisabled are both linked to InputChannel. Dependencies refer to
            // properties only by name, so these strings must stay identical to the names used at
            // registration.
            RegisterDependency("Waveform", "InputChannel");

            RegisterDependency("IsDisabled", "InputChannel");
        }
    }
}
