/*
 * Names a new configuration object by passing NamingHelper.GetNewName the default name, the names
 * of its future siblings and a string-table entry, so the result does not clash with an existing
 * sibling name.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
	public static class ConfigurationAutoNaming
	{
		#region Public methods

		public static string GetCreatedObjectName(IConfiguratorTreeNode parentConfiguratorTreeNode, string defaultObjectName)
		{
			return NamingHelper.GetNewName(defaultObjectName,
				parentConfiguratorTreeNode.Children.Select(child => child.Name), StringTable.Get(39029), true);
		}
		/// <summary>
		/// Takes the sibling nodes directly instead of a tree node and uses a different
		/// string-table entry.
		/// </summary>
		public static string GetCreatedObjectName<T>(IEnumerable<T> childNodes, string defaultObjectName)
			where T : IConfigurationNode
		{
			return NamingHelper.GetNewName(defaultObjectName,
				childNodes.Select(child => child.Name), StringTable.Get(39019), true);
		}

		#endregion
	}
}
