/*
 * Wraps an OldHydroLayer for the configurator. It adds a bound IsDisabled flag on top of whatever
 * the base node registers, and links that flag to the Name property.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes
{
    public class HydroLayerGraphNode : ConfigurationNodeGraphNode<OldHydroLayer>
    {
        public const string IS_DISABLED = "IsDisabled";

        public HydroLayerGraphNode(OldHydroLayer configurationObject) : base(configurationObject)
        {
        }
        
        protected override void RegisterProperties()
        {
            base.RegisterProperties();

            // Both lambdas read and write IsDisabled directly on the wrapped layer, so an edit
            // through this property changes the entity itself.
            RegisterProperty(new GenericProperty<OldHydroLayer, bool>(this, "IsDisabled", (entity) => entity.IsDisabled,
                (entity, newValue) => entity.IsDisabled = newValue));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            RegisterDependency("IsDisabled", "Name");
        }
    }
}
