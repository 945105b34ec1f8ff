using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmAggregatedScalarDataEntity"/> data.
/// </summary>
internal class CmAggregatedScalarDataEntityGraphNode : CmScalarDataEntityGraphNode<CmAggregatedScalarDataEntity>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmAggregatedScalarDataEntityGraphNode"/> class.
    /// </summary>
    /// <param name="entity">The aggregated data.</param>
    public CmAggregatedScalarDataEntityGraphNode(CmAggregatedScalarDataEntity entity) :
        base(entity)
    {
    }

    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        // The custom-limit flag is registered ahead of the two limits it controls, and all three
        // come before the base properties.
        RegisterProperty(new UseCustomFullDisplayValuesBindableProperty(this));
        RegisterProperty(new MaxFullDisplayValueBindableProperty(this));
        RegisterProperty(new MinFullDisplayValueBindableProperty(this));

        // The base properties are registered only after this node's own properties.
        base.RegisterProperties();
    }

    /// <inheritdoc />
    protected override void RegisterDependencies()
    {
        // The base dependencies are registered first, and the entries below are added to them.
        base.RegisterDependencies();

        // A display unit change refreshes the maximum. The key is the bindable property's class
        // name, so renaming the class changes it.
        RegisterDependency("DisplayUnit", nameof(MaxFullDisplayValueBindableProperty));
        // The maximum is refreshed when editability changes, so its read-only state follows the
        // node.
        RegisterDependency("IsEditable", nameof(MaxFullDisplayValueBindableProperty));
        // A display unit change refreshes the minimum. The key is the class name here too.
        RegisterDependency("DisplayUnit", nameof(MinFullDisplayValueBindableProperty));
        // The minimum is refreshed when editability changes, so its read-only state follows the
        // node.
        RegisterDependency("IsEditable", nameof(MinFullDisplayValueBindableProperty));
    }

    #endregion Methods

    #region Private Classes

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmAggregatedScalarDataEntity.UseCustomFullDisplayValues"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class UseCustomFullDisplayValuesBindableProperty : ConfiguratorGraphNodeBindableProperty<CmAggregatedScalarDataEntity, bool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UseCustomFullDisplayValuesBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public UseCustomFullDisplayValuesBindableProperty(BaseConfiguratorGraphNode<CmAggregatedScalarDataEntity> graphNode) :
            base(graphNode, nameof(CmAggregatedScalarDataEntity.UseCustomFullDisplayValues))
        {
        }

        /// <inheritdoc />
        protected override bool GetValue(CmAggregatedScalarDataEntity node)
        {
            return node.UseCustomFullDisplayValues;
        }

        /// <inheritdoc />
        protected override void SetValue(CmAggregatedScalarDataEntity node, bool value)
        {
            node.UseCustomFullDisplayValues = value;
        }
    }

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmAggregatedScalarDataEntity.MaxFullDisplayValue"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class MaxFullDisplayValueBindableProperty : ConfiguratorGraphNodeBindableProperty<CmAggregatedScalarDataEntity, PhysicalValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaxFullDisplayValueBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public MaxFullDisplayValueBindableProperty(BaseConfiguratorGraphNode<CmAggregatedScalarDataEntity> graphNode) :
            base(graphNode, nameof(CmAggregatedScalarDataEntity.MaxFullDisplayValue))
        {
        }

        /// <inheritdoc />
        protected override PhysicalValue GetValue(CmAggregatedScalarDataEntity node)
        {
            // This reads the effective maximum, while the setter writes the custom maximum.
            return node.MaxFullDisplayValue;
        }

        /// <inheritdoc />
        protected override void SetValue(CmAggregatedScalarDataEntity node, PhysicalValue value)
        {
            // The custom maximum is written only when custom limits are turned on. Otherwise the
            // edit is discarded without any error.
            if (node.UseCustomFullDisplayValues)
            {
                node.CustomMaxFullDisplayValue = value;
            }
        }
    }

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmAggregatedScalarDataEntity.MinFullDisplayValue"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class MinFullDisplayValueBindableProperty : ConfiguratorGraphNodeBindableProperty<CmAggregatedScalarDataEntity, PhysicalValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinFullDisplayValueBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public MinFullDisplayValueBindableProperty(BaseConfiguratorGraphNode<CmAggregatedScalarDataEntity> graphNode) :
            base(graphNode, nameof(CmAggregatedScalarDataEntity.MinFullDisplayValue))
        {
        }

        /// <inheritdoc />
        protected override PhysicalValue GetValue(CmAggregatedScalarDataEntity node)
        {
            // This reads the effective minimum, while the setter writes the custom minimum.
            return node.MinFullDisplayValue;
        }

        /// <inheritdoc />
        protected override void SetValue(CmAggregatedScalarDataEntity node, PhysicalValue value)
        {
            if (node.UseCustomFullDisplayValues)
            {
                // This assignment is reached only while custom limits are turned on.
                node.CustomMinFullDisplayValue = value;
            }
        }
    }

    #endregion Private Classes
}
