/*
 * Shows a settings dialog: a tree on the left lists settings panes grouped by their group name,
 * and the panel on the right shows the pane of the focused tree node. Panes come from the settings
 * manager at construction and can be added later; each addition rebuilds the whole tree from a
 * DataTable and focuses the first pane again. Tree node Tags carry the panes, and each focus
 * change swaps the pane shown in the content panel. Panes load their values when the form loads.
 * OK checks every pane before any pane applies its changes, while Cancel tells each pane to drop
 * its edits.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraTreeList.StyleFormatConditions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Exceptions;

namespace ch.AlraBex.Lantaria.Forms.Options
{
    /// <summary>
    /// Generic dialog that allows adding option panes (user controls etc).
    /// </summary>
    public sealed class SettingsDialog : LantariaDialogBox
    {
        #region FIELDS

        /// <summary>
        /// Every pane the dialog holds, in the order the tree groups them. The dialog subscribes to
        /// each pane's redirect event and disposes all of them in Dispose.
        /// </summary>
        private readonly List<SettingsItemPaneBase> m_optionPanes;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        /// <summary>
        /// Holds at most one control at a time, the active pane, docked to fill the panel.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl m_pnlContent;
        private System.Windows.Forms.TableLayoutPanel m_tlpBottom;
        private DevExpress.XtraEditors.SimpleButton m_btnCancel;
        private DevExpress.XtraEditors.SimpleButton m_btnOk;
        private DevExpress.XtraTreeList.TreeList m_optionTree;

        #endregion

        #region CTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsDialog"/> class.
        /// </summary>
        public SettingsDialog()
        {
            // The designer controls must exist before BuildOptionTree uses the tree.
            InitializeComponent();

            m_optionPanes = new List<SettingsItemPaneBase>();
            m_optionPanes.AddRange(LantariaGuiSettingsManager.CreateSettingsPanes());
            // Wires each pane's redirect request, so a pane can ask the dialog to switch to
            // another pane by Id.
            m_optionPanes.ForEach(RegisterSettingsItemPaneEvents);

            BuildOptionTree();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Sets the active pane.
        /// </summary>
        /// <param name="paneId">The pane id.</param>
        public void SetActivePane(Guid paneId)
        {
            // Searches only the top two levels, matching the levels BuildOptionTree gives Tags to.
            // An unknown Id leaves focus unchanged. Setting FocusedNode raises FocusedNodeChanged,
            // and that handler is what puts the pane into the content panel.
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in m_optionTree.Nodes)
            {
                if (node.Tag is SettingsItemPaneBase)
                {
                    Guid id = ((SettingsItemPaneBase)node.Tag).Id;
                    if (id.Equals(paneId))
                    {
                        m_optionTree.FocusedNode = node;
                        return;
                    }
                }

                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode subNode in node.Nodes)
                {
                    if (subNode.Tag is SettingsItemPaneBase)
                    {
                        Guid id = ((SettingsItemPaneBase)subNode.Tag).Id;
                        if (id.Equals(paneId))
                        {
                            m_optionTree.FocusedNode = subNode;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the first pane active.
        /// </summary>
        public void SetFirstPaneActive()
        {
            if (m_optionTree.Nodes.Count > 0)
            {
                // A group row whose group has no root pane has no pane Tag, so focus goes to its
                // first child instead.
                if (m_optionTree.Nodes[0].Tag is SettingsItemPaneBase)
                {
                    m_optionTree.FocusedNode = m_optionTree.Nodes[0];
                }
                else if (m_optionTree.Nodes[0].Nodes.Count > 0)
                {
                    m_optionTree.FocusedNode = m_optionTree.Nodes[0].Nodes[0];
                }
            }
        }

        /// <summary>
        /// Adds the pane.
        /// </summary>
        /// <param name="pane">The pane.</param>
        public void AddPane(SettingsItemPaneBase pane)
        {
            if (pane == null)
            {
                return;
            }

            RegisterSettingsItemPaneEvents(pane);
            m_optionPanes.Add(pane);

            // The tree is rebuilt from scratch, so focus returns to the first pane rather than
            // staying on the node the user had selected.
            BuildOptionTree();
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // do not load panes in the constructor because all panes
            // should have references to the device configurator allowing them to access the settings
            // If the settings dialog is defined directly from code (e.g. from the drag&drop dialog) this is no longer the case
            foreach (var pane in m_optionPanes)
            {
                pane.LoadInitialValue();
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the panes are disposed so a pane cannot redirect into a
            // dialog being torn down. This runs only for explicit disposing calls, not from the finalizer.
            if (disposing)
            {
                m_optionPanes.ForEach(UnregisterSettingsItemPaneEvents);
                m_optionPanes.ForEach(p => p.Dispose());
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region PANE EVENTS

        private void SetActivePane(SettingsItemPaneBase pane)
        {
            // Removes the previous pane from the panel without disposing it, since panes are
            // disposed only with the dialog. A null pane leaves the panel empty.
            m_pnlContent.Controls.Clear();
            if (pane != null)
            {
                pane.Dock = System.Windows.Forms.DockStyle.Fill;
                m_pnlContent.Controls.Add(pane);
            }
        }

        private void RegisterSettingsItemPaneEvents(SettingsItemPaneBase pane)
        {
            pane.RedirectToPane += OnPaneRedirectToPane;
        }

        private void UnregisterSettingsItemPaneEvents(SettingsItemPaneBase pane)
        {
            pane.RedirectToPane -= OnPaneRedirectToPane;
        }

        #endregion

        private void BuildOptionTree()
        {
            // True only on the first build, before the data source has created any columns. Later
            // rebuilds keep the columns already there.
            var processInitialization = m_optionTree.Columns.Count <= 0;

            // build the tree
            var idx = 0;
            // This deferred query is enumerated twice below. Both passes see the groups in the
            // same first-appearance order, which is what lets rootId line up with the indexes of
            // the group rows.
            var groups = m_optionPanes.GroupBy(p => p.GroupName);

            var dt = new DataTable();
            dt.Columns.Add(new DataColumn(LantariaGuiControlConfiguration.ColumnIndex, typeof(int)));
            dt.Columns.Add(new DataColumn(LantariaGuiControlConfiguration.ParentColumnIndex, typeof(int)));
            dt.Columns.Add(new DataColumn(LantariaGuiControlConfiguration.GridColumnName, typeof(string)));
            dt.Columns.Add(new DataColumn(LantariaGuiControlConfiguration.GridColumnPane, typeof(SettingsItemPaneBase)));

            // root items
            foreach (var t in groups)
            {
                // Group rows take indexes 0 to G-1 with parent -1. Each one's pane is the group's
                // root pane, or none when the group has no root.
                var row = dt.NewRow();
                row[LantariaGuiControlConfiguration.ColumnIndex] = idx++;
                row[LantariaGuiControlConfiguration.ParentColumnIndex] = -1;
                row[LantariaGuiControlConfiguration.GridColumnName] = t.Key;
                row[LantariaGuiControlConfiguration.GridColumnPane] = t.FirstOrDefault(a => a.IsRoot);

                dt.Rows.Add(row);
            }

            // root-subnode items
            var rootId = 0;
            foreach (var group in groups)
            {
                var foundRootNode = false;
                SettingsItemPaneBase root = null;

                // Example: panes A (group X, root), B (group X) and C (group Y) give group rows 0
                // "X" with A and 1 "Y" with no pane. B then becomes row 2 under 0, and C becomes
                // row 3 under 1.
                foreach (var pane in group)
                {
                    if (pane.IsRoot)
                    {
                        if (foundRootNode)
                        {
                            // Thrown before the tree is touched, so the tree stays as it was.
                            throw new Exception("Invalid options menu. Multiple roots detected");
                        }

                        root = pane;
                        foundRootNode = true;
                        continue;
                    }

                    // Only panes that come after the root in their group are handed to it. Panes
                    // before it, or in a group without a root, get a tree row but no parent pane.
                    root?.AddSubPane(pane);

                    var row = dt.NewRow();
                    row[LantariaGuiControlConfiguration.ColumnIndex] = idx++;
                    row[LantariaGuiControlConfiguration.ParentColumnIndex] = rootId;
                    row[LantariaGuiControlConfiguration.GridColumnName] = pane.SettingsItemName;
                    row[LantariaGuiControlConfiguration.GridColumnPane] = pane;

                    dt.Rows.Add(row);
                }

                rootId++;
            }

            // ensure displayed data is consistent
            m_optionTree.BeginUpdate();
            // Between BeginUpdate and EndUpdate the tree does not repaint, so clearing and
            // rebinding appear as one change.
            m_optionTree.ClearNodes();
            dt.AcceptChanges();

            m_optionTree.DataSource = dt;
            m_optionTree.ExpandAll();

            // create the virtual data used to set the pane
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode root in m_optionTree.Nodes)
            {
                // Copies each node's pane into Tag for the top two levels only. The focus and
                // lookup methods read Tag, not the data row.
                root.Tag = root.GetValue(LantariaGuiControlConfiguration.GridColumnPane);
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in root.Nodes)
                {
                    child.Tag = child.GetValue(LantariaGuiControlConfiguration.GridColumnPane);
                }
            }

            // Shows the pane of whatever node the rebinding left focused. If no node is focused,
            // or the focused node carries no pane, the panel is emptied.
            SetActivePane(m_optionTree.FocusedNode?.Tag as SettingsItemPaneBase);

            // initialize column
            if (processInitialization)
            {
                // first initialization: remove the pane column created by the data source
                m_optionTree.Columns.Remove(m_optionTree.Columns[LantariaGuiControlConfiguration.GridColumnPane]);
            }
            m_optionTree.EndUpdate();

            // set the default pane
            SetFirstPaneActive();
        }

        #region EVENTS: OPTIONSTREE

        private void OnOptionTreeNodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            // Nodes with children, which are the group rows, are drawn in bold, while leaf panes
            // keep the normal font.
            if (e.Node != null && e.Node.Nodes.Count > 0)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        }

        private void OnOptionTreeFocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null)
            {
                if (e.Node.Tag is SettingsItemPaneBase)
                {
                    SetActivePane((SettingsItemPaneBase)e.Node.Tag);
                }
                else if (e.Node.Nodes.Count > 0)
                {
                    // Focusing a node that has no pane moves focus to its first child. That raises
                    // this handler again and shows the child's pane.
                    m_optionTree.FocusedNode = e.Node.Nodes[0];
                }
            }

            // Repaints so the bold and focused-cell styles follow the new focus.
            m_optionTree.Refresh();
        }

        #endregion

        #region EVENTS: OTHERS

        private void OnPaneRedirectToPane(SettingsItemPaneBase sender, EventArgs<Guid> args)
        {
            // args.Data is a Guid, so this calls the public lookup overload, not the private pane
            // overload.
            SetActivePane(args.Data);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            UserActionLogger.Log(UserActionLogger.XMSGUI, "SettingsDialog_OK");

            try
            {
                var valid = true;
                foreach (var pane in m_optionPanes)
                {
                    // Uses &= without short-circuit, so every pane runs its check even after one
                    // has failed.
                    valid &= pane.CheckChanges();
                }

                if (valid)
                {
                    foreach (var pane in m_optionPanes)
                    {
                        // Changes are applied only once all panes pass. If a pane throws here, the
                        // panes earlier in the list have already applied theirs.
                        pane.ProcessChanges();
                    }

                    // The OK button has no DialogResult, so the dialog closes only here. A failed
                    // check leaves it open.
                    Close();
                }
            }
            catch (LantariaInvalidValueException ex)
            {
                // Shows the message and then jumps to the pane named by the exception, so the user
                // sees the value that was rejected.
                LantariaMessageBox.ShowWarning(this, ex.Message);
                SetActivePane(ex.PaneId);
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            UserActionLogger.Log(UserActionLogger.XMSGUI, "SettingsDialog_Cancel");

            foreach (var pane in m_optionPanes)
            {
                // After this handler runs, the Cancel button's DialogResult closes the dialog.
                // Escape also reaches this handler, because the button is the form's CancelButton.
                pane.CancelOption();
            }
        }
        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a 30/70 split, with the tree on the left, the content panel on the right and a
        /// 30-pixel bottom row holding OK and Cancel. It also wires the click and tree events
        /// handled above.
        /// </summary>
        private void InitializeComponent()
        {
            StyleFormatCondition styleFormatCondition1 = new StyleFormatCondition();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_pnlContent = new DevExpress.XtraEditors.PanelControl();
            this.m_tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_optionTree = new DevExpress.XtraTreeList.TreeList();
            this.m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlContent)).BeginInit();
            this.m_tlpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_optionTree)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 2;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.m_tlpMain.Controls.Add(this.m_pnlContent, 1, 0);
            this.m_tlpMain.Controls.Add(this.m_tlpBottom, 1, 1);
            this.m_tlpMain.Controls.Add(this.m_optionTree, 0, 0);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 2;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.m_tlpMain.Size = new System.Drawing.Size(594, 460);
            this.m_tlpMain.TabIndex = 0;
            // 
            // m_pnlContent
            // 
            this.m_pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlContent.Location = new System.Drawing.Point(181, 3);
            this.m_pnlContent.Name = "m_pnlContent";
            this.m_pnlContent.Size = new System.Drawing.Size(410, 424);
            this.m_pnlContent.TabIndex = 1;
            // 
            // m_tlpBottom
            // 
            this.m_tlpBottom.ColumnCount = 3;
            this.m_tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.m_tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.m_tlpBottom.Controls.Add(this.m_btnCancel, 2, 0);
            this.m_tlpBottom.Controls.Add(this.m_btnOk, 1, 0);
            this.m_tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpBottom.Location = new System.Drawing.Point(178, 430);
            this.m_tlpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpBottom.Name = "m_tlpBottom";
            this.m_tlpBottom.RowCount = 1;
            this.m_tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBottom.Size = new System.Drawing.Size(416, 30);
            this.m_tlpBottom.TabIndex = 2;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(339, 4);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(74, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnOk.Location = new System.Drawing.Point(259, 4);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(74, 23);
            this.m_btnOk.TabIndex = 0;
            this.m_btnOk.Text = "OK";
            this.m_btnOk.Click += new System.EventHandler(this.OnOkClick);
            // 
            // m_optionTree
            // 
            this.m_optionTree.Appearance.FocusedCell.BackColor = System.Drawing.Color.CornflowerBlue;
            this.m_optionTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.m_optionTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_optionTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_optionTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_optionTree.FormatConditions.AddRange(new StyleFormatCondition[] {
            styleFormatCondition1});
            this.m_optionTree.Location = new System.Drawing.Point(3, 3);
            this.m_optionTree.Name = "m_optionTree";
            this.m_optionTree.OptionsBehavior.Editable = false;
            this.m_optionTree.OptionsView.ShowColumns = false;
            this.m_optionTree.OptionsView.ShowHorzLines = false;
            this.m_optionTree.OptionsView.ShowIndicator = false;
            this.m_optionTree.OptionsView.ShowRoot = false;
            this.m_optionTree.OptionsView.ShowVertLines = false;
            this.m_optionTree.Size = new System.Drawing.Size(172, 424);
            this.m_optionTree.TabIndex = 0;
            this.m_optionTree.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnOptionTreeNodeCellStyle);
            this.m_optionTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnOptionTreeFocusedNodeChanged);
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(614, 480);
            this.Controls.Add(this.m_tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SettingsDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.m_tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlContent)).EndInit();
            this.m_tlpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_optionTree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
