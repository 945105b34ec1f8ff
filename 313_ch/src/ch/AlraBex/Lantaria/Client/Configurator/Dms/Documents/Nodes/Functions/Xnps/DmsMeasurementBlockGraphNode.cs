/*
 * Binds a measurement block configuration object to the configurator graph so its settings can be
 * read and edited through six bindable properties. RegisterProperties adds them after the base
 * node's own properties. Each nested property class passes GetValue and SetValue straight to one
 * member of the DmsMeasurementBlock handed in by the base, with no checks in between.
 * RegisterDependencies then adds two key pairs to the base's dependency list. The public constants
 * give other code fixed strings for naming these settings.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.Nodes.Functions.Xnps {
    internal class DmsMeasurementBlockGraphNode : ConfigurationNodeGraphNode<DmsMeasurementBlock> {
		/// <summary>
		/// These are compile-time constants, so any assembly that references them embeds their
		/// values when it is built.
		/// </summary>
		public const string IS_DISABLED = "IsDisabled";
		public const string MESUREMENT_BLOCK_ID = "MesurementBlockId";
		public const string PHYSICAL_LOCATION = "PhysicalLocation";
		public const string DSI_MASTER_MODULE_ENABLED = "DsiMasterModuleEnabled";
		public const string HAS_REDBOX = "HasRedbox";
		public const string DSI_MASTER_MODULE = "DsiMasterModule";

		public DmsMeasurementBlockGraphNode(DmsMeasurementBlock measurementBlock):base(measurementBlock)  {
		}


		/// <summary>
		/// After the base properties, the registration order is: disabled flag, block id, location,
		/// DSI master module flag, DSI master module, redbox flag. HasRedboxProperty is declared
		/// first but registered last.
		/// </summary>
		protected override void RegisterProperties() {
			base.RegisterProperties();
			RegisterProperty(new IsDisabledProperty(this));
			RegisterProperty(new MeasurementBlockIdProperty(this));
			RegisterProperty(new PhysicalLocationProperty(this));
			RegisterProperty(new DsiMasterModuleEnabledProperty(this));
			RegisterProperty(new DsiMasterModuleProperty(this));
			RegisterProperty(new HasRedboxProperty(this));
		}

		private class HasRedboxProperty : ConfiguratorGraphNodeBindableProperty<DmsMeasurementBlock, bool> {

			public HasRedboxProperty(BaseConfiguratorGraphNode<DmsMeasurementBlock> graphNode) : base(graphNode, StringTable.Get(47982)) { }

			protected override bool GetValue(DmsMeasurementBlock node) {
				return node.HasRedboxModule;
			}

			protected override void SetValue(DmsMeasurementBlock node, bool value) {
				node.HasRedboxModule = value;
			}
		}

		private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DmsMeasurementBlock, bool> {

			public IsDisabledProperty(BaseConfiguratorGraphNode<DmsMeasurementBlock> graphNode) : base(graphNode, StringTable.Get(47960)) { }

			protected override bool GetValue(DmsMeasurementBlock node) {
				return node.IsDisabled;
			}

			protected override void SetValue(DmsMeasurementBlock node, bool value) {
				node.IsDisabled = value;
			}
		}

		/// <summary>
		/// The property is typed as byte, so the bound block id is limited to 0 through 255 and is
		/// assigned to the model unchanged.
		/// </summary>
		private class MeasurementBlockIdProperty : ConfiguratorGraphNodeBindableProperty<DmsMeasurementBlock, byte> {

			public MeasurementBlockIdProperty(BaseConfiguratorGraphNode<DmsMeasurementBlock> graphNode) : base(graphNode, StringTable.Get(48031)) { }

			protected override byte GetValue(DmsMeasurementBlock node) {
				return node.MeasurementBlockId;
			}

			protected override void SetValue(DmsMeasurementBlock node, byte value) {
				node.MeasurementBlockId = value;
			}
		}

		private class PhysicalLocationProperty : ConfiguratorGraphNodeBindableProperty<DmsMeasurementBlock, string> {

			public PhysicalLocationProperty(BaseConfiguratorGraphNode<DmsMeasurementBlock> graphNode) : base(graphNode, StringTable.Get(48001)) { }

			protected override string GetValue(DmsMeasurementBlock node) {
				return node.PhysicalLocation;
			}

			protected override void SetValue(DmsMeasurementBlock node, string value) {
				node.PhysicalLocation = value;
			}
		}

		private class DsiMasterModuleEnabledProperty : ConfiguratorGraphNodeBindableProperty<DmsMeasurementBlock, bool> {

			public DsiMasterModuleEnabledProperty(BaseConfiguratorGraphNode<DmsMeasurementBlock> graphNode) : base(graphNode, StringTable.Get(48114)) { }

			protected override bool GetValue(DmsMeasurementBlock node) {
				return node.DsiMasterModuleEnabled;
			}

			protected override void SetValue(DmsMeasurementBlock node, bool value) {
				node.DsiMasterModuleEnabled = value;
			}
		}

		/// <summary>
		/// Binds a reference to a DmsModule object rather than a plain value. SetValue assigns
		/// whatever reference it is given, null included, with no check here.
		/// </summary>
		private class DsiMasterModuleProperty : ConfiguratorGraphNodeBindableProperty<DmsMeasurementBlock, DmsModule> {

			public DsiMasterModuleProperty(BaseConfiguratorGraphNode<DmsMeasurementBlock> graphNode) : base(graphNode, StringTable.Get(48089)) { }

			protected override DmsModule GetValue(DmsMeasurementBlock node) {
				return node.DsiMasterModule;
			}

			protected override void SetValue(DmsMeasurementBlock node, DmsModule value) {
				node.DsiMasterModule = value;
			}
		}

		/// <summary>
		/// Runs the base registration first, then registers two dependencies, each given as a pair
		/// of string-table entries.
		/// </summary>
		protected override void RegisterDependencies() {
			base.RegisterDependencies();
			RegisterDependency(StringTable.Get(47916), StringTable.Get(47900));
			RegisterDependency(StringTable.Get(47895), StringTable.Get(47998));
		}
	}
}
