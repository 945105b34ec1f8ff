/*
 * Abstract base for nodes over static data entities that binds three full-display properties: the
 * use-custom flag and the minimum and maximum values. Each one is a small nested property class
 * with its own GetValue and SetValue. The min and max setters only write when
 * UseCustomFullDisplayValues is already true, so the flag must be set before custom values will
 * stick. Dependencies are added after the base ones, while the properties here are registered
 * before the base ones.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria;
internal abstract class StaticDataEntityGraphNode<D> : DmsXtranDataEntityNode<D> where D : DmsXtranStaticDataEntity
{
    protected StaticDataEntityGraphNode(D entity)
        : base(entity)
    {
    } // StaticDataEntityGraphNode
	/// <summary>
	/// Binds the entity's UseCustomFullDisplayValues flag directly in both directions; the min and
	/// max setters below check this flag.
	/// </summary>
	private class UseCustomFullDisplayValuesProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
    {
        public UseCustomFullDisplayValuesProperty(BaseConfiguratorGraphNode<D> graphNode)
            : base(graphNode, StringTable.Get(43253))
        {
        } // UseCustomFullDisplayValuesProperty

        protected override bool GetValue(D node)
        {
            return node.UseCustomFullDisplayValues;
        } // GetValue

        protected override void SetValue(D node, bool value)
        {
            node.UseCustomFullDisplayValues = value;
        } // SetValue
    } // UseCustomFullDisplayValuesProperty

	private class MinFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
    {
        public MinFullDisplayValueProperty(BaseConfiguratorGraphNode<D> graphNode)
            : base(graphNode, StringTable.Get(43330))
        {
        } // MinFullDisplayValueProperty

        /// <summary>
        /// Reads the entity's MinFullDisplayValue, not the custom field that SetValue writes.
        /// </summary>
        protected override PhysicalValue GetValue(D node)
        {
            return node.MinFullDisplayValue;
        } // GetValue

        protected override void SetValue(D node, PhysicalValue value)
        {
            // When the flag is false the incoming value is dropped without error, and the node
            // keeps reporting the entity's own minimum.
            if (node.UseCustomFullDisplayValues)
            {
                node.CustomMinFullDisplayValue = value;
            } // if
        } // SetValue
    } // MinFullDisplayValueProperty

    private class MaxFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
    {
        public MaxFullDisplayValueProperty(BaseConfiguratorGraphNode<D> graphNode)
            : base(graphNode, StringTable.Get(43446))
        {
        } // MaxFullDisplayValueProperty

        protected override PhysicalValue GetValue(D node)
        {
            return node.MaxFullDisplayValue;
        } // GetValue

        protected override void SetValue(D node, PhysicalValue value)
        {
            // Mirrors the minimum: a write while UseCustomFullDisplayValues is false has no effect
            // on the entity.
            if (node.UseCustomFullDisplayValues)
            {
                node.CustomMaxFullDisplayValue = value;
            } // if
        } // SetValue
    } // MaxFullDisplayValueProperty

    protected override void RegisterProperties()
    {
        // These three are registered before base.RegisterProperties runs, which is the reverse of
        // the base-first order used in RegisterDependencies.
        RegisterProperty(new UseCustomFullDisplayValuesProperty(this));
        RegisterProperty(new MinFullDisplayValueProperty(this));
        RegisterProperty(new MaxFullDisplayValueProperty(this));
        base.RegisterProperties();
    } // RegisterProperties

    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();
        // Each of two keys is paired with each of two others, giving all four combinations.
        RegisterDependency(StringTable.Get(45044), StringTable.Get(43051));
        RegisterDependency(StringTable.Get(43097), StringTable.Get(43051));
        RegisterDependency(StringTable.Get(45044), StringTable.Get(43140));
        RegisterDependency(StringTable.Get(43097), StringTable.Get(43140));
    } // RegisterDependencies
} // StaticDataEntityGraphNode
