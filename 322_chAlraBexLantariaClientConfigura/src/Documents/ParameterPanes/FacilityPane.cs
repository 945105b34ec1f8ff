/*
 * Edits a Facility's name and description, lists its machinery container children in a tree list,
 * and shows the points attached to it. BindParameters fills the child list and binds each row's
 * name and description cells to that child's object, then loads the points list and starts its
 * watcher. UnbindParameters undoes the same steps, unbinding every row before the nodes are
 * removed. Clicking a cell in the child list activates the hierarchical node stored in that cell's
 * Tag. The name and description boxes are registered with the controls manager as read-write for
 * the configurator role.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Reflection;
using System.Resources;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using System.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;

using Binder = ch.AlraBex.Lantaria.Controls.Binding.Binder;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class FacilityPane : ParameterBasePane
    {
        #region Private Field(s)

        /// <summary>
        /// OnTreeListItemNotify acts only on notifications that carry this code and ignores all
        /// others.
        /// </summary>
        private const int NodeSelectionChangedNotifyCode = 15;

        private System.ComponentModel.IContainer components;
        private NTreeList m_lstFacilities;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private NUIPanel m_pnlBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label7;
        private LantariaRichTextBox m_txtDescription;
        private NSplitter m_splitter;
        private NUIPanel m_pnlTop;
        private System.Windows.Forms.Label label1;
        private LantariaTextBox m_txtName;
        private AttachedPointsList m_lstAttachedPoints;

        #endregion Private Field(s)

        #region Constructors

        public FacilityPane()
        {
            InitializeComponent();
            // Every column except the navigation column gets a comparer that sorts on that
            // column's own index, so the navigation column is left without a comparer.
            for (int i = 0; i < m_lstFacilities.Columns.Count; i++)
            {
                if (m_lstFacilities.Columns[i].Name != MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsListColumnHeaders.ColumnNamesNavigation)
                {
                    m_lstFacilities.Columns[i].Comparer = new TreeListItemComparer(new StandardSortComparer(), i);
                }
            }
        }

        #endregion Constructors

        #region Protected Method(s)

        /// <summary>
        /// The base binding runs first, then the child rows are built and bound, and only then is
        /// the points list loaded and watched.
        /// </summary>
        protected override void BindParameters()
        {
            base.BindParameters();
            Facility facility = GetObject<Facility>();
            PopulateChildrenFacilityUnits();
            m_lstAttachedPoints.Initialize(facility.Points);
            // The watcher is tied to the configuration-status column, and UnbindParameters must
            // pass the same column to detach it.
            m_lstAttachedPoints.BindPointsWatcher(facility, MelvaTor.Data.Applications.Configurator.Resources.PointsAttachedListColumnHeaders.ColumnNamesConfigurationStatus);
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            Facility facility = GetObject<Facility>();
            // Unbinding goes row by row before the nodes are cleared, so each Bind made during
            // population is paired with an Unbind.
            ClearChildrenFacilityUnits();

            // The watcher is detached before Clear, while the list still holds the facility's
            // points.
            m_lstAttachedPoints.UnbindPointsWatcher(facility, MelvaTor.Data.Applications.Configurator.Resources.PointsAttachedListColumnHeaders.ColumnNamesConfigurationStatus);
            m_lstAttachedPoints.Clear();
        }

        protected override void RegisterControls()
        {
            Type type = typeof(Facility);

            // Name
            this.ControlsManager.RegisterControl(this.m_txtName, MelvaTor.Data.Applications.Configurator.Resources.FacilityNames.Name, type, BindingType.ReadWrite, LantariaRole.Configurator);
            // Description
            this.ControlsManager.RegisterControl(this.m_txtDescription, MelvaTor.Data.Applications.Configurator.Resources.FacilityNames.Description, type, BindingType.ReadWrite, LantariaRole.Configurator);
        }

        #endregion Protected Method(s)

        #region Private Method(s)

        #region Bind/Unbind

        /// <summary>
        /// Rows with fewer than two sub-items are skipped. The name column is indexed directly and
        /// must exist; the description column may be missing, in which case only the name is bound.
        /// </summary>
        private void BindFacilityUnitChild(NTreeListNode node)
        {
            if (node == null || node.SubItems.Count < 2)
            {
                return;
            }

            // Binds the name
            var nameSubItem = node.SubItems[m_lstFacilities.Columns[MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsListColumnHeaders.ColumnNamesName].Index] as LantariaTreeListNodeStringSubItem;
            if (nameSubItem != null)
            {
                // A cell is bound only if its Tag is an IHierarchicalTreeNode with a non-null
                // Object; any other cell stays unbound.
                if (nameSubItem.Tag is IHierarchicalTreeNode hierarchicalTreeNode && hierarchicalTreeNode.Object != null)
                {
                    Binder.Bind(hierarchicalTreeNode.Object, MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsNodeNames.Name, nameSubItem);
                }
            }

            var descriptionColumn = m_lstFacilities.Columns[MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsListColumnHeaders.ColumnNamesDescription];
            var descriptionSubItem = descriptionColumn == null ? null : node.SubItems[descriptionColumn.Index] as LantariaTreeListNodeStringSubItem;
            if (descriptionSubItem != null)
            {
                if (descriptionSubItem.Tag is IHierarchicalTreeNode hierarchicalTreeNode && hierarchicalTreeNode.Object != null)
                {
                    Binder.Bind(hierarchicalTreeNode.Object, MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsNodeNames.Description, descriptionSubItem);
                }
            }
        }

        /// <summary>
        /// This method mirrors BindFacilityUnitChild check for check, so it releases exactly the
        /// bindings that the bind step created for the same row.
        /// </summary>
        private void UnbindFacilityUnitChild(NTreeListNode node)
        {
            if (node == null || node.SubItems.Count < 2)
            {
                return;
            }

            // Unbinds the name
            var nameSubItem = node.SubItems[m_lstFacilities.Columns[MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsListColumnHeaders.ColumnNamesName].Index] as LantariaTreeListNodeStringSubItem;
            if (nameSubItem != null)
            {
                if (nameSubItem.Tag is IHierarchicalTreeNode hierarchicalTreeNode && hierarchicalTreeNode.Object != null)
                {
                    Binder.Unbind(hierarchicalTreeNode.Object, MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsNodeNames.Name, nameSubItem);
                }
            }

            var descriptionColumn = m_lstFacilities.Columns[MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsListColumnHeaders.ColumnNamesDescription];
            var descriptionSubItem = descriptionColumn == null ? null : node.SubItems[descriptionColumn.Index] as LantariaTreeListNodeStringSubItem;
            if (descriptionSubItem != null)
            {
                if (descriptionSubItem.Tag is IHierarchicalTreeNode hierarchicalTreeNode && hierarchicalTreeNode.Object != null)
                {
                    Binder.Unbind(hierarchicalTreeNode.Object, MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsNodeNames.Description, descriptionSubItem);
                }
            }
        }

        #endregion Bind/Unbind

        #region Control(s) Population

        /// <summary>
        /// Rebuilds the list from scratch, with one row per machinery container child, and sorts
        /// the rows once at the end rather than after each insert.
        /// </summary>
        private void PopulateChildrenFacilityUnits()
        {
            Facility facility = GetObject<Facility>();
            m_lstFacilities.Nodes.Clear();

            foreach (MachineryContainer machineryContainerChild in facility.MachineryContainerChildren)
            {
                // The node is looked up in the machinery view; the row's cells keep it in their
                // Tag so a click can navigate to it.
                IHierarchicalTreeNode machineryContainerNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(machineryContainerChild, ConfigurationView.Machinery);

                NTreeListNode facilityChildNode = new NTreeListNode();

                // Both cells of a row share the same hierarchical node as Tag, so clicking either
                // cell activates the same child.
                var nameSubItem = new LantariaTreeListNodeStringSubItem
                {
                    Column = this.m_lstFacilities.Columns[MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsListColumnHeaders.ColumnNamesName],
                    Tag = machineryContainerNode
                };
                facilityChildNode.SubItems.Add(nameSubItem);

                var descriptionSubItem = new LantariaTreeListNodeStringSubItem
                {
                    Column = this.m_lstFacilities.Columns[MelvaTor.Data.Applications.Configurator.Resources.FacilityUnitsListColumnHeaders.ColumnNamesDescription],
                    Tag = machineryContainerNode
                };
                facilityChildNode.SubItems.Add(descriptionSubItem);

                this.m_lstFacilities.Nodes.Add(facilityChildNode);
                // The row is added to the list before binding, so the binding step reads the cells
                // from a node that is already in the list.
                BindFacilityUnitChild(facilityChildNode);
            }

            // The list is sorted by the first column in ascending order.
            m_lstFacilities.SortColumn(m_lstFacilities.Columns[0], TreeListSortMode.Ascending);
        }

        /// <summary>
        /// The nodes collection is not modified during the loop; nodes are removed only after every
        /// row has been unbound.
        /// </summary>
        private void ClearChildrenFacilityUnits()
        {
            foreach (NTreeListNode machineryNode in m_lstFacilities.Nodes)
            {
                UnbindFacilityUnitChild(machineryNode);
            }

            this.m_lstFacilities.ClearAllNodes();
        }

        #endregion Control(s) Population

        #region Event(s) Method(s)

        /// <summary>
        /// On a selection change, this finds which cell of the sending node lies under the mouse
        /// pointer and activates the hierarchical node stored in that cell's Tag.
        /// </summary>
        private void OnTreeListItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (data.NotifyCode == NodeSelectionChangedNotifyCode)
            {
                NTreeListNode node = data.Sender as NTreeListNode;
                if (node == null)
                {
                    return;
                }

                NTreeListNodeSubItem selectedSubItem = null;
                // The first sub-item whose bounds contain the cursor wins; if none does, nothing
                // is activated.
                foreach (NTreeListNodeSubItem item in node.SubItems)
                {
                    if (IsSubItemSelected(sender as NTreeList, item))
                    {
                        selectedSubItem = item;
                        break;
                    }
                }

                if (selectedSubItem != null && selectedSubItem.Tag != null)
                {
                    IHierarchicalTreeNode hierarchicalTreeNode = (IHierarchicalTreeNode)(selectedSubItem.Tag);
                    if (hierarchicalTreeNode != null)
                    {
                        hierarchicalTreeNode.ActivateNode();
                    }
                }
            }
        }

        /// <summary>
        /// Converts the current screen mouse position into the control's client coordinates and
        /// tests it against the sub-item's view bounds. For example, with the client origin at
        /// screen (100, 200) and the cursor at (130, 215), the point tested is (30, 15).
        /// </summary>
        private static bool IsSubItemSelected(System.Windows.Forms.Control control, NTreeListNodeSubItem subItem)
        {
            System.Drawing.Point point = control.PointToClient(System.Windows.Forms.Control.MousePosition);
            return subItem.ViewBounds.Contains(point.X, point.Y);
        }

        #endregion Event(s) Method(s)

        #endregion Private Method(s)

        #region Dispose / Initialize Component

        /// <summary>
        /// The designer's components container is disposed only on an explicit dispose, and the
        /// base pane is always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the pane's layout. The name and description boxes go in the top panel, the
        /// description text goes in the bottom panel, and a splitter sits between them. Only an
        /// index column (30 wide) and a name column are created for the child list. ItemNotify is
        /// wired here, so row clicks reach OnTreeListItemNotify from construction on. Layout stays
        /// suspended until all children have been added.
        /// </summary>
        private void InitializeComponent()
        {
            NTreeListColumn treeListColumnIndex = new NTreeListColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacilityPane));
            NTreeListColumn nTreeListColumnName = new NTreeListColumn();
            this.m_lstFacilities = new NTreeList();
            this.m_pnlBottom = new NUIPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_txtDescription = new LantariaRichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtName = new LantariaTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lstAttachedPoints = new AttachedPointsList();
            this.m_splitter = new NSplitter();
            this.m_pnlTop = new NUIPanel();
            this.m_pnlBottom.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListColumnIndex
            // 
            treeListColumnIndex.Header.Name = null;
            treeListColumnIndex.Header.Text = resources.GetString("treeListColumnIndex.Header.Text");
            treeListColumnIndex.Name = "m_colIndex";
            treeListColumnIndex.Width = 30;
            // 
            // nTreeListColumnName
            // 
            nTreeListColumnName.Header.Name = resources.GetString("nTreeListColumnName.Header.Name");
            nTreeListColumnName.Header.Text = resources.GetString("nTreeListColumnName.Header.Text");
            nTreeListColumnName.Name = "m_colName";
            // 
            // m_lstFacilities
            // 
            this.m_lstFacilities.Columns.AddRange(new NTreeListColumn[] {
            treeListColumnIndex,
            nTreeListColumnName});
            this.tableLayoutPanel1.SetColumnSpan(this.m_lstFacilities, 3);
            resources.ApplyResources(this.m_lstFacilities, "m_lstFacilities");
            this.m_lstFacilities.Name = "m_lstFacilities";
            this.m_lstFacilities.ItemNotify += OnTreeListItemNotify;
            // 
            // m_pnlBottom
            // 
            this.m_pnlBottom.Border.Style = Nevron.UI.BorderStyle3D.BevelLowered;
            this.m_pnlBottom.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.m_pnlBottom, "m_pnlBottom");
            this.m_pnlBottom.MinimumSize = new System.Drawing.Size(0, 50);
            this.m_pnlBottom.Name = "m_pnlBottom";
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
            this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.Maroon;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // label4
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.label4, 2);
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_lstFacilities, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_lstAttachedPoints, 0, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // m_lstAttachedPoints
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_lstAttachedPoints, 3);
            resources.ApplyResources(this.m_lstAttachedPoints, "m_lstAttachedPoints");
            this.m_lstAttachedPoints.Name = "m_lstAttachedPoints";
            // 
            // m_splitter
            // 
            resources.ApplyResources(this.m_splitter, "m_splitter");
            this.m_splitter.MinimumSize = new System.Drawing.Size(34, 5);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.TabStop = false;
            // 
            // m_pnlTop
            // 
            this.m_pnlTop.Border.Style = Nevron.UI.BorderStyle3D.BevelLowered;
            this.m_pnlTop.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.m_pnlTop, "m_pnlTop");
            this.m_pnlTop.Name = "m_pnlTop";
            // 
            // FacilityPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlTop);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlBottom);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FacilityPane";
            this.m_pnlBottom.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Dispose / Initialize Component
    }
}
