/*
 * Pairs a configuration view with the root tree nodes built for it, picking the tree shape from
 * the mode passed to the constructor. Clear disposes every non-null root and then drops both the
 * tree and the view reference.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes
{
	public class ConfiguratorView
	{
		#region private fields
		private ConfigurationView m_view;
		private IConfiguratorTreeNode[] m_tree;
		#endregion

		#region public properties
		public string Name
		{
			get { return m_view.Name; }
		}

		public IConfiguratorTreeNode[] Tree
		{
			get { return m_tree; }
			set
			{
				// The tree can be replaced, but this setter never lets it become null; only Clear
				// does that.
				if (value == null)
					throw new ArgumentNullException("Tree");

				m_tree = value;
			}
		}

		public ConfigurationView ConfigurationView
		{
			get { return m_view; }
		}
		#endregion

		#region constructor
		public ConfiguratorView(ConfigurationView view, IConfigurationRootNode config, ConfiguratorMode mode)
		{
			m_view = view;
			switch (mode)
			{
				case ConfiguratorMode.Hierarchical:
					// Hierarchical mode always produces exactly one root, the tree returned by the
					// factory.
					m_tree = new IConfiguratorTreeNode[1];
					m_tree[0] = ConfiguratorTreeFactory.GetHierarchicalTree(config, m_view);
					break;
				case ConfiguratorMode.MultiEditGrid:
					m_tree = ConfigurationTreeFactory.BuildMultiEditTree(config, m_view);
					break;
				// Any other mode value is rejected, including an integer cast to ConfiguratorMode
				// that matches no member.
				default:
					throw new NotSupportedException();
			}
		}

		#endregion

		#region public methods
		/// <summary>
		/// Clears all memebers
		/// </summary>
		public void Clear()
		{
			if (m_tree != null)
			{
				// Remove root nodes
				foreach (var root in m_tree)
				{
					if (root != null)
						root.Dispose();
				}
				m_tree = null;
			}
			m_view = null;
		}

		#endregion
	}
}
