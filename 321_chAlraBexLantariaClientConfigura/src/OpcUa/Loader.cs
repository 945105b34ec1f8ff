/*
 * Plugs the OPC UA package into the configurator. It reports the OPC UA package identifier and
 * supplies a content definition read from the embedded Configurator.xml resource. It also
 * registers Hardware-view tree builders for OPC UA devices and servers. Load does nothing for this
 * package.
 */
using System.Reflection;
using System.Xml; 
 
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeNodes;


namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa
{
	public class Loader : AbstractLoader
	{
		#region Properties

		/// 
		/// <see cref="AbstractLoader.Package"/>
		public override PackageIdentifier Package
		{
			// Delegates to OpcUaGlobalProvider.PackageId.
			get { return OpcUaGlobalProvider.PackageId; }
		}

		#endregion

		#region Overrides

		/// 
		/// <see cref="AbstractLoader.GetContentDefinition"/>
		public override XmlDocument GetContentDefinition()
		{
			// The resource name must match exactly; GetManifestResourceStream returns null when no
			// resource has that name.
			using (var definitionStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Configurator.xml"))
			{
				if (definitionStream != null)
				{
					var result = new XmlDocument();
					result.Load(definitionStream);
					return result;
				}
			}

			// Callers get null, not an exception, when the resource is missing.
			return null;
		}

		/// 
		/// <see cref="AbstractLoader.Load"/>
		public override void Load()
		{
		}

		/// 
		/// <see cref="AbstractLoader.RegisterTreeNodeBuilders"/>
		public override void RegisterTreeNodeBuilders()
		{
			// Hardware
			ConfiguratorTreeFactory.RegisterHierarchicalBuilder<OpcUaDevice>(
				ConfigurationView.Hardware,
				new ConfiguratorHierarchicalTreeBuilder<OpcUaDevice>(
					(n, f) => new OpcUaDeviceTreeNode(ConfiguratorGraphFactory.GetNode<OpcUaDevice, OpcUaDeviceGraphNode>(n, m => new OpcUaDeviceGraphNode(n)), f)), null, null, null);

			// Follows the same pattern as the device registration. Each tree node wraps the graph
			// node from ConfiguratorGraphFactory.GetNode, whose lambda supplies a new
			// OpcUaServerGraphNode for n.
			ConfiguratorTreeFactory.RegisterHierarchicalBuilder<OpcUaServer>(
				ConfigurationView.Hardware,
				new ConfiguratorHierarchicalTreeBuilder<OpcUaServer>(
					(n, f) => new OpcUaServerNode(ConfiguratorGraphFactory.GetNode<OpcUaServer, OpcUaServerGraphNode>(n, m => new OpcUaServerGraphNode(n)), f)), null, null, null);
		}

		#endregion
	}
}
