/*
 * Edits a states group in a parameter pane. The constructor builds the controls and fills the
 * timestamping choices, and RegisterControls links the name, disabled state, description and
 * timestamping editors to group properties. BindParameters rebuilds the tree list with one row per
 * state entity, binding each row's cell to that entity's OpcUaNode. UnbindParameters then walks
 * those cells to undo each binding before clearing the rows.
 */
using Nevron.UI.WinForm.Controls;

using System;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
	public partial class OpcUaStatesGroupPane : ParameterBasePane
	{
		public OpcUaStatesGroupPane()
		{
			InitializeComponent();
			PopulateTimestampingComboBox();
		}

		protected override void BindParameters()
		{
			var opcUaStatesGroup = GetObject<OpcUaStatesGroup>();

			// Clearing first keeps repeated binding from stacking duplicate rows.
			_treeListStatesEntities.ClearAllNodes();

			foreach (var opcUaStateEntity in opcUaStatesGroup.OpcUaStateEntities)
			{
				var hasNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(opcUaStateEntity, Node.View);
				// Entities with no main node in the current view get no row.
				if (hasNode != null)
				{
					AddStateEntity(hasNode);
				}
			}

			base.BindParameters();
		}

		protected override void UnbindParameters()
		{
			base.UnbindParameters();

			foreach (NTreeListNode nTreeListNode in _treeListStatesEntities.Nodes)
			{
				foreach (NTreeListNodeSubItem subItem in nTreeListNode.SubItems)
				{
					// Only cells built by AddStateEntity carry a hierarchical node in Tag, so
					// others are skipped.
					if (subItem.Tag is not IHierarchicalTreeNode node)
					{
						continue;
					}

					IConfigurationNode opcUaStateEntity = node.Object;
					if (opcUaStateEntity is not OpcUaStateEntity)
					{
						continue;
					}

					Binder.Unbind(opcUaStateEntity, nameof(OpcUaStateEntity.OpcUaNode), (LantariaTreeListNodeStringSubItem)subItem);
				}
			}

			// Rows are cleared only after every cell is unbound, while the cells are still
			// reachable.
			_treeListStatesEntities.ClearAllNodes();
		}

		protected override void RegisterControls()
		{
			ControlsManager.RegisterControl(_textBoxName, nameof(OpcUaStatesGroup.Name));
			ControlsManager.RegisterControl(_enabledDisabledBoxState, nameof(OpcUaStatesGroup.IsDisabled));
			ControlsManager.RegisterControl(_memoBoxDescription, nameof(OpcUaStatesGroup.Description));
			ControlsManager.RegisterControl(_comboBoxTimestamping, nameof(OpcUaStatesGroup.Timestamping));
		}

		private void AddStateEntity(IHierarchicalTreeNode node)
		{
			// The cast throws InvalidCastException if the node's object is not a state entity.
			var stateEntity = (OpcUaStateEntity)node.Object;
			NTreeListNode nTreeListNode = new NTreeListNode();

			// Tag keeps the hierarchical node so UnbindParameters can find the bound entity again.
			var strintTreeListNodeSubItemStateName = new LantariaTreeListNodeStringSubItem()
			{
				Column = _treeListStatesEntities.Columns["StateValue"],
				Tag = node
			};

			Binder.Bind(stateEntity, nameof(stateEntity.OpcUaNode), strintTreeListNodeSubItemStateName);

			nTreeListNode.SubItems.AddRange([
				strintTreeListNodeSubItemStateName
			]);
			_treeListStatesEntities.Nodes.Add(nTreeListNode);
		}

		private void PopulateTimestampingComboBox()
		{
			// Adds one item per enum value, showing its localized text and holding the value
			// itself.
			var values = Enum.GetValues(typeof(OpcUaTimestamping)).Cast<OpcUaTimestamping>();

			foreach (var value in values)
			{
				_comboBoxTimestamping.Properties.Items.Add(new ImageComboBoxItem(value.ToLocalizedString(), value));
			}
		}
	}
}
