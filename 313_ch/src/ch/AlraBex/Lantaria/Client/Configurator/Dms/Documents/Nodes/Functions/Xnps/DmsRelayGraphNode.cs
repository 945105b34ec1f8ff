/*
 * Abstract generic graph node that exposes a relay configuration object of type D to the
 * configurator binding layer. RegisterProperties appends five bindable properties to the base
 * node's set: the disabled flag, the relay id, the energized and latched flags, and the relay's
 * input. Each nested property class reads and writes exactly one member of the relay passed to it
 * by the base class, so edits go straight to the configuration object. A single dependency is
 * added after the base ones.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.Nodes.Functions.Xnps {
	internal abstract class DmsRelayGraphNode<D>:ConfigurationNodeGraphNode<D> where D : DmsRelay {
		protected DmsRelayGraphNode(D relay):base(relay) {
		}

		/// <summary>
		/// Base properties come first, and the five relay properties follow in the order written
		/// here.
		/// </summary>
		protected override void RegisterProperties() {
			base.RegisterProperties();
			RegisterProperty(new IsDisabledProperty(this));
			RegisterProperty(new RelayIdProperty(this));
			RegisterProperty(new EnergizedProperty(this));
			RegisterProperty(new LatchedProperty(this));
			RegisterProperty(new InputProperty(this));
		}

		private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool> {

			public IsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42251)) { }

			protected override bool GetValue(D node) {
				return node.IsDisabled;
			}

			protected override void SetValue(D node, bool value) {
				node.IsDisabled = value;
			}
		}

		private class RelayIdProperty : ConfiguratorGraphNodeBindableProperty<D, int> {

			public RelayIdProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42246)) { }

			protected override int GetValue(D node) {
				return node.RelayId;
			}

			protected override void SetValue(D node, int value) {
				node.RelayId = value;
			}
		}

		private class EnergizedProperty : ConfiguratorGraphNodeBindableProperty<D, bool> {

			public EnergizedProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42317)) { }

			protected override bool GetValue(D node) {
				return node.Energized;
			}

			protected override void SetValue(D node, bool value) {
				node.Energized = value;
			}
		}

		private class LatchedProperty : ConfiguratorGraphNodeBindableProperty<D, bool> {

			public LatchedProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42311)) { }

			protected override bool GetValue(D node) {
				return node.Latched;
			}

			protected override void SetValue(D node, bool value) {
				node.Latched = value;
			}
		}

		/// <summary>
		/// Binds the relay input as an IBooleanEntity reference. Setting it replaces the entity the
		/// relay points to; it does not change the value of that entity.
		/// </summary>
		private class InputProperty : ConfiguratorGraphNodeBindableProperty<D, IBooleanEntity> {

			public InputProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42431)) { }

			protected override IBooleanEntity GetValue(D node) {
				return node.Input;
			}

			protected override void SetValue(D node, IBooleanEntity value) {
				node.Input = value;
			}
		}

		/// <summary>
		/// After the base dependencies, registers one pair of string-table entries.
		/// </summary>
		protected override void RegisterDependencies() {
			base.RegisterDependencies();
			RegisterDependency(StringTable.Get(42189), StringTable.Get(42256));
		}
	}
}
