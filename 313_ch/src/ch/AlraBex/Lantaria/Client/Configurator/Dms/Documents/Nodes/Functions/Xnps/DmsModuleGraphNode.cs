/*
 * Generic base for graph nodes over DmsModule configuration objects. It binds two of their
 * members, the disabled flag and the node id, through nested property classes whose GetValue and
 * SetValue read and write the object supplied by the base. Its properties and one dependency are
 * added after those of ConfigurationNodeGraphNode.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.Nodes.Functions.Xnps {
	internal abstract class DmsModuleGraphNode<D>:ConfigurationNodeGraphNode<D> where D: DmsModule {
		protected DmsModuleGraphNode(D configurationObject):base(configurationObject) {
		}

		protected override void RegisterProperties() {
			base.RegisterProperties();
			RegisterProperty(new IsDisabledProperty(this));
			RegisterProperty(new NodeIdProperty(this));
		}

		private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D,bool> {

			public IsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42669)) { }

			protected override bool GetValue(D node) {
				return node.IsDisabled;
			}

			protected override void SetValue(D node, bool value) {
				node.IsDisabled = value;
			}
		}

		/// <summary>
		/// The node id is bound as a byte, so values run from 0 to 255 and go to the module without
		/// conversion.
		/// </summary>
		private class NodeIdProperty : ConfiguratorGraphNodeBindableProperty<D,byte> {

			public NodeIdProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42749)) { }

			protected override byte GetValue(D node) {
				return node.NodeId;
			}

			protected override void SetValue(D node, byte value) {
				node.NodeId = value;
			}
		}

		/// <summary>
		/// Registers the base dependencies first, then one extra pair of string-table entries.
		/// </summary>
		protected override void RegisterDependencies() {
			base.RegisterDependencies();
			RegisterDependency(StringTable.Get(42067), StringTable.Get(42674));
		}
	}
}
