/*
 * Presents a duration-counters group to the configurator graph with a single editable disabled
 * flag. It links changes of that flag to the node's "ConstraintError".
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Configurator.BusinessLogic.DurationCounters
{
    internal class DurationCountersGroupGraphNode : ConfigurationNodeGraphNode<DurationCountersGroup>
    {
        public const string IS_DISABLED = "IsDisabled";
        public DurationCountersGroupGraphNode(DurationCountersGroup configurationObject)
          :  base(configurationObject)
        {

        }

        protected override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(new GenericProperty<DurationCountersGroup, bool>(this, IS_DISABLED, entity => entity.IsDisabled, (entity, newValue) => entity.IsDisabled = newValue));

        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();
            // The flag's name must match the name used in RegisterProperties for this link to
            // refer to the same property.
            RegisterDependency(IS_DISABLED, "ConstraintError");
        }
    }
}
