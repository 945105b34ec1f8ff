/*
 * Shows a Modbus processing block's settings in an editor pane and lists the block's data
 * entities. BindParameters fills the entity list, with one row per entity whose row text is bound
 * to that entity's Path. It then shows the request-in-block option only for master devices and
 * lets the base class bind the fields registered in RegisterControls. UnbindParameters reverses
 * this: base fields first, then each row's Path binding, then the rows themselves. Clicking an
 * entity row activates that entity's tree node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using global::Nevron.UI.WinForm.Controls;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
	public class ModbusProcessingBlockPane : ParameterBasePane
	{
		public ModbusProcessingBlockPane()
		{
			this.InitializeComponent();
		}

		protected override void BindParameters()
		{
			ModbusProcessingBlock processingBlock = base.GetObject<ModbusProcessingBlock>();

			// Rows from an earlier binding are removed first, so rebinding does not duplicate
			// entries.
			this.m_tblDataEntities.ClearAllNodes();

			foreach (ModbusDataEntity dataEntity in processingBlock.Entities) {
				IHierarchicalTreeNode dataEntityNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(dataEntity, base.Node.View);
				// Entities that have no main tree node get no row, so the list can be shorter than
				// Entities.
				if (dataEntityNode != null) {
					this.AddDataEntity(dataEntityNode);
				}
			}
			// Only Master mode shows the label and checkbox; any other mode hides both, although
			// the checkbox stays registered.
			bool isMaster = processingBlock.Device.Mode == ModbusDeviceMode.Master;
			m_lblRequestDataInBlock.Visible = isMaster;
			m_ckbRequestDataInBlock.Visible = isMaster;

			base.BindParameters();
		}

		protected override void UnbindParameters()
		{
			base.UnbindParameters();
			foreach (NTreeListNode node in this.m_tblDataEntities.Nodes) {
				foreach (NTreeListNodeSubItem subItem in node.SubItems) {
					IHierarchicalTreeNode dataEntityNode = subItem.Tag as IHierarchicalTreeNode;

					if (dataEntityNode != null) {
						ModbusDataEntity dataEntity = dataEntityNode.Object as ModbusDataEntity;

						if (dataEntity != null) {
							// Undoes the Path binding made in AddDataEntity. The cast relies on
							// every tagged sub-item being the string sub-item type that
							// AddDataEntity creates.
							Binder.Unbind(dataEntity, "Path", (LantariaTreeListNodeStringSubItem)subItem);
						}
					}
				}
			}
			// Rows are cleared only after unbinding, because the Tag on each sub-item is the only
			// route back to its entity.
			this.m_tblDataEntities.ClearAllNodes();
		}

		protected override void RegisterControls()
		{
			Type modelType = typeof(ModbusProcessingBlock);

			base.ControlsManager.RegisterControl(this.m_txtName, "Name", modelType, BindingType.ReadWrite, LantariaRole.Admin);
			base.ControlsManager.RegisterControl(this.m_txtDescription, "Description", modelType, BindingType.ReadWrite, LantariaRole.Admin);
			base.ControlsManager.RegisterControl(this.m_edbState, "State", modelType, BindingType.ReadWrite, LantariaRole.Admin, LantariaRole.Installer);
			base.ControlsManager.RegisterControl(this.m_tmsUpdateRate, "UpdateRate", modelType, BindingType.ReadWrite, LantariaRole.Admin);
			base.ControlsManager.RegisterControl(this.m_ckbRequestDataInBlock, "RequestDataInAllocatedBlock", modelType, BindingType.ReadWrite, LantariaRole.Admin);
		}

		private void AddDataEntity(IHierarchicalTreeNode node)
		{
			ModbusDataEntity dataEntity;
			LantariaTreeListNodeStringSubItem nameSubItem;
			NTreeListNode treeListNode;

			dataEntity = (ModbusDataEntity)(node.Object);

			treeListNode = new NTreeListNode();
			nameSubItem = new LantariaTreeListNodeStringSubItem();
			// Looks up the column by the name given in InitializeComponent, so renaming that
			// column there breaks this lookup.
			nameSubItem.Column = this.m_tblDataEntities.Columns["m_clNameColumn"];
			// The Tag holds the tree node so that UnbindParameters and OnItemNotify can reach the
			// entity later.
			nameSubItem.Tag = node;
			Binder.Bind(dataEntity, "Path", nameSubItem);
			treeListNode.SubItems.AddRange(new NTreeListNodeSubItem[] { nameSubItem });
			this.m_tblDataEntities.Nodes.Add(treeListNode);
		}

		private bool IsSubItemSelected(NTreeListNodeSubItem subItem) {
			// Turns the screen-based mouse position into tree-list client coordinates so it can be
			// compared with the sub-item's bounds.
			Point location = m_tblDataEntities.PointToClient(MousePosition);
			return subItem.ViewBounds.Contains(location.X, location.Y);
		}

		private void OnItemNotify(object sender, NLightUIItemNotifyData data)
		{
			// Reacts only to notification code 15 and ignores every other code.
			if (data.NotifyCode == 15) {
				NTreeListNode currentNode = data.Sender as NTreeListNode;
				NTreeListNodeSubItem subItem = null;
				if (currentNode != null){
					// Picks the first sub-item of the notifying row that lies under the mouse; if
					// none does, nothing is activated.
					foreach (NTreeListNodeSubItem item in currentNode.SubItems) {
						if (IsSubItemSelected(item)){
							subItem = item;
							break;
						}
					}
				}

				if (subItem != null && subItem.Tag != null)
				{
					IHierarchicalTreeNode hierarchicalNode = (IHierarchicalTreeNode)subItem.Tag;
					if (hierarchicalNode != null &&
					    (ModbusDataEntity)hierarchicalNode.Object != null) {
						hierarchicalNode.ActivateNode();
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds an upper panel holding the field grid and entity list and a lower panel holding
		/// the description, with a splitter between them; sizes and texts come from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ModbusProcessingBlockPane));
			NTreeListColumn nameColumn = new NTreeListColumn();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.m_ckbRequestDataInBlock = new LantariaCheckBox();
			this.m_lblRequestDataInBlock = new Label();
			this.m_edbState = new LantariaEnabledDisabledBox();
			this.m_lblState = new Label();
			this.m_lblDataEntities = new Label();
			this.m_tblDataEntities = new NTreeList();
			this.m_lblName = new Label();
			this.m_txtName = new LantariaTextBox();
			this.m_lblUpdateRate = new Label();
			this.m_tmsUpdateRate = new LantariaTimeSpanBox();
			this.nuiPanel2 = new NUIPanel();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.m_lblDescription = new Label();
			this.m_txtDescription = new LantariaRichTextBox();
			this.nSplitter1 = new NSplitter();
			this.nuiPanel1 = new NUIPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.nuiPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.nuiPanel1.SuspendLayout();
			this.SuspendLayout();
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.m_ckbRequestDataInBlock, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_lblRequestDataInBlock, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_edbState, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblState, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblDataEntities, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_tblDataEntities, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_lblName, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblUpdateRate, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_tmsUpdateRate, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// m_ckbRequestDataInBlock
			//
			this.m_ckbRequestDataInBlock.ButtonProperties.BorderOffset = 2;
			resources.ApplyResources(this.m_ckbRequestDataInBlock, "m_ckbRequestDataInBlock");
			this.m_ckbRequestDataInBlock.Name = "m_ckbRequestDataInBlock";
			//
			// m_lblRequestDataInBlock
			//
			resources.ApplyResources(this.m_lblRequestDataInBlock, "m_lblRequestDataInBlock");
			this.m_lblRequestDataInBlock.Name = "m_lblRequestDataInBlock";
			//
			// m_edbState
			//
			resources.ApplyResources(this.m_edbState, "m_edbState");
			this.m_edbState.Name = "m_edbState";
			this.m_edbState.Value = false;
			//
			// m_lblState
			//
			resources.ApplyResources(this.m_lblState, "m_lblState");
			this.m_lblState.Name = "m_lblState";
			//
			// m_lblDataEntities
			//
			resources.ApplyResources(this.m_lblDataEntities, "m_lblDataEntities");
			this.m_lblDataEntities.Name = "m_lblDataEntities";
			//
			// m_tblDataEntities
			//
			nameColumn.Header.Name = resources.GetString("m_clNameColumn.Header.Name");
			nameColumn.Header.Text = resources.GetString("m_clNameColumn.Header.Text");
			nameColumn.Name = "m_clNameColumn";
			this.m_tblDataEntities.Columns.AddRange(new NTreeListColumn[] { nameColumn });
			this.tableLayoutPanel1.SetColumnSpan(this.m_tblDataEntities, 5);
			resources.ApplyResources(this.m_tblDataEntities, "m_tblDataEntities");
			this.m_tblDataEntities.Name = "m_tblDataEntities";
			this.tableLayoutPanel1.SetRowSpan(this.m_tblDataEntities, 2);
			this.m_tblDataEntities.ItemNotify += new NLightUIItemNotifyEventHandler(this.OnItemNotify);
			//
			// m_lblName
			//
			resources.ApplyResources(this.m_lblName, "m_lblName");
			this.m_lblName.Name = "m_lblName";
			//
			// m_txtName
			//
			resources.ApplyResources(this.m_txtName, "m_txtName");
			this.m_txtName.FieldReadOnly = false;
			this.m_txtName.InformationMessage = "";
			this.m_txtName.IsForwardNavigation = false;
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.NavigationName = null;
			this.m_txtName.ReadOnly = false;
			this.m_txtName.ShowNavigation = false;
			this.m_txtName.UseSystemPasswordChar = false;
			//
			// m_lblUpdateRate
			//
			resources.ApplyResources(this.m_lblUpdateRate, "m_lblUpdateRate");
			this.m_lblUpdateRate.Name = "m_lblUpdateRate";
			//
			// m_tmsUpdateRate
			//
			resources.ApplyResources(this.m_tmsUpdateRate, "m_tmsUpdateRate");
			this.m_tmsUpdateRate.Name = "m_tmsUpdateRate";
			this.m_tmsUpdateRate.Value = TimeSpan.Parse("00:00:00");
			//
			// nuiPanel2
			//
			this.nuiPanel2.Border.Style = global::Nevron.UI.BorderStyle3D.Flat;
			this.nuiPanel2.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.nuiPanel2, "nuiPanel2");
			this.nuiPanel2.MinimumSize = new Size(0, 50);
			this.nuiPanel2.Name = "nuiPanel2";
			//
			// tableLayoutPanel3
			//
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.m_lblDescription, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.m_txtDescription, 0, 1);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			//
			// m_lblDescription
			//
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			//
			// m_txtDescription
			//
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.HiglightColor = RtfColor.White;
			this.m_txtDescription.IsCut = false;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.SelectionNumbered = false;
			this.m_txtDescription.TextColor = RtfColor.Black;
			this.m_txtDescription.Value = "";
			//
			// nSplitter1
			//
			resources.ApplyResources(this.nSplitter1, "nSplitter1");
			this.nSplitter1.MinimumSize = new Size(34, 5);
			this.nSplitter1.Name = "nSplitter1";
			this.nSplitter1.TabStop = false;
			//
			// nuiPanel1
			//
			this.nuiPanel1.Border.Style = global::Nevron.UI.BorderStyle3D.Flat;
			this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
			this.nuiPanel1.Name = "nuiPanel1";
			//
			// ModbusProcessingBlockPane
			//
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.nuiPanel1);
			this.Controls.Add(this.nSplitter1);
			this.Controls.Add(this.nuiPanel2);
			this.MinimumSize = new Size(713, 680);
			this.Name = "ModbusProcessingBlockPane";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.nuiPanel2.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.nuiPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private TableLayoutPanel tableLayoutPanel1;
		private NUIPanel nuiPanel2;
		private TableLayoutPanel tableLayoutPanel3;
		private Label m_lblDescription;
		private LantariaRichTextBox m_txtDescription;
		private NSplitter nSplitter1;
		private NUIPanel nuiPanel1;
		private IContainer components;
		private Label m_lblName;
		private LantariaTextBox m_txtName;
		private Label m_lblUpdateRate;
		private Label m_lblDataEntities;
		private NTreeList m_tblDataEntities;
		private Label m_lblState;
		private LantariaTimeSpanBox m_tmsUpdateRate;
		private LantariaEnabledDisabledBox m_edbState;
		private Label m_lblRequestDataInBlock;
		private LantariaCheckBox m_ckbRequestDataInBlock;
	}
}
