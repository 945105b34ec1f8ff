/*
 * Provides a WinForms parameter pane for editing one XmcTachoInputChannel. The constructor builds
 * the controls and fills the signal transmission mode list once. Each BindParameters call fills
 * the input channel and bus line lists and rebuilds the tree of processing blocks attached to the
 * channel. It then lets the base class bind the controls registered in RegisterControls and sets
 * which controls are enabled. UnbindParameters empties those lists again. Whenever the signal
 * origin or the bus routing state changes, the enabled state is worked out again.
 */
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
	[ToolboxItem(false)]
	public class TachoInputChannelPane : ParameterBasePane
	{
		/// <summary>
		/// Holds designer components; Dispose releases it only when it is non-null.
		/// </summary>
		private IContainer components;

		private NUIPanel nuiPanel1;

		private TableLayoutPanel tableLayoutPanel1;

		private NSplitter nSplitter1;

		private NUIPanel nuiPanel2;

		private TableLayoutPanel tableLayoutPanel3;

		private Label label7;

		private LantariaRichTextBox m_txtDescription;

		private Label m_lblName;

		private Label m_lblInputChannel;

		private Label label3;

		private Label m_lblSensorOrientation;

		private Label label19;

		private NTreeList m_tblAttachedSpeedPoints;

		private LantariaPhysicalValueBox m_pvxSensorOrientation;

		private LantariaComboBox m_cbxSignalTransmissionMode;

		private LantariaComboBox m_cbxInputChannel;

		private LantariaTextBox m_txtName;

		private Label m_lblState;

		private LantariaEnabledDisabledBox m_edbState;

		private NGroupBox m_gbTachoBusRouting;

		private TableLayoutPanel tableLayoutPanel2;

		private Label m_lblTachoBusRoutingState;

		private LantariaComboBox m_cbxTachoBusLine;

		private Label m_lblTachoBusLine;

		private LantariaEnabledDisabledBox m_edbTachoBusRoutingState;

		private LantariaComboBox m_cbxInputTachoBusLine;

		private Label m_lblInputTachoBusLine;

		private Label m_lblSignalOrigin;

		private LantariaComboBox m_cbxSignalOrigin;

		public TachoInputChannelPane()
		{
			InitializeComponent();
			// This list is filled once, here, and UnbindParameters never clears it, so rebinding
			// does not add duplicate items.
			PopulateSignalTransmissionMode();
		}

		protected override void BindParameters()
		{
			// The physical quantity is set before binding, so the orientation value is shown as an
			// angle.
			m_pvxSensorOrientation.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Angle;
			XmcTachoInputChannel xmcTachoInputChannel = GetObject<XmcTachoInputChannel>();
			// The lists are filled before base.BindParameters runs, so their items exist when the
			// registered controls receive their values.
			PopulateInputChannel();
			PopulateTachoBusLine(m_cbxInputTachoBusLine);
			PopulateTachoBusLine(m_cbxTachoBusLine);
			// UnbindParameters leaves the tree nodes in place, so clearing them here keeps a
			// rebind from adding a second row for each block.
			m_tblAttachedSpeedPoints.ClearAllNodes();
			// Only tacho blocks on this card whose InputChannel equals the bound channel get a
			// row, and blocks with no main tree node are skipped.
			foreach (XmcTachoProcessingBlock item in xmcTachoInputChannel.Card.GetProcessingBlocks<XmcTachoProcessingBlock>())
			{
				if (item.InputChannel == xmcTachoInputChannel)
				{
					IHierarchicalTreeNode mainHierarchicalNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(item, Node.View);
					if (mainHierarchicalNode != null)
					{
						AddPoint(mainHierarchicalNode);
					}
				}
			}
			base.BindParameters();
			// Must come after base binding, because it reads m_cbxSignalOrigin.SelectedItem, which
			// needs to be non-null for the Equals call.
			SetControlEnabledState();
		}

		protected override void UnbindParameters()
		{
			base.UnbindParameters();
			// These lists are refilled on every bind, so they are emptied here to keep items from
			// piling up.
			m_cbxInputChannel.ListBoxItems.Clear();
			m_cbxTachoBusLine.ListBoxItems.Clear();
			m_cbxInputTachoBusLine.ListBoxItems.Clear();
			foreach (NTreeListNode node in m_tblAttachedSpeedPoints.Nodes)
			{
				foreach (NTreeListNodeSubItem subItem in node.SubItems)
				{
					// Sub-items whose Tag is not a tree node, or whose object is not a processing
					// block, are skipped.
					XmcProcessingBlock xmcProcessingBlock = (subItem.Tag as IHierarchicalTreeNode)?.Object as XmcProcessingBlock;
					if (xmcProcessingBlock != null)
					{
						Binder.Unbind(xmcProcessingBlock, "InputChannelSubItems", (LantariaTreeListNodeStringSubItem)subItem);
					}
				}
			}
		}

		protected override void RegisterControls()
		{
			// Each control is tied by property name to XmcTachoInputChannel as read-write, and the
			// role arrays name only Admin.
			Type typeFromHandle = typeof(XmcTachoInputChannel);
			base.ControlsManager.RegisterControl(m_txtName, "Name", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_txtDescription, "Description", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_cbxSignalOrigin, "SignalOrigin", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_cbxSignalTransmissionMode, "SignalTransmissionMode", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_cbxInputChannel, "InputChannelNumber", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_cbxInputTachoBusLine, "InputTachoBusLine", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_cbxTachoBusLine, "TachoBusLine", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_pvxSensorOrientation, "SpeedPointOrientationAngle", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_edbTachoBusRoutingState, "TachoBusRoutingState", typeFromHandle, BindingType.ReadWrite, new LantariaRole[1]
			{
			LantariaRole.Admin
			});
			base.ControlsManager.RegisterControl(m_edbState, "State", typeFromHandle, BindingType.ReadWrite, new LantariaRole[2]
			{
				LantariaRole.Admin,
				LantariaRole.Admin
			});
		}

		/// <summary>
		/// Adds one single-column row for a block and binds its text to the block's
		/// Parent.Parent.Name. The Tag keeps the tree node so OnItemNotify can activate it and
		/// UnbindParameters can find the block.
		/// </summary>
		private void AddPoint(IHierarchicalTreeNode pointNode)
		{
			// This direct cast throws if the node's object is not a processing block.
			XmcProcessingBlock xmcProcessingBlock = (XmcProcessingBlock)(object)pointNode.Object;
			NTreeListNode nTreeListNode = new NTreeListNode();
			LantariaTreeListNodeStringSubItem lantariaTreeListNodeStringSubItem = new LantariaTreeListNodeStringSubItem
			{
				Column = m_tblAttachedSpeedPoints.Columns[0],
				Tag = pointNode
			};
			Binder.Bind(xmcProcessingBlock, "Parent.Parent.Name", (IBindable)(object)lantariaTreeListNodeStringSubItem);
			nTreeListNode.SubItems.AddRange(new LantariaTreeListNodeStringSubItem[1]
			{
				lantariaTreeListNodeStringSubItem
			});
			m_tblAttachedSpeedPoints.Nodes.Add(nTreeListNode);
		}

		private void PopulateSignalTransmissionMode()
		{
			// Each item shows the mode's display name and keeps the enum value in its Tag.
			foreach (SignalTransmissionMode availableSignalTransmissionMode in XmcInputChannel.AvailableSignalTransmissionModes)
			{
				NListBoxItem nListBoxItem = new NListBoxItem();
				nListBoxItem.Text = availableSignalTransmissionMode.ConvertEnumValueToDisplayName();
				nListBoxItem.Tag = availableSignalTransmissionMode;
				m_cbxSignalTransmissionMode.ListBoxItems.Add(nListBoxItem);
			}
		}

		private void PopulateInputChannel()
		{
			int[] tachoInputChannelNumbers = XmcConfiguratorConstants.TachoInputChannelNumbers;
			int num = tachoInputChannelNumbers.Length;
			for (int i = 0; i < num; i++)
			{
				NListBoxItem nListBoxItem = new NListBoxItem();
				nListBoxItem.Text = XmcConfiguratorConstants.TachoInputChannelNumbers[i].ToString();
				// The Tag is zero-based while the text is not, so a channel numbered 3 is shown as
				// "3" and stored as 2.
				nListBoxItem.Tag = XmcConfiguratorConstants.TachoInputChannelNumbers[i] - 1;
				m_cbxInputChannel.ListBoxItems.Add(nListBoxItem);
			}
		}

		/// <summary>
		/// The Tag is the position in TachoBusLines, not the displayed value, so the first entry
		/// always has Tag 0. It is static because it touches only the combo box it is given.
		/// </summary>
		private static void PopulateTachoBusLine(LantariaComboBox comboBox)
		{
			for (int i = 0; i < XmcConfiguratorConstants.TachoBusLines.Length; i++)
			{
				NListBoxItem nListBoxItem = new NListBoxItem();
				nListBoxItem.Text = XmcConfiguratorConstants.TachoBusLines[i].ToString();
				nListBoxItem.Tag = i;
				comboBox.ListBoxItems.Add(nListBoxItem);
			}
		}

		private void SetControlEnabledState()
		{
			// The routing group and its state box depend only on whether the origin is TachoBus.
			bool isSignalOrigin = m_cbxSignalOrigin.SelectedItem.Equals(XmcTachoInputChannelSignalOrigin.TachoBus);
			m_gbTachoBusRouting.Enabled = isSignalOrigin;
			m_edbTachoBusRoutingState.Enabled = isSignalOrigin;
			// The bus line also needs routing turned on. For example, with origin TachoBus and
			// routing disabled, the group stays enabled but the line combo is disabled.
			m_cbxTachoBusLine.Enabled = (isSignalOrigin && m_edbTachoBusRoutingState.Value);
			m_cbxInputChannel.Enabled = m_cbxSignalOrigin.SelectedItem.Equals(XmcTachoInputChannelSignalOrigin.TachoBus);
			m_cbxInputTachoBusLine.Enabled = m_cbxSignalOrigin.SelectedItem.Equals(XmcTachoInputChannelSignalOrigin.TachoBus);
		}

		private void OnItemNotify(object sender, NLightUIItemNotifyData data)
		{
			// Acts only on notify code 15 raised by a tree list node; any other code or sender is
			// ignored.
			if (data.NotifyCode == 15 && !(data.Sender as NTreeListNode == null))
			{
				// Picks the sub-item under the mouse pointer and activates its tree node, which
				// brings that block's node forward.
				LantariaTreeListNodeStringSubItem lantariaTreeListNodeStringSubItem = ((NTreeListNode)data.Sender).SubItems.OfType<LantariaTreeListNodeStringSubItem>().FirstOrDefault(IsSubItemSelected);
				if (lantariaTreeListNodeStringSubItem != null && lantariaTreeListNodeStringSubItem.Tag != null)
				{
					(lantariaTreeListNodeStringSubItem.Tag as IHierarchicalTreeNode).ActivateNode();
				}
			}
		}

		private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
		{
			// The screen mouse position is converted to the tree list's client coordinates, so it
			// can be compared with ViewBounds.
			Point point = m_tblAttachedSpeedPoints.PointToClient(Control.MousePosition);
			return subItem.ViewBounds.Contains(point.X, point.Y);
		}

		private void OnTachoBusRoutingStateChanged(IBindable sender, BindableValueChangedArgs args)
		{
			// Wired to the routing state box in InitializeComponent, so toggling routing updates
			// the bus line combo.
			SetControlEnabledState();
		}

		private void OnSignalOriginValueChanged(IBindable sender, BindableValueChangedArgs args)
		{
			// Wired to the signal origin combo in InitializeComponent.
			SetControlEnabledState();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a main grid, a splitter and a description panel, with layout suspended until
		/// every control is placed. It wires the ValueChanged and ItemNotify handlers and sets a
		/// minimum size of 650 by 547.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes.TachoInputChannelPane));
			Nevron.UI.WinForm.Controls.NTreeListColumn nTreeListColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
			this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_cbxSignalOrigin = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.m_lblSignalOrigin = new System.Windows.Forms.Label();
			this.m_cbxInputTachoBusLine = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.m_lblInputTachoBusLine = new System.Windows.Forms.Label();
			this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
			this.m_lblState = new System.Windows.Forms.Label();
			this.m_pvxSensorOrientation = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
			this.m_cbxSignalTransmissionMode = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.m_lblSensorOrientation = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_cbxInputChannel = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.m_lblInputChannel = new System.Windows.Forms.Label();
			this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_tblAttachedSpeedPoints = new Nevron.UI.WinForm.Controls.NTreeList();
			this.m_gbTachoBusRouting = new Nevron.UI.WinForm.Controls.NGroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_cbxTachoBusLine = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.m_lblTachoBusLine = new System.Windows.Forms.Label();
			this.m_edbTachoBusRoutingState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
			this.m_lblTachoBusRoutingState = new System.Windows.Forms.Label();
			this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
			this.nuiPanel2 = new Nevron.UI.WinForm.Controls.NUIPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label7 = new System.Windows.Forms.Label();
			this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
			this.nuiPanel1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.m_gbTachoBusRouting.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.nuiPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.SuspendLayout();
			this.nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Sunken;
			this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
			this.nuiPanel1.Name = "nuiPanel1";
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.m_cbxSignalOrigin, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_lblSignalOrigin, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_cbxInputTachoBusLine, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_lblInputTachoBusLine, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_edbState, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblState, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_pvxSensorOrientation, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_cbxSignalTransmissionMode, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.label19, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.m_lblSensorOrientation, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.m_cbxInputChannel, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_lblInputChannel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblName, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_tblAttachedSpeedPoints, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.m_gbTachoBusRouting, 0, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this.m_cbxSignalOrigin, "m_cbxSignalOrigin");
			this.m_cbxSignalOrigin.DropDownWidth = 0;
			this.m_cbxSignalOrigin.Editable = false;
			this.m_cbxSignalOrigin.FieldReadOnly = false;
			this.m_cbxSignalOrigin.ImageList = null;
			this.m_cbxSignalOrigin.Name = "m_cbxSignalOrigin";
			this.m_cbxSignalOrigin.SelectedIndex = -1;
			this.m_cbxSignalOrigin.SelectedItem = null;
			this.m_cbxSignalOrigin.SelectedValue = null;
			this.m_cbxSignalOrigin.Sorted = false;
			this.m_cbxSignalOrigin.UseAutoDropDownWidth = true;
			this.m_cbxSignalOrigin.UseAutoFill = true;
			this.m_cbxSignalOrigin.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnSignalOriginValueChanged);
			resources.ApplyResources(this.m_lblSignalOrigin, "m_lblSignalOrigin");
			this.m_lblSignalOrigin.Name = "m_lblSignalOrigin";
			resources.ApplyResources(this.m_cbxInputTachoBusLine, "m_cbxInputTachoBusLine");
			this.m_cbxInputTachoBusLine.DropDownWidth = 0;
			this.m_cbxInputTachoBusLine.Editable = false;
			this.m_cbxInputTachoBusLine.FieldReadOnly = false;
			this.m_cbxInputTachoBusLine.ImageList = null;
			this.m_cbxInputTachoBusLine.Name = "m_cbxInputTachoBusLine";
			this.m_cbxInputTachoBusLine.SelectedIndex = -1;
			this.m_cbxInputTachoBusLine.SelectedItem = null;
			this.m_cbxInputTachoBusLine.SelectedValue = null;
			this.m_cbxInputTachoBusLine.Sorted = false;
			this.m_cbxInputTachoBusLine.UseAutoDropDownWidth = true;
			this.m_cbxInputTachoBusLine.UseAutoFill = true;
			resources.ApplyResources(this.m_lblInputTachoBusLine, "m_lblInputTachoBusLine");
			this.m_lblInputTachoBusLine.Name = "m_lblInputTachoBusLine";
			resources.ApplyResources(this.m_edbState, "m_edbState");
			this.m_edbState.Name = "m_edbState";
			this.m_edbState.Value = false;
			resources.ApplyResources(this.m_lblState, "m_lblState");
			this.m_lblState.Name = "m_lblState";
			resources.ApplyResources(this.m_pvxSensorOrientation, "m_pvxSensorOrientation");
			this.m_pvxSensorOrientation.Name = "m_pvxSensorOrientation";
			this.m_pvxSensorOrientation.PhysicalQuantity = null;
			this.m_pvxSensorOrientation.ReadOnly = false;
			resources.ApplyResources(this.m_cbxSignalTransmissionMode, "m_cbxSignalTransmissionMode");
			this.m_cbxSignalTransmissionMode.DropDownWidth = 0;
			this.m_cbxSignalTransmissionMode.Editable = false;
			this.m_cbxSignalTransmissionMode.FieldReadOnly = false;
			this.m_cbxSignalTransmissionMode.ImageList = null;
			this.m_cbxSignalTransmissionMode.Name = "m_cbxSignalTransmissionMode";
			this.m_cbxSignalTransmissionMode.SelectedIndex = -1;
			this.m_cbxSignalTransmissionMode.SelectedItem = null;
			this.m_cbxSignalTransmissionMode.SelectedValue = null;
			this.m_cbxSignalTransmissionMode.Sorted = false;
			this.m_cbxSignalTransmissionMode.UseAutoDropDownWidth = true;
			this.m_cbxSignalTransmissionMode.UseAutoFill = false;
			resources.ApplyResources(this.label19, "label19");
			this.tableLayoutPanel1.SetColumnSpan(this.label19, 5);
			this.label19.Name = "label19";
			resources.ApplyResources(this.m_lblSensorOrientation, "m_lblSensorOrientation");
			this.m_lblSensorOrientation.Name = "m_lblSensorOrientation";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.m_cbxInputChannel, "m_cbxInputChannel");
			this.m_cbxInputChannel.DropDownWidth = 0;
			this.m_cbxInputChannel.Editable = false;
			this.m_cbxInputChannel.FieldReadOnly = false;
			this.m_cbxInputChannel.ImageList = null;
			this.m_cbxInputChannel.Name = "m_cbxInputChannel";
			this.m_cbxInputChannel.SelectedIndex = -1;
			this.m_cbxInputChannel.SelectedItem = null;
			this.m_cbxInputChannel.SelectedValue = null;
			this.m_cbxInputChannel.Sorted = false;
			this.m_cbxInputChannel.UseAutoDropDownWidth = true;
			this.m_cbxInputChannel.UseAutoFill = true;
			resources.ApplyResources(this.m_lblInputChannel, "m_lblInputChannel");
			this.m_lblInputChannel.Name = "m_lblInputChannel";
			resources.ApplyResources(this.m_txtName, "m_txtName");
			this.m_txtName.FieldReadOnly = false;
			this.m_txtName.InformationMessage = "";
			this.m_txtName.IsForwardNavigation = false;
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.NavigationName = null;
			this.m_txtName.ReadOnly = false;
			this.m_txtName.ShowNavigation = true;
			this.m_txtName.UseSystemPasswordChar = false;
			resources.ApplyResources(this.m_lblName, "m_lblName");
			this.m_lblName.Name = "m_lblName";
			nTreeListColumn.Header.Name = null;
			nTreeListColumn.Header.Text = resources.GetString("nTreeListColumn1.Header");
			nTreeListColumn.Name = "";
			this.m_tblAttachedSpeedPoints.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[1]
			{
			nTreeListColumn
			});
			this.tableLayoutPanel1.SetColumnSpan(this.m_tblAttachedSpeedPoints, 5);
			resources.ApplyResources(this.m_tblAttachedSpeedPoints, "m_tblAttachedSpeedPoints");
			this.m_tblAttachedSpeedPoints.Name = "m_tblAttachedSpeedPoints";
			this.m_tblAttachedSpeedPoints.ItemNotify += new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(this.OnItemNotify);
			this.tableLayoutPanel1.SetColumnSpan(this.m_gbTachoBusRouting, 5);
			this.m_gbTachoBusRouting.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.m_gbTachoBusRouting, "m_gbTachoBusRouting");
			this.m_gbTachoBusRouting.Name = "m_gbTachoBusRouting";
			this.m_gbTachoBusRouting.TabStop = false;
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.m_cbxTachoBusLine, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lblTachoBusLine, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_edbTachoBusRoutingState, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lblTachoBusRoutingState, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			resources.ApplyResources(this.m_cbxTachoBusLine, "m_cbxTachoBusLine");
			this.m_cbxTachoBusLine.DropDownWidth = 0;
			this.m_cbxTachoBusLine.Editable = false;
			this.m_cbxTachoBusLine.FieldReadOnly = false;
			this.m_cbxTachoBusLine.ImageList = null;
			this.m_cbxTachoBusLine.Name = "m_cbxTachoBusLine";
			this.m_cbxTachoBusLine.SelectedIndex = -1;
			this.m_cbxTachoBusLine.SelectedItem = null;
			this.m_cbxTachoBusLine.SelectedValue = null;
			this.m_cbxTachoBusLine.Sorted = false;
			this.m_cbxTachoBusLine.UseAutoDropDownWidth = true;
			this.m_cbxTachoBusLine.UseAutoFill = true;
			resources.ApplyResources(this.m_lblTachoBusLine, "m_lblTachoBusLine");
			this.m_lblTachoBusLine.Name = "m_lblTachoBusLine";
			resources.ApplyResources(this.m_edbTachoBusRoutingState, "m_edbTachoBusRoutingState");
			this.m_edbTachoBusRoutingState.Inverted = false;
			this.m_edbTachoBusRoutingState.Name = "m_edbTachoBusRoutingState";
			this.m_edbTachoBusRoutingState.Value = true;
			this.m_edbTachoBusRoutingState.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnTachoBusRoutingStateChanged);
			resources.ApplyResources(this.m_lblTachoBusRoutingState, "m_lblTachoBusRoutingState");
			this.m_lblTachoBusRoutingState.Name = "m_lblTachoBusRoutingState";
			resources.ApplyResources(this.nSplitter1, "nSplitter1");
			this.nSplitter1.MinimumSize = new System.Drawing.Size(34, 5);
			this.nSplitter1.Name = "nSplitter1";
			this.nSplitter1.TabStop = false;
			this.nuiPanel2.Border.Style = Nevron.UI.BorderStyle3D.Sunken;
			this.nuiPanel2.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.nuiPanel2, "nuiPanel2");
			this.nuiPanel2.MinimumSize = new System.Drawing.Size(0, 50);
			this.nuiPanel2.Name = "nuiPanel2";
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.label7, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.m_txtDescription, 0, 1);
			this.tableLayoutPanel3.MinimumSize = new System.Drawing.Size(0, 30);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.Yellow;
			this.m_txtDescription.IsCut = false;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.SelectionNumbered = false;
			this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
			this.m_txtDescription.Value = "";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.nuiPanel1);
			base.Controls.Add(this.nSplitter1);
			base.Controls.Add(this.nuiPanel2);
			this.MinimumSize = new System.Drawing.Size(650, 547);
			base.Name = "TachoInputChannelPane";
			this.nuiPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.m_gbTachoBusRouting.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.nuiPanel2.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
