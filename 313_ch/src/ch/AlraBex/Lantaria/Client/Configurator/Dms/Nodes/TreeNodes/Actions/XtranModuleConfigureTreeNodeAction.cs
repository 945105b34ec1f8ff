/*
 * Ties the generic configuration run to Xtran modules: the tree action takes the module behind the
 * selected node and runs ModuleConfigureOperation on it inside Helper.Execute with this file's
 * logger. ModuleConfigureOperation supplies the Xtran response factory, a fixed port for direct
 * connections, and the Xtran device writer and validator. It picks Xstat discovery types instead
 * whenever the module is a DmsXstatModule.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.Actions
{
	internal class XtranModuleConfigureTreeNodeAction : XtranConfigureActionBase
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(XtranModuleConfigureTreeNodeAction).FullName);

		public XtranModuleConfigureTreeNodeAction() : base("Configure.Configuration...")
		{
		}

		/// <summary>
		/// The casts assume the node is a DmsXtranModuleConfiguratorTreeNode whose graph node is an
		/// XtranModuleConfiguratorGraphNode; any other node throws InvalidCastException inside the
		/// Helper.Execute delegate.
		/// </summary>
		public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
		{
			Helper.Execute(owner, delegate
			{
				var xtranModule = ((XtranModuleConfiguratorGraphNode) ((DmsXtranModuleConfiguratorTreeNode) node).GraphNode).ConfigurationObject;
				new ModuleConfigureOperation(xtranModule).Execute(owner);
			}, _logger);
		}
	}

	/// <summary>
	/// Xtran-specific hooks for ConfigureOperationBase.
	/// </summary>
	internal class ModuleConfigureOperation : ConfigureOperationBase<DmsXtranModule>
	{
		public ModuleConfigureOperation(DmsXtranModule module) : base(module)
		{
		}

		protected override IXnpMessageFactory GetMessageFactory()
		{
			return XtranMessageFactory.ResponseFactory;
		}

		/// <summary>
		/// Xstat modules are discovered through the Xstat provider, and all other modules through
		/// the Xtran one.
		/// </summary>
		protected override NetworkNodeProvider<DmsModuleNetworkNode> CreateNetworkNodeProvider()
		{
			if (Module is DmsXstatModule)
			{
				return new XstatDmsModuleNetworkNodeProvider();
			}

			return new XtranDmsModuleNetworkNodeProvider();
		}

		/// <summary>
		/// Must match CreateNetworkNodeProvider so the identifier fits the provider that resolves
		/// it.
		/// </summary>
		protected override DmsModuleNetworkNodeIdentifier CreateNetworkNodeIdentifier()
		{
			if (Module is DmsXstatModule)
			{
				return new XstatDmsModuleNetworkNodeIdentifier(Module.SerialNumber);
			}

			return new XtranDmsModuleNetworkNodeIdentifier(Module.SerialNumber);
		}

		/// <summary>
		/// Used only in ConnectionMode.Direct, paired with every DNS-resolved address.
		/// </summary>
		protected override int GetMainServicePort()
		{
			return 30740;
		}

		protected override string WriteConfigurationForDevice()
		{
			return XtranDeviceConfiguration.WriteForDevice(Module);
		}

		protected override bool ValidateConfiguration(System.Xml.Linq.XDocument document, out System.Collections.Generic.IEnumerable<Lantaria.Configuration.Serialization.ValidationError> validationResults)
		{
			return XtranDeviceConfiguration.Instance.Validate(document, out validationResults);
		}
	}
}
