using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Localization;

using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Forms.Options
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    ///  Summary description for EditUnitPreferences.
    /// </summary>
    public class EditUnitPreferencesDialog : LantariaDialogBox
    {
        // attributes
        private PhysicalQuantityPreferences m_preferences;
        private readonly Bitmap m_imageOk;
        private readonly Bitmap m_imageTransparent;
        private Unit m_defaultUnit;

        #region Designer Code
       // --------------------------------------------------------------
       // Required designer variable
       // --------------------------------------------------------------
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel m_tableLayoutPanel;
        private TreeList m_treeList;
        private DevExpress.XtraEditors.SimpleButton m_btnSetDefault;
        private DevExpress.XtraEditors.SimpleButton m_btnOK;
        private DevExpress.XtraEditors.SimpleButton m_btnCancel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_repositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_repositoryItemPictureEdit;
        #endregion

       // --------------------------------------------------------------
       // Public properties
       // --------------------------------------------------------------
        /// <exclude />
        public PhysicalQuantityPreferences Preferences
        {
            get => m_preferences;
            set
            {
                m_preferences = value;
                UpdateFromModel();
            }
        }

        public EditUnitPreferencesDialog()
        {
            // Required designer support.
            InitializeComponent();

            // load image
            m_imageOk = Resources.ImageOK;
            m_imageOk.MakeTransparent(m_imageOk.GetPixel(0, 0));
            m_imageTransparent = Resources.ImageTransparent;
            m_imageTransparent.MakeTransparent(m_imageTransparent.GetPixel(0, 0));
        }


       // --------------------------------------------------------------
       // Protected methods
       // --------------------------------------------------------------
        protected override void OnFormLoaded()
        {
            UpdateUserInterface();
        }


       // --------------------------------------------------------------
       // Private methods
       // --------------------------------------------------------------
        private void UpdateUserInterface()
        {
            m_btnSetDefault.Enabled = IsSelectedNodeEnabled();
        }

        private void UpdateFromModel()
        {
            Text = m_preferences.Quantity.Name + " Units";
            m_defaultUnit = m_preferences.DefaultUnit;
            UpdateUsedUnitList();
        }

        private void UpdateUsedUnitList()
        {
            bool reinitialize = (m_treeList.Columns.Count > 0);

            var table = new DataTable();
            table.Columns.Add(new System.Data.DataColumn("Id", typeof(int)));
            table.Columns.Add(new System.Data.DataColumn("ImageIndex", typeof(int)));
            table.Columns.Add(new System.Data.DataColumn("Enabled", typeof(bool)));
            table.Columns.Add(new System.Data.DataColumn("Symbol", typeof(string)));
            table.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
            table.Columns.Add(new System.Data.DataColumn("IsDefault", typeof(Image)));
            table.Columns.Add(new System.Data.DataColumn("Tag", typeof(Unit)));

            int id = 0;
            foreach (Unit unit in m_preferences.Quantity.Units)
            {
                DataRow newRow = table.NewRow();
                newRow["Id"] = id++;
                newRow["ImageIndex"] = -1;
                newRow["Enabled"] = m_preferences.PreferredUnits.Contains(unit);
                newRow["Symbol"] = unit.Symbol;
                newRow["Name"] = unit.Name;
                newRow["IsDefault"] = unit == m_preferences.DefaultUnit ? m_imageOk : m_imageTransparent;
                newRow["Tag"] = unit;
                table.Rows.Add(newRow);
            }

            m_treeList.BeginUpdate();
            m_treeList.ClearNodes();
            table.AcceptChanges();
            m_treeList.DataSource = table;
            m_treeList.ExpandAll();

            foreach (TreeListNode node in m_treeList.Nodes)
            {
                node.Tag = node.GetValue("Tag");
            }

            if (!reinitialize)
            {
                m_treeList.Columns.Remove(m_treeList.Columns["Tag"]);

                foreach (TreeListColumn column in m_treeList.Columns)
                {
                    bool allowEdit = false;

                    switch (column.FieldName)
                    {
                        case "Enabled":
                            allowEdit = true;
                            column.ColumnEdit = m_repositoryItemCheckEdit;
                            break;

                        case "IsDefault":
                            column.Width = TextRenderer.MeasureText(Graphics.FromHwnd(Handle),
                                "IsDefault", m_treeList.Font).Width; // The DefaultColumn can only contain images
                            // so it doesn't need to extend
                            // beyond its boundaries.
                            column.OptionsColumn.FixedWidth = true;
                            column.ColumnEdit = m_repositoryItemPictureEdit;
                            m_repositoryItemPictureEdit.ShowMenu = false; // This disables the default context 
                            // menu containing the Copy, Cut, Delete and Paste menus.
                            break;
                    }

                    column.OptionsColumn.AllowEdit = allowEdit;
                    column.OptionsColumn.ReadOnly = !allowEdit;
                }

                m_treeList.BestFitColumns();
            }

            m_treeList.EndUpdate();
        }

        private Unit GetSelectedUnit()
        {
            if (m_treeList.Selection.Count > 0)
            {
                return m_treeList.Selection[0].Tag as Unit;
            }

            return null;
        }

        private bool IsSelectedNodeEnabled()
        {
            return m_treeList.Selection.Count > 0
                && Convert.ToBoolean(m_treeList.Selection[0]["Enabled"]);
        }

       // --------------------------------------------------------------
       // Private event handling methods
       // --------------------------------------------------------------
        private void OnSetDefaultButtonClick(object sender, EventArgs e)
        {
            Unit newDefault = GetSelectedUnit();

            foreach (TreeListNode node in m_treeList.Nodes)
            {
                var unit = node.Tag as Unit;

                if (unit == m_defaultUnit)
                {
                    node["IsDefault"] = m_imageTransparent;
                }

                if (unit == newDefault)
                {
                    node["IsDefault"] = m_imageOk;
                }
            }

            m_defaultUnit = newDefault;
            UpdateUserInterface();
        }

        private void OnOk(object sender, EventArgs e)
        {
            m_preferences.PreferredUnits.Clear();

            foreach (TreeListNode node in m_treeList.Nodes)
            {
                if (Convert.ToBoolean(node["Enabled"]))
                {
                    m_preferences.PreferredUnits.Add(node.Tag as Unit);
                }
            }

            m_preferences.DefaultUnit = m_defaultUnit;
        }

        private void OnEnabledChanging(object sender, ChangingEventArgs e)
        {
            if (GetSelectedUnit() == m_defaultUnit)
            {
                LantariaMessageBox.ShowWarning(this, Resources.ErrorChangingDefaultUnit_Message);
                e.Cancel = true;
            }
        }

        private void OnTreeListPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Hide the remove column and best fit menus
            if (e.Menu.MenuType == TreeListMenuType.Column)
            {
                foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
                {
                    if (item.Tag is DevExpress.XtraTreeList.Localization.TreeListStringId)
                    {
                        var id = (TreeListStringId)item.Tag;

                        if (id == TreeListStringId.MenuColumnRemoveColumn ||
                            id == TreeListStringId.MenuColumnBestFit ||
                            id == TreeListStringId.MenuColumnBestFitAllColumns)
                        {
                            item.Visible = false;
                        }
                    }
                }
            }
        }

        private void OnTreeListCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Don't allow to disable the default unit
            if (GetSelectedUnit() != m_defaultUnit)
            {
                e.Node["Enabled"] = e.Value;
            }

            UpdateUserInterface();
        }

        private void OnTreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            UpdateUserInterface();
        }

        #region Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        // --------------------------------------------------------------
        // Required designer method - do not edit
        // the contents of this method with the code editor
        // --------------------------------------------------------------
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new TableLayoutPanel();
            this.m_treeList = new TreeList();
            this.m_btnSetDefault = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.m_tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.m_treeList).BeginInit();
            ((ISupportInitialize)this.m_repositoryItemCheckEdit).BeginInit();
            ((ISupportInitialize)this.m_repositoryItemPictureEdit).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 4;
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanel.Controls.Add(this.m_treeList, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_btnSetDefault, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_btnOK, 2, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_btnCancel, 3, 2);
            this.m_tableLayoutPanel.Dock = DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 3;
            this.m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(358, 294);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_treeList
            // 
            this.m_tableLayoutPanel.SetColumnSpan(this.m_treeList, 4);
            this.m_treeList.Dock = DockStyle.Fill;
            this.m_treeList.Location = new System.Drawing.Point(3, 3);
            this.m_treeList.Name = "m_treeList";
            this.m_treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.m_treeList.OptionsView.ShowHorzLines = false;
            this.m_treeList.OptionsView.ShowIndicator = false;
            this.m_treeList.OptionsView.ShowRoot = false;
            this.m_treeList.OptionsView.ShowVertLines = false;
            this.m_treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.m_repositoryItemCheckEdit,
                this.m_repositoryItemPictureEdit,
            });
            this.m_treeList.Size = new System.Drawing.Size(352, 259);
            this.m_treeList.TabIndex = 0;
            this.m_treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnTreeListFocusedNodeChanged);
            this.m_treeList.PopupMenuShowing += new PopupMenuShowingEventHandler(this.OnTreeListPopupMenuShowing);
            this.m_treeList.CellValueChanging += new CellValueChangedEventHandler(this.OnTreeListCellValueChanging);
            // 
            // m_repositoryItemCheckEdit
            // 
            this.m_repositoryItemCheckEdit.AutoHeight = false;
            this.m_repositoryItemCheckEdit.Name = "m_repositoryItemCheckEdit";
            this.m_repositoryItemCheckEdit.EditValueChanging += new ChangingEventHandler(this.OnEnabledChanging);
            // 
            // m_repositoryItemPictureEdit
            // 
            this.m_repositoryItemPictureEdit.Name = "m_repositoryItemPictureEdit";
            // 
            // m_btnSetDefault
            // 
            this.m_btnSetDefault.Anchor = AnchorStyles.None;
            this.m_btnSetDefault.Location = new System.Drawing.Point(3, 268);
            this.m_btnSetDefault.Name = "m_btnSetDefault";
            this.m_btnSetDefault.Size = new System.Drawing.Size(75, 23);
            this.m_btnSetDefault.TabIndex = 1;
            this.m_btnSetDefault.Text = "Set Default";
            this.m_btnSetDefault.Click += new System.EventHandler(this.OnSetDefaultButtonClick);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = AnchorStyles.None;
            this.m_btnOK.DialogResult = DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(199, 268);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.Click += new System.EventHandler(this.OnOk);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = AnchorStyles.None;
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(280, 268);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "Cancel";
            // 
            // EditUnitPreferencesDialog
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(378, 314);
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "EditUnitPreferencesDialog";
            this.Padding = new Padding(10);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Unit Preferences";
            this.m_tableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)this.m_treeList).EndInit();
            ((ISupportInitialize)this.m_repositoryItemCheckEdit).EndInit();
            ((ISupportInitialize)this.m_repositoryItemPictureEdit).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
