/*
 * Presents a duration-counters entities group to the configurator graph as named properties. Three
 * of them (disabled flag, threshold value and rectifier) are editable, and one (physical quantity)
 * is read-only. Each one reads and writes the wrapped entity through lambdas. Dependency
 * registrations link changes to the threshold and rectifier to the node's "ValidationError", and
 * the rectifier also to "Warnings".
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Configurator.BusinessLogic.DurationCounters
{
    internal class DurationCountersEntitiesGroupGraphNode : ConfigurationNodeGraphNode<DurationCountersEntitiesGroup>
    {
        /// <summary>
        /// These names key both the property registrations and the dependency registrations below,
        /// so renaming one must keep both in step.
        /// </summary>
        public const string IS_DISABLED = "IsDisabled";
        public const string THRESHOLD_VALUE = "ThresholdValue";
        public const string RECTIFIER = "Rectifier";
        public const string PHYSICAL_QUANTITY = "PhysicalQuantity";

        public DurationCountersEntitiesGroupGraphNode(DurationCountersEntitiesGroup dataEntity)
            : base(dataEntity)
        {
        }

        protected override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(new GenericProperty<DurationCountersEntitiesGroup, bool>(this, IS_DISABLED, entity => entity.IsDisabled, (entity, newValue) => entity.IsDisabled = newValue));
            RegisterProperty(new GenericProperty<DurationCountersEntitiesGroup, ch.AlraBex.Lantaria.PhysicalValue>(this, THRESHOLD_VALUE, entity => entity.ThresholdValue, (entity, newValue) => entity.ThresholdValue = newValue));
            RegisterProperty(new GenericProperty<DurationCountersEntitiesGroup, ch.AlraBex.Lantaria.Rectifier>(this, RECTIFIER, entity => entity.Rectifier, (entity, newValue) => entity.Rectifier = newValue));
            // There is no setter here, so the physical quantity can be shown but not changed
            // through this node.
            RegisterProperty(new ReadOnlyGenericProperty<DurationCountersEntitiesGroup, ch.AlraBex.Lantaria.PhysicalQuantity>(this, PHYSICAL_QUANTITY, entity => entity.PhysicalQuantity));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            RegisterDependency(THRESHOLD_VALUE, "ValidationError");
            RegisterDependency(RECTIFIER, "ValidationError");
            // Only the rectifier is tied to "Warnings"; a threshold change is linked to
            // "ValidationError" alone.
            RegisterDependency(RECTIFIER, "Warnings");
        }

    }
}
