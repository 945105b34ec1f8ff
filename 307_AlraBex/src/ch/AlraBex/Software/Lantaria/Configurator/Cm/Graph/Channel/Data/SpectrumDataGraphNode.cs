/*
 * Exposes a spectrum data entity's display range and spectrum function as bindable properties on a
 * configurator graph node. Each nested property class forwards reads and writes to the entity. The
 * node registers these properties ahead of the base class's properties, then adds links between
 * the display-range property names.
 */
using ch.AlraBex.Lantaria;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Software.Lantaria.Configurator.Cm.Graph.Channel.Data
{
    /// <summary>
    /// The type parameter limits this node to spectrum data entities, so the nested properties can
    /// reach the display-range and function members directly.
    /// </summary>
    internal abstract class SpectrumDataGraphNode<A> : DataEntityGraphNode<A> where A : CmSpectrumDataEntity
	{
		protected SpectrumDataGraphNode(A entity) : base(entity)
		{
		}

		protected override void RegisterProperties()
		{
			RegisterProperty(new UseCustomFullDisplayValuesProperty(this));
			RegisterProperty(new MaxFullDisplayValueProperty(this));
			RegisterProperty(new MinFullDisplayValueProperty(this));
			RegisterProperty(new FunctionProperty(this));
			base.RegisterProperties();
		}

		protected override void RegisterDependencies()
		{
			base.RegisterDependencies();
			// These name strings must match the names the property classes pass to their base
			// constructors, or the links refer to no registered property.
			RegisterDependency("UseCustomFullDisplayValues", "MinFullDisplayValue");
			RegisterDependency("MaxFullDisplayValue", "MinFullDisplayValue");
			RegisterDependency("UseCustomFullDisplayValues", "MaxFullDisplayValue");
			RegisterDependency("MaxFullDisplayValue", "MaxFullDisplayValue");
		}

		private class UseCustomFullDisplayValuesProperty : ConfiguratorGraphNodeBindableProperty<A, bool>
		{
			public UseCustomFullDisplayValuesProperty(BaseConfiguratorGraphNode<A> graphNode) : base(graphNode, "UseCustomFullDisplayValues")
			{
			}

			protected override bool GetValue(A node)
			{
				return node.UseCustomFullDisplayValues;
			}

			protected override void SetValue(A node, bool value)
			{
				node.UseCustomFullDisplayValues = value;
			}
		}

		private class MaxFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<A, PhysicalValue>
		{
			public MaxFullDisplayValueProperty(BaseConfiguratorGraphNode<A> graphNode) : base(graphNode, "MaxFullDisplayValue")
			{
			}

			/// <summary>
			/// Reading uses MaxFullDisplayValue while writing uses CustomMaxFullDisplayValue, so
			/// reading and writing go through different entity members.
			/// </summary>
			protected override PhysicalValue GetValue(A node)
			{
				return node.MaxFullDisplayValue;
			}

			protected override void SetValue(A node, PhysicalValue value)
			{
				// Writes are silently dropped when custom display values are off: setting 10 while
				// the flag is false leaves the entity unchanged and raises no error.
				if (node.UseCustomFullDisplayValues)
				{
					node.CustomMaxFullDisplayValue = value;
				}
			}
		}

		private class MinFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<A, PhysicalValue>
		{
			public MinFullDisplayValueProperty(BaseConfiguratorGraphNode<A> graphNode) : base(graphNode, "MinFullDisplayValue")
			{
			}

			protected override PhysicalValue GetValue(A node)
			{
				return node.MinFullDisplayValue;
			}

			protected override void SetValue(A node, PhysicalValue value)
			{
				// This has the same rule as the maximum: a write only reaches
				// CustomMinFullDisplayValue while the custom flag is true.
				if (node.UseCustomFullDisplayValues)
				{
					node.CustomMinFullDisplayValue = value;
				}
			}
		}

		private class FunctionProperty : ConfiguratorGraphNodeBindableProperty<A, CmSpectrumFunction>
		{
			public FunctionProperty(BaseConfiguratorGraphNode<A> graphNode) : base(graphNode, "Function")
			{
			}

			protected override CmSpectrumFunction GetValue(A node)
			{
				return node.Function;
			}

			protected override void SetValue(A node, CmSpectrumFunction value)
			{
				node.Function = value;
			}
		}
	}
}
