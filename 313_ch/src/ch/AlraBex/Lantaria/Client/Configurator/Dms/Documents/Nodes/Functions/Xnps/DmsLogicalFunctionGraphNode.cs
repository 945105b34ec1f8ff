/*
 * Exposes a logical function configuration object to the configurator's binding layer as a graph
 * node. The abstract generic base adds four bindable properties and one dependency to those the
 * base node already registers. Each nested property class wraps one member of the object of type D
 * and reads and writes it through GetValue and SetValue overrides. Subclasses choose the concrete
 * function type through D.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.Nodes.Functions.Xnps {
	internal abstract class DmsLogicalFunctionGraphNode<D>:ConfigurationNodeGraphNode<D> where D: DmsLogicalFunction {
		protected DmsLogicalFunctionGraphNode(D logicalFunction):base(logicalFunction) {
		}

		/// <summary>
		/// The base is called first, so its properties are registered before these four, which
		/// follow in the order voting number, disabled flag, function id, type name.
		/// </summary>
		protected override void RegisterProperties() {
			base.RegisterProperties();
			RegisterProperty(new VotingNumberProperty(this));
			RegisterProperty(new IsDisabledProperty(this));
			RegisterProperty(new FunctionIdProperty(this));
			RegisterProperty(new TypeNameProperty(this));
		}

		private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool> {

			public IsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(47755)) { }

			protected override bool GetValue(D node) {
				return node.IsDisabled;
			}

			protected override void SetValue(D node, bool value) {
				node.IsDisabled = value;
			}
		}

		private class FunctionIdProperty : ConfiguratorGraphNodeBindableProperty<D, int> {

			public FunctionIdProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(47750)) { }

			protected override int GetValue(D node) {
				return node.FunctionId;
			}

			protected override void SetValue(D node, int value) {
				node.FunctionId = value;
			}
		}

		private class VotingNumberProperty : ConfiguratorGraphNodeBindableProperty<D, int> {

			public VotingNumberProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(47857)) { }

			protected override int GetValue(D node) {
				return node.VotingNumber;
			}

			protected override void SetValue(D node, int value) {
				node.VotingNumber = value;
			}
		}

		/// <summary>
		/// Only GetValue is overridden, so the bound type name cannot be written back through this
		/// property.
		/// </summary>
		private class TypeNameProperty : ReadonlyConfiguratorGraphNodeBindableProperty<D, string> {

			public TypeNameProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(47854)) { }

			protected override string GetValue(D node) {
				return node.TypeName;
			}
		}

		/// <summary>
		/// Adds one dependency, given as a pair of string-table entries, after the base class has
		/// registered its own.
		/// </summary>
		protected override void RegisterDependencies() {
			base.RegisterDependencies();
			RegisterDependency(StringTable.Get(47785), StringTable.Get(42395));
		}
	}
}
