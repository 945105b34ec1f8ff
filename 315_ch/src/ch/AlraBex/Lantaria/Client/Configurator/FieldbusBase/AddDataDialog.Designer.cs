namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    partial class AddDataDialog
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelControls;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
        private DevExpress.XtraEditors.CheckEdit m_checkEditHardwareView;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMachineryView;
        private Lantaria.Controls.SearchControl m_searchControl;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraTreeList.TreeList m_treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListColumnName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_repositoryItemCheckEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListColumnType;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
        private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
        private System.Windows.Forms.ImageList m_imageList;
        private DevExpress.XtraBars.PopupMenu m_popupMenu;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemExpand;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemCollapse;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemShowSystemData;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repositoryItemTextEditName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDataDialog));
            m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            m_tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            m_checkEditHardwareView = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditMachineryView = new DevExpress.XtraEditors.CheckEdit();
            m_searchControl = new Lantaria.Controls.SearchControl();
            m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            m_treeList = new DevExpress.XtraTreeList.TreeList();
            m_treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_treeListColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            m_repositoryItemTextEditName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            m_barManager = new DevExpress.XtraBars.BarManager(components);
            m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            m_imageList = new System.Windows.Forms.ImageList(components);
            m_barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
            m_barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
            m_barButtonItemShowSystemData = new DevExpress.XtraBars.BarButtonItem();
            m_popupMenu = new DevExpress.XtraBars.PopupMenu(components);
            m_tableLayoutPanelMain.SuspendLayout();
            m_tableLayoutPanelControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditHardwareView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditMachineryView.Properties)).BeginInit();
            m_tableLayoutPanelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_repositoryItemTextEditName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_popupMenu)).BeginInit();
            SuspendLayout();
            //
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelControls, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelButtons, 0, 3);
            m_tableLayoutPanelMain.Controls.Add(m_treeList, 0, 1);
            m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 4;
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelMain.Size = new System.Drawing.Size(673, 410);
            m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelControls
            // 
            m_tableLayoutPanelControls.AutoSize = true;
            m_tableLayoutPanelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelControls.ColumnCount = 4;
            m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableLayoutPanelControls.Controls.Add(m_checkEditHardwareView, 0, 0);
            m_tableLayoutPanelControls.Controls.Add(m_checkEditMachineryView, 0, 0);
            m_tableLayoutPanelControls.Controls.Add(m_searchControl, 3, 0);
            m_tableLayoutPanelControls.Dock = System.Windows.Forms.DockStyle.Top;
            m_tableLayoutPanelControls.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutPanelControls.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanelControls.Name = "m_tableLayoutPanelControls";
            m_tableLayoutPanelControls.RowCount = 1;
            m_tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelControls.Size = new System.Drawing.Size(673, 25);
            m_tableLayoutPanelControls.TabIndex = 0;
            // 
            // m_checkEditHardwareView
            // 
            m_checkEditHardwareView.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_checkEditHardwareView.Location = new System.Drawing.Point(109, 3);
            m_checkEditHardwareView.Name = "m_checkEditHardwareView";
            m_checkEditHardwareView.Properties.Caption = Properties.Resources.EditTreesDialogConfigurationHardware;
            m_checkEditHardwareView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
            m_checkEditHardwareView.Size = new System.Drawing.Size(100, 19);
            m_checkEditHardwareView.TabIndex = 5;
            m_checkEditHardwareView.TabStop = false;
            // 
            // m_checkEditMachineryView
            // 
            m_checkEditMachineryView.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_checkEditMachineryView.EditValue = true;
            m_checkEditMachineryView.Location = new System.Drawing.Point(3, 3);
            m_checkEditMachineryView.Name = "m_checkEditMachineryView";
            m_checkEditMachineryView.Properties.Caption = Properties.Resources.EditTreesDialogConfigurationMachinery;
            m_checkEditMachineryView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
            m_checkEditMachineryView.Size = new System.Drawing.Size(100, 19);
            m_checkEditMachineryView.TabIndex = 4;
            m_checkEditMachineryView.CheckedChanged += OnCheckEditMachineryViewCheckedChanged;
            // 
            // m_searchControl
            // 
            m_searchControl.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            m_searchControl.AutoSize = true;
            m_searchControl.Location = new System.Drawing.Point(445, 3);
            m_searchControl.Name = "m_searchControl";
            m_searchControl.Size = new System.Drawing.Size(225, 19);
            m_searchControl.TabIndex = 6;
            m_searchControl.SearchEditValueChanged += OnSearchControlSearchEditValueChanged;
            // 
            // m_tableLayoutPanelButtons
            // 
            m_tableLayoutPanelButtons.AutoSize = true;
            m_tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelButtons.ColumnCount = 3;
            m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonOk, 1, 0);
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonCancel, 2, 0);
            m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 381);
            m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            m_tableLayoutPanelButtons.RowCount = 1;
            m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelButtons.Size = new System.Drawing.Size(673, 29);
            m_tableLayoutPanelButtons.TabIndex = 2;
            // 
            // m_simpleButtonOk
            // 
            m_simpleButtonOk.Location = new System.Drawing.Point(514, 3);
            m_simpleButtonOk.Name = "m_simpleButtonOk";
            m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonOk.TabIndex = 0;
            m_simpleButtonOk.Text = "Ok";
            m_simpleButtonOk.Click += OnSimpleButtonOkClick;
            // 
            // m_simpleButtonCancel
            // 
            m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_simpleButtonCancel.Location = new System.Drawing.Point(595, 3);
            m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonCancel.TabIndex = 1;
            m_simpleButtonCancel.Text = "Cancel";
            m_simpleButtonCancel.Click += OnSimpleButtonCancelClick;
            //
            // m_treeList
            // 
            m_treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { m_treeListColumnName, m_treeListColumnType });
            m_treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            m_treeList.Location = new System.Drawing.Point(3, 28);
            m_treeList.Name = "m_treeList";
            m_treeList.OptionsBehavior.EnableFiltering = true;
            m_treeList.OptionsFilter.ShowAllValuesInFilterPopup = true;
            m_treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_treeList.OptionsSelection.UseIndicatorForSelection = true;
            m_treeList.OptionsView.ShowHorzLines = false;
            m_treeList.OptionsView.ShowIndentAsRowStyle = true;
            m_treeList.OptionsView.ShowIndicator = false;
            m_treeList.OptionsView.ShowRoot = false;
            m_treeList.OptionsView.ShowVertLines = false;
            m_treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { m_repositoryItemCheckEdit, m_repositoryItemTextEditName });
            m_treeList.Size = new System.Drawing.Size(667, 330);
            m_treeList.TabIndex = 3;
            m_treeList.GetStateImage += OnTreeListGetStateImage;
            m_treeList.AfterExpand += OnTreeListAfterExpand;
            m_treeList.AfterCollapse += OnTreeListAfterCollapse;
            m_treeList.FocusedNodeChanged += OnTreeListFocusedNodeChanged;
            m_treeList.CompareNodeValues += OnTreeListCompareNodeValues;
            m_treeList.ShownEditor += OnTreeListShownEditor;
            m_treeList.CustomDrawNodeCell += OnTreeListCustomDrawNodeCell;
            m_treeList.NodesReloaded += OnTreeListNodesReloaded;
            m_treeList.FilterNode += OnTreeListFilterNode;
            m_treeList.ColumnFilterChanged += OnTreeListColumnFilterChanged;
            m_treeList.ShowFilterPopupCheckedListBox += OnTreeListShowFilterPopupCheckedListBox;
            m_treeList.MouseUp += OnTreeListMouseUp;
            // 
            // m_treeListColumnName
            // 
            m_treeListColumnName.Caption = "Name";
            m_treeListColumnName.FieldName = "Name";
            m_treeListColumnName.Name = "Name";
            m_treeListColumnName.OptionsFilter.AllowAutoFilter = false;
            m_treeListColumnName.OptionsFilter.AllowFilter = false;
            m_treeListColumnName.OptionsFilter.ImmediateUpdateAutoFilter = false;
            m_treeListColumnName.OptionsFilter.ImmediateUpdatePopupDateFilter = DevExpress.Utils.DefaultBoolean.False;
            m_treeListColumnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            m_treeListColumnName.Visible = true;
            m_treeListColumnName.VisibleIndex = 0;
            // 
            // m_treeListColumnType
            // 
            m_treeListColumnType.Caption = "DataType";
            m_treeListColumnType.FieldName = "DataType";
            m_treeListColumnType.Name = "DataType";
            m_treeListColumnType.OptionsColumn.AllowEdit = false;
            m_treeListColumnType.OptionsColumn.ReadOnly = true;
            m_treeListColumnType.OptionsFilter.FilterPopupMode = DevExpress.XtraTreeList.FilterPopupMode.CheckedList;
            m_treeListColumnType.Visible = true;
            m_treeListColumnType.VisibleIndex = 1;
            // 
            // m_repositoryItemCheckEdit
            // 
            m_repositoryItemCheckEdit.AutoHeight = false;
            m_repositoryItemCheckEdit.Caption = "Check";
            m_repositoryItemCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            m_repositoryItemCheckEdit.Name = "RepositoryItemCheckEdit";
            m_repositoryItemCheckEdit.CheckStateChanged += OnRepositoryItemCheckEditCheckStateChanged;
            // 
            // m_repositoryItemTextEditName
            // 
            m_repositoryItemTextEditName.AutoHeight = false;
            m_repositoryItemTextEditName.Name = "repositoryItemTextEditName";
            // 
            // m_barManager
            // 
            m_barManager.DockControls.Add(m_barDockControlTop);
            m_barManager.DockControls.Add(m_barDockControlBottom);
            m_barManager.DockControls.Add(m_barDockControlLeft);
            m_barManager.DockControls.Add(m_barDockControlRight);
            m_barManager.Form = this;
            m_barManager.Images = m_imageList;
            m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { m_barButtonItemExpand, m_barButtonItemCollapse, m_barButtonItemShowSystemData });
            m_barManager.MaxItemId = 3;
            // 
            // m_barDockControlTop
            // 
            m_barDockControlTop.CausesValidation = false;
            m_barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            m_barDockControlTop.Location = new System.Drawing.Point(10, 10);
            m_barDockControlTop.Size = new System.Drawing.Size(673, 0);
            // 
            // m_barDockControlBottom
            // 
            m_barDockControlBottom.CausesValidation = false;
            m_barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_barDockControlBottom.Location = new System.Drawing.Point(10, 420);
            m_barDockControlBottom.Size = new System.Drawing.Size(673, 0);
            // 
            // m_barDockControlLeft
            // 
            m_barDockControlLeft.CausesValidation = false;
            m_barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            m_barDockControlLeft.Location = new System.Drawing.Point(10, 10);
            m_barDockControlLeft.Size = new System.Drawing.Size(0, 410);
            // 
            // m_barDockControlRight
            // 
            m_barDockControlRight.CausesValidation = false;
            m_barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            m_barDockControlRight.Location = new System.Drawing.Point(683, 10);
            m_barDockControlRight.Size = new System.Drawing.Size(0, 410);
            // 
            // m_imageList
            // 
            m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            m_imageList.Images.SetKeyName(0, "CollapseAll_16x16.png");
            m_imageList.Images.SetKeyName(1, "ExpandAll_16x16.png");
            // 
            // m_barButtonItemExpand
            // 
            m_barButtonItemExpand.Caption = "Expand all";
            m_barButtonItemExpand.Id = 0;
            m_barButtonItemExpand.ImageIndex = 1;
            m_barButtonItemExpand.Name = "m_barButtonItemExpand";
            m_barButtonItemExpand.ItemClick += OnBarButtonItemExpandItemClick;
            // 
            // m_barButtonItemCollapse
            // 
            m_barButtonItemCollapse.Caption = "Collapse all";
            m_barButtonItemCollapse.Id = 1;
            m_barButtonItemCollapse.ImageIndex = 0;
            m_barButtonItemCollapse.Name = "m_barButtonItemCollapse";
            m_barButtonItemCollapse.ItemClick += OnBarButtonItemCollapseItemClick;
            // 
            // m_barButtonItemShowSystemData
            // 
            m_barButtonItemShowSystemData.Caption = "ShowSystemData";
            m_barButtonItemShowSystemData.Id = 2;
            m_barButtonItemShowSystemData.Name = "m_barButtonItemShowSystemData";
            m_barButtonItemShowSystemData.ItemClick += OnBarButtonItemShowSystemDataItemClick;
            // 
            // m_popupMenu
            // 
            m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemExpand), new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemCollapse), new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemShowSystemData) });
            m_popupMenu.Manager = m_barManager;
            m_popupMenu.Name = "m_popupMenu";
            // 
            // AddDataDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = m_simpleButtonCancel;
            ClientSize = new System.Drawing.Size(693, 430);
            Controls.Add(m_tableLayoutPanelMain);
            Controls.Add(m_barDockControlLeft);
            Controls.Add(m_barDockControlRight);
            Controls.Add(m_barDockControlBottom);
            Controls.Add(m_barDockControlTop);
            Name = "AddDataDialog";
            Padding = new System.Windows.Forms.Padding(10);
            Text = "AddDataDialog";
            Shown += OnAddDataDialogShown;
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            m_tableLayoutPanelControls.ResumeLayout(false);
            m_tableLayoutPanelControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditHardwareView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditMachineryView.Properties)).EndInit();
            m_tableLayoutPanelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(m_treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_repositoryItemTextEditName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_popupMenu)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
