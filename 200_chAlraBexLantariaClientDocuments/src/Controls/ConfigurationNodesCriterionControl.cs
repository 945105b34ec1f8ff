using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
	/// <summary>
	/// Control to select the configuration nodes that must be matched by the event items.
	/// </summary>
	public partial class ConfigurationNodesCriterionControl : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Creates a new instance of a <see cref="ConfigurationNodesCriterionControl"/>.
		/// </summary>
		public ConfigurationNodesCriterionControl()
		{
			InitializeComponent();

			// create the selection tree list model.
			m_entityTree.Model = new ConfigurationNodeSelectionTreeListModel(m_entityTree, false, new ConfigurationView[]
			{
				ConfigurationView.Hardware,
				ConfigurationView.Machinery
			})

			{
				// Inner nodes can be checked as well as leaves, so a criterion may hold whole
				// branches.
				LeafSelectionOnly = false, // we accept all hits during the filtering
				MultiSelect = true,
				ShowCheckBoxes = true
			};
		}

		/// <summary>
		/// Set the configuration that should be used to retrieve the configuration nodes.
		/// </summary>
		/// <param name="configuration">The configuration root node.</param>
		public void SetConfiguration(IConfigurationRootNode configuration)
		{
			((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).Configuration = configuration;
		}

		/// <summary>
		/// Show the configuration nodes in the control according to the given criterion.
		/// </summary>
		/// <param name="criterion">The criterion holding the configuration nodes to check.</param>
		public void ShowModelInView(ConfigurationNodesCriterion criterion)
		{
			if (criterion == null)
			{
				throw new ArgumentNullException("criterion");
			}

			((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).SetCheckedNodes(criterion.ConfigurationNodes);
			((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).ExpandNodes(ConfigurationView.Machinery, c => c is IPoint);
			((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).ExpandNodes(ConfigurationView.Hardware, c => c is ProcessingBlock);
		}

		/// <summary>
		/// Select the configuration nodes which were added by the filter
		/// </summary>
		public void HandleConfigurationChanged()
		{
			// The added nodes are copied into a Collection before they are handed back to the
			// model for checking.
			ICollection<IConfigurationNode> configurationNodes = new Collection<IConfigurationNode>();

			foreach (var addedNode in ((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).GetAddedNodesOfNewConfiguration())
			{
				configurationNodes.Add(addedNode);
			}
			((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).CheckNodesAccordingToNewConfiguration(configurationNodes);

			((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).ExpandAllNodes();
		}

		/// <summary>
		/// Add the configuration nodes of the control according to the given criterion.
		/// </summary>
		/// <param name="criterion">The criterion that receives the checked configuration nodes.</param>
		public void ApplyViewToModel(ConfigurationNodesCriterion criterion)
		{
			if (criterion == null)
			{
				throw new ArgumentNullException("criterion");
			}

			// The criterion is cleared first, so it ends up holding exactly the checked nodes. If
			// nothing is checked, it is left empty.
			criterion.ConfigurationNodes.Clear();

			foreach (IConfigurationNode entityNode in ((ConfigurationNodeSelectionTreeListModel)m_entityTree.Model).GetCheckedNodes())
			{
				criterion.ConfigurationNodes.Add(entityNode);
			}
		}
	}
}
