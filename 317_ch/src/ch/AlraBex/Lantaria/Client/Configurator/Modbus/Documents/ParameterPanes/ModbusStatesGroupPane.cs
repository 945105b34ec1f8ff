/*
 * Edits a Modbus states group through the designer controls and a tree list of state entities.
 * RegisterControls hands each editor to ControlsManager: four by their EditValue property, and the
 * polling rate box by the PollingRate property of ModbusStatesGroup. BindParameters and
 * UnbindParameters walk every node's sub-items, unbind each ModbusStateEntity found through the
 * sub-item's tag, then clear the tree list. BindParameters does this before the base binding;
 * UnbindParameters does it after.
 */
#region Using Directives

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
	/// <summary>Parameter pane for a Modbus states group.</summary>
	[ToolboxItem(false)]
	public partial class ModbusStatesGroupPane : ParameterBasePane
	{
		/// <summary>
		/// Creates a new instance of <see cref="ModbusStatesGroupPane"/>.
		/// </summary>
		public ModbusStatesGroupPane()
		{
			// Creates the designer controls; every field registered or walked below is null until
			// this runs.
			InitializeComponent();
		}

		/// <summary>
		/// Registers all controls that will be displayed by this pane.
		/// </summary>
		protected override void RegisterControls()
		{
			ControlsManager.RegisterControl(_txtName, nameof(_txtName.EditValue));
			ControlsManager.RegisterControl(_txtDescription, nameof(_txtDescription.EditValue));
			ControlsManager.RegisterControl(_edbState, nameof(_edbState.EditValue));
			// Unlike the other registrations, this one names the ModbusStatesGroup property
			// directly, with read-write binding for any role.
			ControlsManager.RegisterControl(m_timeSpanBoxPollingRate, nameof(ModbusStatesGroup.PollingRate), typeof(ModbusStatesGroup), BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Any);
			ControlsManager.RegisterControl(_checkBoxRequestDataInBlock, nameof(_checkBoxRequestDataInBlock.EditValue));
		}

		/// <summary>
		/// Bind the data on the control with the data from the parameter to configure.
		/// </summary>
		protected override void BindParameters()
		{
			// Sub-items are skipped when their tag is not an IHierarchicalTreeNode or its object
			// is not a ModbusStateEntity.
			foreach (NTreeListNode t in _tblStateEntities.Nodes)
			{
				foreach (NTreeListNodeSubItem subItem in t.SubItems)
				{
					var hierarchicalTreeNode = subItem.Tag as IHierarchicalTreeNode;
					if (hierarchicalTreeNode != null)
					{
						var modbusTcpDeviceCfg = hierarchicalTreeNode.Object as ModbusStateEntity;
						if (modbusTcpDeviceCfg != null)
						{
							// The cast throws InvalidCastException if a matching sub-item is not a
							// LantariaTreeListNodeStringSubItem.
							Binder.Unbind(modbusTcpDeviceCfg, nameof(modbusTcpDeviceCfg.IsDisabled), (LantariaTreeListNodeStringSubItem)subItem);
						}
					}
				}
			}

			// Clearing comes after the loop, so each binding is removed while its node can still
			// be reached.
			_tblStateEntities.ClearAllNodes();

			base.BindParameters();
		}

		/// <summary>
		/// Unbind the current parameter in the pane.
		/// </summary>
		protected override void UnbindParameters()
		{
			// Base unbinding runs first; the entity bindings are removed afterwards.
			base.UnbindParameters();

			foreach (NTreeListNode t in _tblStateEntities.Nodes)
			{
				foreach (NTreeListNodeSubItem subItem in t.SubItems)
				{
					var hierarchicalTreeNode = subItem.Tag as IHierarchicalTreeNode;
					if (hierarchicalTreeNode != null)
					{
						var modbusTcpDeviceCfg = hierarchicalTreeNode.Object as ModbusStateEntity;
						if (modbusTcpDeviceCfg != null)
						{
							// Same tag and cast rules as in BindParameters, but the Name binding
							// is removed.
							Binder.Unbind(modbusTcpDeviceCfg, nameof(modbusTcpDeviceCfg.Name), (LantariaTreeListNodeStringSubItem)subItem);
						}
					}
				}
			}

			_tblStateEntities.ClearAllNodes();
		}
	}
}
