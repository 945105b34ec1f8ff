/*
 * Shows and edits a machine unit's name and description, and lists its shafts and attached points.
 * BindParameters hooks the unit's name to a watcher, builds one shaft row per shaft, and fills the
 * points list; UnbindParameters undoes the same steps in the same order against the same object.
 * When the shaft list raises notify code 15, the subitem under the mouse has its configurator tree
 * node activated. Each change to the unit's name pulses the Name of the unit's machine states
 * group.
 */
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
   /// <summary>
   /// Parameter pane for Machine units.
   /// </summary>
   public class MachineUnitPane : ParameterBasePane
   {
      #region Fields

      private IContainer components;
      private NSplitter nSplitter1;
      private NUIPanel nuiPanel1;
      private TableLayoutPanel tableLayoutPanel1;
      private Label label1;
      private LantariaTextBox m_txtName;
      private NTreeList m_lstShafts;
      private Label label4;
      private AttachedPointsList m_lstAttachedPoints;
      private Label label2;
      private NUIPanel nuiPanel2;
      private TableLayoutPanel tableLayoutPanel3;
      private Label label7;
      private LantariaRichTextBox m_txtDescription;
      /// <summary>
      /// Watches the unit's Name binding; its ValueChanged handler, wired in InitializeComponent,
      /// forwards name changes to the machine states group.
      /// </summary>
      private BindingWatcher m_nameWatcher;

      #endregion

      #region Constructors

      /// <summary>
      /// Default constructor
      /// </summary>
      public MachineUnitPane()
         : base()
      {
         InitializeComponent();
      }

      #endregion

      #region Overriden methods

      protected override void BindParameters()
      {
         base.BindParameters();

         MachineUnit device = GetObject<MachineUnit>();
         // The name goes to the watcher rather than to a text box, so edits to the name reach
         // OnNameWatcherValueChanged.
         Binder.Bind(device, "Name", m_nameWatcher, true);

         // populate machining shafts
         PopulateShaftNodes();

         // populate attached points
         m_lstAttachedPoints.Initialize(device.Points);
         // The points list is filled first, then watched, so later changes to Points arrive after
         // the initial content exists.
         m_lstAttachedPoints.BindPointsWatcher(device, "Points");
      }

      protected override void UnbindParameters()
      {
         base.UnbindParameters();

         MachineUnit device = GetObject<MachineUnit>();
         // Unbind takes the same object, property and target as the Bind call, so it releases
         // exactly that binding.
         Binder.Unbind(device, "Name", m_nameWatcher);

         // clear machining shafts
         ClearShaftnodes();

         // clear attached points
         m_lstAttachedPoints.UnbindPointsWatcher(device, "Points");
         // The watcher is released before the list is cleared, so no change notification lands on
         // an emptied list.
         m_lstAttachedPoints.Clear();
      }

      protected override void RegisterControls()
      {
         Type deviceType = typeof(MachineUnit);
         // Property names are passed as strings and must match MachineUnit's own property names
         // for the registration to take effect.
         ControlsManager.RegisterControl(m_txtName, "Name", deviceType, BindingType.ReadWrite, LantariaRole.Installer);
         ControlsManager.RegisterControl(m_txtDescription, "Description", deviceType, BindingType.ReadWrite, LantariaRole.Installer);
      }

      #endregion

      #region Private methods

      #region Shaft management

      private void BindShaftNode(NTreeListNode node)
      {
         // A node with no subitems has nothing to bind and is skipped.
         if (node == null || node.SubItems.Count < 1)
            return;

         // Relies on the column named "Name" created in InitializeComponent; the subitem at that
         // column's index carries the shaft's tree node in its Tag.
         LantariaTreeListNodeStringSubItem subItem = 
            node.SubItems[m_lstShafts.Columns["Name"].Index] as LantariaTreeListNodeStringSubItem;
         if (subItem != null)
            Binder.Bind(subItem.Tag, "Name", subItem);
      }

      private void UnbindShaftNode(NTreeListNode node)
      {
         if (node == null || node.SubItems.Count < 1)
            return;

         // Must resolve the same subitem as BindShaftNode, or the binding made there is never
         // released.
         LantariaTreeListNodeStringSubItem subItem =
            node.SubItems[m_lstShafts.Columns["Name"].Index] as LantariaTreeListNodeStringSubItem;
         if (subItem != null)
            Binder.Unbind(subItem.Tag, "Name", subItem);
      }

      private void PopulateShaftNodes()
      {
         MachineUnit device = GetObject<MachineUnit>();
         // Clearing first keeps repeated binds from stacking duplicate rows.
         m_lstShafts.Nodes.Clear();

         foreach (Shaft shaft in device.Shafts)
         {
            // create tree node for shaft
            NTreeListNode n = new NTreeListNode();
            n.Tag = shaft;

            // create item for shaft's Name
            LantariaTreeListNodeStringSubItem item = new LantariaTreeListNodeStringSubItem();
            item.Column = m_lstShafts.Columns["Name"];
            // This tree node serves as both the name binding source and the target activated from
            // the list.
            item.Tag = ConfiguratorTreeFactory.GetMainHierarchicalNode(shaft, ConfigurationView.Machinery);
            n.SubItems.Add(item);

            // add node to shafts list
            m_lstShafts.Nodes.Add(n);
            // bind node
            BindShaftNode(n);
         }
      }

      private void ClearShaftnodes()
      {
         // Each row is unbound before the nodes are removed, so no binding outlives its row.
         foreach (NTreeListNode n in m_lstShafts.Nodes)
            UnbindShaftNode(n);
         m_lstShafts.ClearAllNodes();
      }

      private void OnTreeListItemNotify(object sender, NLightUIItemNotifyData data)
      {
         // Notify codes other than 15 are ignored.
         if (data.NotifyCode == 15)
         {
            NTreeListNode activatedNode = data.Sender as NTreeListNode;
            if (activatedNode == null)
               return;

            // The active subitem is the one under the mouse pointer; with the single Name column
            // this is the shaft's name cell.
            NTreeListNodeSubItem activeSubItem = null;
            foreach (NTreeListNodeSubItem subItem in activatedNode.SubItems)
            {
               if (IsSubItemSelected(sender as NTreeList, subItem))
               {
                  activeSubItem = subItem;
                  break;
               }
            }

            // A Tag that is not a configurator tree node leads to no activation.
            if (activeSubItem != null && activeSubItem.Tag != null)
            {
               IConfiguratorTreeNode node = activeSubItem.Tag as IConfiguratorTreeNode;
               if (node != null)
                  node.ActivateNode();
            }
         }
      }

      private static bool IsSubItemSelected(Control list, NTreeListNodeSubItem subItem)
      {
         // Converts the screen mouse position to list coordinates; for example, a mouse at
         // (500,300) over a list whose client origin is at (400,200) gives (100,100), which is
         // then tested against the subitem's bounds.
         Point p = list.PointToClient(Control.MousePosition);
         return subItem.ViewBounds.Contains(p.X, p.Y);
      }

      #endregion

      private void OnNameWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
      {
         MachineUnit machine = GetObject<MachineUnit>();
         // Both the unit and its states group may be absent, in which case nothing is pulsed.
         if (machine != null && machine.MachineStatesGroup != null)
         {
            Binder.Pulse(machine.MachineStatesGroup, "Name");
         }
      }

      #endregion

      #region Windows Forms Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineUnitPane));
         Nevron.UI.WinForm.Controls.NTreeListColumn nTreeListColumn1 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
         this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
         this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.m_lstAttachedPoints = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.AttachedPointsList();
         this.label1 = new System.Windows.Forms.Label();
         this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
         this.m_lstShafts = new Nevron.UI.WinForm.Controls.NTreeList();
         this.label4 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.nuiPanel2 = new Nevron.UI.WinForm.Controls.NUIPanel();
         this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
         this.label7 = new System.Windows.Forms.Label();
         this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
         this.m_nameWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
         this.nuiPanel1.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         this.nuiPanel2.SuspendLayout();
         this.tableLayoutPanel3.SuspendLayout();
         this.SuspendLayout();
         // 
         // nSplitter1
         // 
         resources.ApplyResources(this.nSplitter1, "nSplitter1");
         this.nSplitter1.MinimumSize = new System.Drawing.Size(34, 5);
         this.nSplitter1.Name = "nSplitter1";
         this.nSplitter1.TabStop = false;
         // 
         // nuiPanel1
         // 
         this.nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.None;
         this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
         resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
         this.nuiPanel1.Name = "nuiPanel1";
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.m_lstAttachedPoints, 0, 6);
         this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this.m_lstShafts, 0, 3);
         this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
         this.tableLayoutPanel1.Controls.Add(this.label2, 0, 5);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // m_lstAttachedPoints
         // 
         this.tableLayoutPanel1.SetColumnSpan(this.m_lstAttachedPoints, 3);
         resources.ApplyResources(this.m_lstAttachedPoints, "m_lstAttachedPoints");
         this.m_lstAttachedPoints.Name = "m_lstAttachedPoints";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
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
         // m_lstShafts
         // 
         nTreeListColumn1.Header.Name = null;
         nTreeListColumn1.Header.Text = resources.GetString("resource.Text");
         nTreeListColumn1.Name = "Name";
         nTreeListColumn1.Width = 30;
         this.m_lstShafts.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
            nTreeListColumn1});
         this.tableLayoutPanel1.SetColumnSpan(this.m_lstShafts, 3);
         resources.ApplyResources(this.m_lstShafts, "m_lstShafts");
         this.m_lstShafts.Name = "m_lstShafts";
         this.m_lstShafts.ItemNotify += new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(this.OnTreeListItemNotify);
         // 
         // label4
         // 
         this.tableLayoutPanel1.SetColumnSpan(this.label4, 2);
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
         this.label2.Name = "label2";
         // 
         // nuiPanel2
         // 
         this.nuiPanel2.Border.Style = Nevron.UI.BorderStyle3D.None;
         this.nuiPanel2.Controls.Add(this.tableLayoutPanel3);
         resources.ApplyResources(this.nuiPanel2, "nuiPanel2");
         this.nuiPanel2.MinimumSize = new System.Drawing.Size(0, 50);
         this.nuiPanel2.Name = "nuiPanel2";
         // 
         // tableLayoutPanel3
         // 
         resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
         this.tableLayoutPanel3.Controls.Add(this.label7, 0, 0);
         this.tableLayoutPanel3.Controls.Add(this.m_txtDescription, 0, 1);
         this.tableLayoutPanel3.MinimumSize = new System.Drawing.Size(0, 30);
         this.tableLayoutPanel3.Name = "tableLayoutPanel3";
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         // 
         // m_txtDescription
         // 
         resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
         this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
         this.m_txtDescription.IsCut = false;
         this.m_txtDescription.Name = "m_txtDescription";
         this.m_txtDescription.SelectionNumbered = false;
         this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
         this.m_txtDescription.Value = "";
         // 
         // m_nameWatcher
         // 
         this.m_nameWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnNameWatcherValueChanged);
         // 
         // MachineUnitPane
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.nuiPanel1);
         this.Controls.Add(this.nSplitter1);
         this.Controls.Add(this.nuiPanel2);
         this.MinimumSize = new System.Drawing.Size(650, 350);
         this.Name = "MachineUnitPane";
         this.nuiPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         this.nuiPanel2.ResumeLayout(false);
         this.tableLayoutPanel3.ResumeLayout(false);
         this.tableLayoutPanel3.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion
   }
}
