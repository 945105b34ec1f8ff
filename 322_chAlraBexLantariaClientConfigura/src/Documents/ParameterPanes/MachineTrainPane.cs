/*
 * Shows and edits one MachineTrain in a WinForms pane. Its name and description go through
 * registered text boxes, its machines appear as rows of a tree list, and its attached points
 * appear in a dedicated list. BindParameters fills and binds everything for the current object,
 * and UnbindParameters tears it down in the same order. Clicking a machine cell activates the
 * configurator tree node stored in that cell's Tag. Changes to the train's name are pulsed on to
 * its machine states group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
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
using ch.AlraBex.Lantaria.Controls.Properties;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    /// <summary>
    /// Describes the user interface for the machine train configuration pane. This pane shows the machines and related
    /// attachedPoints for an instance of a <see cref="MachineTrain" /> object as well as its name and description. <br />
    /// </summary>
    public class MachineTrainPane : ParameterBasePane
    {
        private IContainer components;

        public MachineTrainPane()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        protected override void BindParameters()
        {
            base.BindParameters();

            var machineTrain = GetObject<MachineTrain>();

            // The watcher follows the train's Name so that OnNameWatcherValueChanged runs whenever
            // it changes. The Name text box itself is wired up separately through
            // RegisterControls.
            Binder.Bind(machineTrain, "Name", m_nameWatcher, true);

            PopulateMachineNodes();
            // The point list is filled before its watcher is attached. UnbindParameters reverses
            // this by detaching the watcher before clearing the list.
            m_lstAttachedPoints.Initialize(machineTrain.Points);
            m_lstAttachedPoints.BindPointsWatcher(machineTrain, "Points");
        }

        /// <inheritdoc />
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            var machineTrain = GetObject<MachineTrain>();

            Binder.Unbind(machineTrain, "Name", m_nameWatcher);

            // Each node is unbound while it can still be reached through m_lstMachines.Nodes.
            // After ClearMachineNodes empties the list, those rows are gone.
            ClearMachineNodes();
            m_lstAttachedPoints.UnbindPointsWatcher(machineTrain, "Points");
            m_lstAttachedPoints.Clear();
        }

        /// <inheritdoc />
        protected override void RegisterControls()
        {
            var machineTrainType = typeof(MachineTrain);
            // Both text boxes are registered read-write against MachineTrain properties of the
            // same name, for any role.
            ControlsManager.RegisterControl(m_txtName, "Name", machineTrainType, BindingType.ReadWrite, LantariaRole.Any);
            ControlsManager.RegisterControl(m_txtDescription, "Description", machineTrainType, BindingType.ReadWrite,
                LantariaRole.Any);
        }

        /// <summary>
        /// Binds the Description property of the object held in a row's Description-column cell to
        /// that cell. Null rows and rows without sub-items are skipped, and so is a cell that is
        /// not a LantariaTreeListNodeStringSubItem.
        /// </summary>
        private void BindMachineNode(NTreeListNode node)
        {
            if (node == null || node.SubItems.Count < 1)
            {
                return;
            }

            var machineSubItem =
                node.SubItems[m_lstMachines.Columns[Properties.Resources.Description].Index] as LantariaTreeListNodeStringSubItem;
            if (machineSubItem != null)
            {
                Binder.Bind(machineSubItem.Tag, Properties.Resources.Description, machineSubItem);
            }
        }

        /// <summary>
        /// Unbinds the MachineType_Short-column cell of a row from the property of the same name on
        /// its Tag. Null rows and rows with fewer than two sub-items are left alone.
        /// </summary>
        private void UnbindMachineNode(NTreeListNode node)
        {
            if (node == null || node.SubItems.Count < 2)
            {
                return;
            }

            var machineSubItem =
                node.SubItems[m_lstMachines.Columns[Properties.Resources.MemberNode_Column_MachineType_Short].Index] as
                    LantariaTreeListNodeStringSubItem;
            if (machineSubItem != null)
            {
                Binder.Unbind(machineSubItem.Tag, Properties.Resources.MemberNode_Column_MachineType_Short, machineSubItem);
            }
        }

        /// <summary>
        /// Rebuilds the machine list from scratch, one row per machine. Each row's Tag is the
        /// machine itself. Its single cell sits in the Machine column and carries in its Tag the
        /// machine's main node in the machinery view, which OnTreeListItemNotify later activates.
        /// </summary>
        private void PopulateMachineNodes()
        {
            var machineTrain = GetObject<MachineTrain>();

            m_lstMachines.Nodes.Clear();
            foreach (var machine in machineTrain.Machines)
            {
                var machineNode = new NTreeListNode();
                machineNode.Tag = machine;

                var machineSubItem = new LantariaTreeListNodeStringSubItem();
                machineSubItem.Column = m_lstMachines.Columns[Properties.Resources.Machine];
                machineSubItem.Tag = ConfiguratorTreeFactory.GetMainHierarchicalNode(machine,
                    ConfigurationView.Machinery);
                machineNode.SubItems.Add(machineSubItem);

                m_lstMachines.Nodes.Add(machineNode);
                BindMachineNode(machineNode);
            }
        }

        private void ClearMachineNodes()
        {
            foreach (NTreeListNode node in m_lstMachines.Nodes)
            {
                UnbindMachineNode(node);
            }

            m_lstMachines.ClearAllNodes();
        }

        /// <summary>
        /// Only notifications with code 0xF whose sender is a tree list node are handled. The
        /// clicked cell is found by hit-testing the current mouse position against each cell, and
        /// the first match wins. Nothing happens if no cell is hit, its Tag is null, or the Tag is
        /// not an IConfiguratorTreeNode.
        /// </summary>
        private void OnTreeListItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (data.NotifyCode != 0xF)
            {
                return;
            }

            if (!(data.Sender is NTreeListNode node))
            {
                return;
            }

            NTreeListNodeSubItem selectedSubItem = null;
            foreach (NTreeListNodeSubItem item in node.SubItems)
            {
                if (!IsSubItemSelected(sender as NTreeList, item))
                {
                    continue;
                }

                selectedSubItem = item;
                break;
            }

            if (selectedSubItem?.Tag == null)
            {
                return;
            }

            if (selectedSubItem.Tag is IConfiguratorTreeNode configeditor)
            {
                configeditor.ActivateNode();
            }
        }

        /// <summary>
        /// Converts the screen mouse position into the list's client coordinates and checks whether
        /// it falls inside the sub-item's view bounds. The result reflects where the pointer is
        /// now, not where the notification originated.
        /// </summary>
        private static bool IsSubItemSelected(Control list, NTreeListNodeSubItem subItem)
        {
            var mousePt = list.PointToClient(MousePosition);
            return subItem.ViewBounds.Contains(mousePt.X, mousePt.Y);
        }

        /// <summary>
        /// Runs when the watched Name changes. If the train has a machine states group, the Name
        /// binding on that group is pulsed. A train without a group is ignored.
        /// </summary>
        private void OnNameWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            var machineTrain = GetObject<MachineTrain>();
            if (machineTrain?.MachineStatesGroup != null)
            {
                Binder.Pulse(machineTrain.MachineStatesGroup, "Name");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer. The base class is then always given its turn.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer Members

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MachineTrainPane));
            var machine = new NTreeListColumn();
            this.nSplitter1 = new NSplitter();
            this.nuiPanel1 = new NUIPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.m_lstAttachedPoints = new AttachedPointsList();
            this.label1 = new Label();
            this.m_txtName = new LantariaTextBox();
            this.m_lstMachines = new NTreeList();
            this.label4 = new Label();
            this.label2 = new Label();
            this.nuiPanel2 = new NUIPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label7 = new Label();
            this.m_txtDescription = new LantariaRichTextBox();
            this.m_nameWatcher = new BindingWatcher();
            this.nuiPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.nuiPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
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
            this.nuiPanel1.Border.Style = BorderStyle3D.Flat;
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
            this.tableLayoutPanel1.Controls.Add(this.m_lstMachines, 0, 3);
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
            // machine
            // 
            machine.Header.Name = null;
            machine.Header.Text = resources.GetString("machine.Headerc");
            machine.Name = "machine";
            machine.Width = 30;
            // 
            // m_lstMachines
            // 
            this.m_lstMachines.Columns.AddRange(new[] { machine });
            this.tableLayoutPanel1.SetColumnSpan(this.m_lstMachines, 3);
            resources.ApplyResources(this.m_lstMachines, "m_lstMachines");
            this.m_lstMachines.Name = "m_lstMachines";
            this.m_lstMachines.ItemNotify += OnTreeListItemNotify;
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
            this.nuiPanel2.Border.Style = BorderStyle3D.Flat;
            this.nuiPanel2.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.nuiPanel2, "nuiPanel2");
            this.nuiPanel2.MinimumSize = new Size(0, 50);
            this.nuiPanel2.Name = "nuiPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_txtDescription, 0, 1);
            this.tableLayoutPanel3.MinimumSize = new Size(0, 30);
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
            this.m_txtDescription.HiglightColor = RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // m_nameWatcher
            // 
            this.m_nameWatcher.ValueChanged += OnNameWatcherValueChanged;
            // 
            // MachineTrainPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.nuiPanel1);
            this.Controls.Add(this.nSplitter1);
            this.Controls.Add(this.nuiPanel2);
            this.MinimumSize = new Size(650, 350);
            this.Name = "MachineTrainPane";
            this.nuiPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.nuiPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private NSplitter nSplitter1;
        private NUIPanel nuiPanel1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private LantariaTextBox m_txtName;
        private NUIPanel nuiPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label7;
        private LantariaRichTextBox m_txtDescription;
        private Label label2;
        private Label label4;
        /// <summary>
        /// Holds one row per machine of the bound train. Rows are recreated on each bind and
        /// removed on each unbind.
        /// </summary>
        private NTreeList m_lstMachines;
        private AttachedPointsList m_lstAttachedPoints;
        /// <summary>
        /// Attached to the train's Name in BindParameters. Its ValueChanged event drives
        /// OnNameWatcherValueChanged.
        /// </summary>
        private BindingWatcher m_nameWatcher;

        #endregion
    }
}
