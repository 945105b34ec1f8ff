using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmAggregatedFrequencyLineDataEntity"/> data.
/// </summary>
internal class CmAggregatedFrequencyLineDataEntityGraphNode : FrequencyLineDataEntityGraphNode<CmAggregatedFrequencyLineDataEntity>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmAggregatedFrequencyLineDataEntityGraphNode"/> class.
    /// </summary>
    /// <param name="entity">The aggregated data.</param>
    public CmAggregatedFrequencyLineDataEntityGraphNode(CmAggregatedFrequencyLineDataEntity entity) :
        base(entity)
    {
    }

    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        // The custom-limit flag is registered ahead of the two limits it controls, and all three
        // come before the base properties, matching the order used by the aggregated scalar node.
        RegisterProperty(new UseCustomFullDisplayValuesBindableProperty(this));
        RegisterProperty(new MaxFullDisplayValueBindableProperty(this));
        RegisterProperty(new MinFullDisplayValueBindableProperty(this));

        // The base properties are registered only after this node's own properties.
        base.RegisterProperties();
    }

    /// <inheritdoc />
    protected override void RegisterDependencies()
    {
        // The base dependencies are registered first, so the entries below are added on top of
        // them rather than replacing them.
        base.RegisterDependencies();

        // A display unit change refreshes the maximum so it is shown in the new unit. The
        // dependent is named by the bindable property's class name, so renaming the class changes
        // this key.
        RegisterDependency("DisplayUnit", nameof(MaxFullDisplayValueBindableProperty));
        // The maximum is refreshed when editability changes, so its read-only state follows the
        // node.
        RegisterDependency("IsEditable", nameof(MaxFullDisplayValueBindableProperty));
        // A display unit change refreshes the minimum in the same way as the maximum. The key is
        // the class name here too.
        RegisterDependency("DisplayUnit", nameof(MinFullDisplayValueBindableProperty));
        // The minimum is refreshed when editability changes, so its read-only state follows the
        // node.
        RegisterDependency("IsEditable", nameof(MinFullDisplayValueBindableProperty));
    }

    #endregion Methods

    #region Private Classes

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmAggregatedFrequencyLineDataEntity.UseCustomFullDisplayValues"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class UseCustomFullDisplayValuesBindableProperty : ConfiguratorGraphNodeBindableProperty<CmAggregatedFrequencyLineDataEntity, bool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UseCustomFullDisplayValuesBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public UseCustomFullDisplayValuesBindableProperty(BaseConfiguratorGraphNode<CmAggregatedFrequencyLineDataEntity> graphNode) :
            base(graphNode, nameof(CmAggregatedFrequencyLineDataEntity.UseCustomFullDisplayValues))
        {
        }

        /// <inheritdoc />
        protected override bool GetValue(CmAggregatedFrequencyLineDataEntity node)
        {
            return node.UseCustomFullDisplayValues;
        }

        /// <inheritdoc />
        protected override void SetValue(CmAggregatedFrequencyLineDataEntity node, bool value)
        {
            node.UseCustomFullDisplayValues = value;
        }
    }

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmAggregatedFrequencyLineDataEntity.MaxFullDisplayValue"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class MaxFullDisplayValueBindableProperty : ConfiguratorGraphNodeBindableProperty<CmAggregatedFrequencyLineDataEntity, PhysicalValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaxFullDisplayValueBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public MaxFullDisplayValueBindableProperty(BaseConfiguratorGraphNode<CmAggregatedFrequencyLineDataEntity> graphNode) :
            base(graphNode, nameof(CmAggregatedFrequencyLineDataEntity.MaxFullDisplayValue))
        {
        }

        /// <inheritdoc />
        protected override PhysicalValue GetValue(CmAggregatedFrequencyLineDataEntity node)
        {
            // This reads the effective maximum, while the setter writes the custom maximum. The
            // shown value may therefore come from somewhere other than the last edit.
            return node.MaxFullDisplayValue;
        }

        /// <inheritdoc />
        protected override void SetValue(CmAggregatedFrequencyLineDataEntity node, PhysicalValue value)
        {
            // The custom maximum is written only when custom limits are turned on. When they are
            // off, the edit is discarded and the entity is left unchanged.
            if (node.UseCustomFullDisplayValues)
            {
                node.CustomMaxFullDisplayValue = value;
            }
        }
    }

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmAggregatedFrequencyLineDataEntity.MinFullDisplayValue"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class MinFullDisplayValueBindableProperty : ConfiguratorGraphNodeBindableProperty<CmAggregatedFrequencyLineDataEntity, PhysicalValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinFullDisplayValueBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public MinFullDisplayValueBindableProperty(BaseConfiguratorGraphNode<CmAggregatedFrequencyLineDataEntity> graphNode) :
            base(graphNode, nameof(CmAggregatedFrequencyLineDataEntity.MinFullDisplayValue))
        {
        }

        /// <inheritdoc />
        protected override PhysicalValue GetValue(CmAggregatedFrequencyLineDataEntity node)
        {
            // This reads the effective minimum, while the setter writes the custom minimum.
            return node.MinFullDisplayValue;
        }

        /// <inheritdoc />
        protected override void SetValue(CmAggregatedFrequencyLineDataEntity node, PhysicalValue value)
        {
            // The custom minimum is written only when custom limits are turned on. When they are
            // off, the edit is discarded and the entity is left unchanged.
            if (node.UseCustomFullDisplayValues)
            {
                node.CustomMinFullDisplayValue = value;
            }
        }
    }

    #endregion Private Classes
}
