/*
 * Loader for the Standard package. It reports the package identifier and reads the package's
 * content definition from an XML resource embedded in this assembly. It registers a tree builder
 * that shows DataManagement objects in the data storage view, and it registers two server alarm
 * factories with the shared AlarmFactoryManager.
 */
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Services.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	/// <summary>
	/// Standard package data and service loader.
	/// </summary>
	public class Loader : AbstractLoader
	{
		#region Public Properties

		/// <inheritdoc />
		public override PackageIdentifier Package
		{
			get
			{
				return PackageIdentifier.Standard;
			}
		}

		#endregion

		#region Public Methods

		/// <inheritdoc />
		public override XmlDocument GetContentDefinition()
		{
			// The manifest resource name must match the embedded resource exactly, because the
			// lookup is by full name in the executing assembly.
			return this.GetContentDefinition(Assembly.GetExecutingAssembly(), "ch.AlraBex.Lantaria.Configurator.Standard.Content.xml");
		}

		/// <inheritdoc />
		public override void RegisterTreeNodeBuilders()
		{
			// For each DataManagement object, the builder creates a DataManagementTreeNode. That
			// tree node wraps the graph node returned by ConfiguratorGraphFactory.GetNode, whose
			// lambda supplies a DataManagementGraphNode for the object.
			ConfiguratorTreeFactory.RegisterHierarchicalBuilder(
				ConfigurationView.DataStorage,
				new ConfiguratorHierarchicalTreeBuilder<ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement>((n, f) =>
				{
					return new DataManagementTreeNode(ConfiguratorGraphFactory.GetNode(n, m => new DataManagementGraphNode(n)), f);
				}), null, null, null);
		}

		/// <inheritdoc />
		public override void Load()
		{
			// The alarm factory manager is shared, so these registrations make the ring sector
			// acceptance region and fixed limits server alarms available to it.
			AlarmFactoryManager.RegisterFactory(new RingSectorAcceptanceRegionServerAlarmFactory());
			AlarmFactoryManager.RegisterFactory(new FixedLimitsServerAlarmFactory());
		}
		#endregion
	}
}
