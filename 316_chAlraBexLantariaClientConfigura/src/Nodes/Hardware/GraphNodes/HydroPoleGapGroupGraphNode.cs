/*
 * Binds a HydroPoleGapGroup into the configurator graph. On top of the base node's properties it
 * exposes the disabled flag, the choice between an automatic and a custom user id, a read-only
 * automatic output id, and custom full-display limits. The dependencies chain the id properties:
 * UseAutoUserId is linked to IsDisabled, and both id values are linked to UseAutoUserId.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes
{
    public class HydroPoleGapGroupGraphNode : ConfigurationNodeGraphNode<HydroPoleGapGroup>
    {

        public const string IS_DISABLED = "IsDisabled";

        public const string OUTPUT_AUTOID_ENABLED = "OutputAutoIdEnabled";

        public const string CUSTOM_OUTPUT_ID = "CustomOutputId";

        public const string AUTO_OUTPUT_ID = "AutoOutputId";

        public const string USE_CUSTOM_FDR_VALUE = "UseCustomFDRValue";

        public const string MAX_FDR_VALUE = "MaxFDRValue";

        public const string MIN_FDR_VALUE = "MinFDRValue";

        public HydroPoleGapGroupGraphNode(HydroPoleGapGroup configurationObject) : base(configurationObject)
        {
        }

        protected override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(new GenericProperty<HydroPoleGapGroup, bool>(this, "IsDisabled", (entity) => entity.IsDisabled, (entity, newValue) => entity.IsDisabled = newValue));
            
            RegisterProperty(new GenericProperty<HydroPoleGapGroup, bool>(this, "UseAutoUserId", (entity) => entity.UseAutoUserId, (entity, newValue) => entity.UseAutoUserId = newValue));

            RegisterProperty(new GenericProperty<HydroPoleGapGroup, string>(this, "CustomUserId", (entity) => entity.CustomUserId, (entity, newValue) => entity.CustomUserId = newValue));

            // Registered with only a getter, so the binding can show AutoOutputId but offers no
            // way to set it.
            RegisterProperty(new ReadOnlyGenericProperty<HydroPoleGapGroup, string>(this, "AutoOutputId", (entity) => entity.AutoOutputId));

            RegisterProperty(new GenericProperty<HydroPoleGapGroup, bool>(this, "UseCustomFullDisplayValues", (entity) => entity.UseCustomFullDisplayValues, (entity, newValue) => entity.UseCustomFullDisplayValues = newValue));

            // The getter reads MinFullDisplayValue while the setter writes
            // CustomMinFullDisplayValue. An edit therefore stores a custom limit, while the value
            // shown is whatever MinFullDisplayValue returns. The same split applies to
            // MaxFullDisplayValue below.
            RegisterProperty(new GenericProperty<HydroPoleGapGroup, PhysicalValue>(this, "MinFullDisplayValue", (entity) => entity.MinFullDisplayValue, (entity, newValue) => entity.CustomMinFullDisplayValue = newValue));

            RegisterProperty(new GenericProperty<HydroPoleGapGroup, PhysicalValue>(this, "MaxFullDisplayValue", (entity) => entity.MaxFullDisplayValue, (entity, newValue) => entity.CustomMaxFullDisplayValue = newValue));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            this.RegisterDependency("UseAutoUserId", "IsDisabled");

            this.RegisterDependency("CustomUserId", "UseAutoUserId");
            this.RegisterDependency("AutoOutputId", "UseAutoUserId");
        }
    }
}
