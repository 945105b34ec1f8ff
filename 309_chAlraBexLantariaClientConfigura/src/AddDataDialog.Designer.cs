namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    partial class AddDataDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDataDialog));
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditHardwareView = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditMachineryView = new DevExpress.XtraEditors.CheckEdit();
            this.m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
            this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_treeList = new DevExpress.XtraTreeList.TreeList();
            this.m_treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_treeListColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_repositoryItemTextEditName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_barButtonItemShowSystemData = new DevExpress.XtraBars.BarButtonItem();
            this.m_popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_tableLayoutPanelControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditHardwareView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineryView.Properties)).BeginInit();
            this.m_tableLayoutPanelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelControls, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelButtons, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_treeList, 0, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 4;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(673, 410);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelControls
            // 
            this.m_tableLayoutPanelControls.AutoSize = true;
            this.m_tableLayoutPanelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanelControls.ColumnCount = 4;
            this.m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelControls.Controls.Add(this.m_checkEditHardwareView, 0, 0);
            this.m_tableLayoutPanelControls.Controls.Add(this.m_checkEditMachineryView, 0, 0);
            this.m_tableLayoutPanelControls.Controls.Add(this.m_searchControl, 3, 0);
            this.m_tableLayoutPanelControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelControls.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelControls.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelControls.Name = "m_tableLayoutPanelControls";
            this.m_tableLayoutPanelControls.RowCount = 1;
            this.m_tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelControls.Size = new System.Drawing.Size(673, 25);
            this.m_tableLayoutPanelControls.TabIndex = 0;
            // 
            // m_checkEditHardwareView
            // 
            this.m_checkEditHardwareView.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditHardwareView.Location = new System.Drawing.Point(109, 3);
            this.m_checkEditHardwareView.Name = "m_checkEditHardwareView";
            this.m_checkEditHardwareView.Properties.Caption = "显示硬件";
            this.m_checkEditHardwareView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
            this.m_checkEditHardwareView.Size = new System.Drawing.Size(100, 19);
            this.m_checkEditHardwareView.TabIndex = 5;
            this.m_checkEditHardwareView.TabStop = false;
            // 
            // m_checkEditMachineryView
            // 
            this.m_checkEditMachineryView.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditMachineryView.EditValue = true;
            this.m_checkEditMachineryView.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditMachineryView.Name = "m_checkEditMachineryView";
            this.m_checkEditMachineryView.Properties.Caption = "显示测量对象";
            this.m_checkEditMachineryView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
            this.m_checkEditMachineryView.Size = new System.Drawing.Size(100, 19);
            this.m_checkEditMachineryView.TabIndex = 4;
            this.m_checkEditMachineryView.CheckedChanged += new System.EventHandler(this.OnCheckEditMachineryViewCheckedChanged);
            // 
            // m_searchControl
            // 
            this.m_searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_searchControl.AutoSize = true;
            this.m_searchControl.Location = new System.Drawing.Point(445, 3);
            this.m_searchControl.Name = "m_searchControl";
            this.m_searchControl.Size = new System.Drawing.Size(225, 19);
            this.m_searchControl.TabIndex = 6;
            this.m_searchControl.SearchEditValueChanged += new System.Action<string>(this.OnSearchControlSearchEditValueChanged);
            // 
            // m_tableLayoutPanelButtons
            // 
            this.m_tableLayoutPanelButtons.AutoSize = true;
            this.m_tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanelButtons.ColumnCount = 3;
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonOk, 1, 0);
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonCancel, 2, 0);
            this.m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 381);
            this.m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            this.m_tableLayoutPanelButtons.RowCount = 1;
            this.m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelButtons.Size = new System.Drawing.Size(673, 29);
            this.m_tableLayoutPanelButtons.TabIndex = 2;
            // 
            // m_simpleButtonOk
            // 
            this.m_simpleButtonOk.Location = new System.Drawing.Point(514, 3);
            this.m_simpleButtonOk.Name = "m_simpleButtonOk";
            this.m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonOk.TabIndex = 0;
            this.m_simpleButtonOk.Text = "确定(&O)";
            this.m_simpleButtonOk.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point(595, 3);
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonCancel.TabIndex = 1;
            this.m_simpleButtonCancel.Text = "取消(&C)";
            this.m_simpleButtonCancel.Click += new System.EventHandler(this.OnSimpleButtonCancelClick);
            // 
            // m_treeList
            // 
            this.m_treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_treeListColumnName,
            this.m_treeListColumnType});
            this.m_treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeList.Location = new System.Drawing.Point(3, 28);
            this.m_treeList.Name = "m_treeList";
            this.m_treeList.OptionsMenu.ShowExpandCollapseItems = false;
            this.m_treeList.OptionsFilter.ShowAllValuesInFilterPopup = true;
            this.m_treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_treeList.OptionsSelection.UseIndicatorForSelection = true;
            this.m_treeList.OptionsView.ShowHorzLines = false;
            this.m_treeList.OptionsView.ShowIndentAsRowStyle = true;
            this.m_treeList.OptionsView.ShowIndicator = false;
            this.m_treeList.OptionsView.ShowRoot = false;
            this.m_treeList.OptionsView.ShowVertLines = false;
            this.m_treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemCheckEdit,
            this.m_repositoryItemTextEditName});
            this.m_treeList.Size = new System.Drawing.Size(667, 330);
            this.m_treeList.TabIndex = 3;
            this.m_treeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.OnTreeListGetStateImage);
            this.m_treeList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeListAfterExpand);
            this.m_treeList.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeListAfterCollapse);
            this.m_treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnTreeListFocusedNodeChanged);
            this.m_treeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnTreeListCompareNodeValues);
            this.m_treeList.ShownEditor += new System.EventHandler(this.OnTreeListShownEditor);
            this.m_treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnTreeListCustomDrawNodeCell);
            this.m_treeList.NodesReloaded += new System.EventHandler(this.OnTreeListNodesReloaded);
            this.m_treeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.OnTreeListFilterNode);
            this.m_treeList.ColumnFilterChanged += new System.EventHandler(this.OnTreeListColumnFilterChanged);
            this.m_treeList.ShowFilterPopupCheckedListBox += new DevExpress.XtraTreeList.FilterPopupCheckedListBoxEventHandler(this.OnTreeListShowFilterPopupCheckedListBox);
            this.m_treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeListMouseUp);
            // 
            // m_treeListColumnName
            // 
            this.m_treeListColumnName.Caption = "名称";
            this.m_treeListColumnName.FieldName = "Name";
            this.m_treeListColumnName.Name = "m_treeListColumnName";
            this.m_treeListColumnName.OptionsFilter.AllowAutoFilter = false;
            this.m_treeListColumnName.OptionsFilter.AllowFilter = false;
            this.m_treeListColumnName.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.m_treeListColumnName.OptionsFilter.ImmediateUpdatePopupDateFilter = DevExpress.Utils.DefaultBoolean.False;
            this.m_treeListColumnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.m_treeListColumnName.Visible = true;
            this.m_treeListColumnName.VisibleIndex = 0;
            // 
            // m_treeListColumnType
            // 
            this.m_treeListColumnType.Caption = "数据类型";
            this.m_treeListColumnType.FieldName = "DataType";
            this.m_treeListColumnType.Name = "m_treeListColumnType";
            this.m_treeListColumnType.OptionsColumn.AllowEdit = false;
            this.m_treeListColumnType.OptionsColumn.ReadOnly = true;
            this.m_treeListColumnType.OptionsFilter.FilterPopupMode = DevExpress.XtraTreeList.FilterPopupMode.CheckedList;
            this.m_treeListColumnType.Visible = true;
            this.m_treeListColumnType.VisibleIndex = 1;
            // 
            // m_repositoryItemCheckEdit
            // 
            this.m_repositoryItemCheckEdit.AutoHeight = false;
            this.m_repositoryItemCheckEdit.Caption = "";
            this.m_repositoryItemCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_repositoryItemCheckEdit.Name = "m_repositoryItemCheckEdit";
            this.m_repositoryItemCheckEdit.CheckStateChanged += new System.EventHandler(this.OnRepositoryItemCheckEditCheckStateChanged);
            // 
            // m_repositoryItemTextEditName
            // 
            this.m_repositoryItemTextEditName.AutoHeight = false;
            this.m_repositoryItemTextEditName.Name = "m_repositoryItemTextEditName";
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.m_barDockControlTop);
            this.m_barManager.DockControls.Add(this.m_barDockControlBottom);
            this.m_barManager.DockControls.Add(this.m_barDockControlLeft);
            this.m_barManager.DockControls.Add(this.m_barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Images = this.m_imageList;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemExpand,
            this.m_barButtonItemCollapse,
            this.m_barButtonItemShowSystemData});
            this.m_barManager.MaxItemId = 3;
            // 
            // m_barDockControlTop
            // 
            this.m_barDockControlTop.CausesValidation = false;
            this.m_barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_barDockControlTop.Location = new System.Drawing.Point(10, 10);
            this.m_barDockControlTop.Size = new System.Drawing.Size(673, 0);
            // 
            // m_barDockControlBottom
            // 
            this.m_barDockControlBottom.CausesValidation = false;
            this.m_barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_barDockControlBottom.Location = new System.Drawing.Point(10, 420);
            this.m_barDockControlBottom.Size = new System.Drawing.Size(673, 0);
            // 
            // m_barDockControlLeft
            // 
            this.m_barDockControlLeft.CausesValidation = false;
            this.m_barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_barDockControlLeft.Location = new System.Drawing.Point(10, 10);
            this.m_barDockControlLeft.Size = new System.Drawing.Size(0, 410);
            // 
            // m_barDockControlRight
            // 
            this.m_barDockControlRight.CausesValidation = false;
            this.m_barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_barDockControlRight.Location = new System.Drawing.Point(683, 10);
            this.m_barDockControlRight.Size = new System.Drawing.Size(0, 410);
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "Expand");
            this.m_imageList.Images.SetKeyName(1, "Collapse");
            // 
            // m_barButtonItemExpand
            // 
            this.m_barButtonItemExpand.Caption = "展开选中项";
            this.m_barButtonItemExpand.Id = 0;
            this.m_barButtonItemExpand.ImageIndex = 1;
            this.m_barButtonItemExpand.Name = "m_barButtonItemExpand";
            this.m_barButtonItemExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemExpandItemClick);
            // 
            // m_barButtonItemCollapse
            // 
            this.m_barButtonItemCollapse.Caption = "折叠选中项";
            this.m_barButtonItemCollapse.Id = 1;
            this.m_barButtonItemCollapse.ImageIndex = 0;
            this.m_barButtonItemCollapse.Name = "m_barButtonItemCollapse";
            this.m_barButtonItemCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemCollapseItemClick);
            // 
            // m_barButtonItemShowSystemData
            // 
            this.m_barButtonItemShowSystemData.Caption = "显示系统数据";
            this.m_barButtonItemShowSystemData.Id = 2;
            this.m_barButtonItemShowSystemData.Name = "m_barButtonItemShowSystemData";
            this.m_barButtonItemShowSystemData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemShowSystemDataItemClick);
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExpand),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCollapse),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemShowSystemData)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenu";
            // 
            // AddDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(693, 430);
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Controls.Add(this.m_barDockControlLeft);
            this.Controls.Add(this.m_barDockControlRight);
            this.Controls.Add(this.m_barDockControlBottom);
            this.Controls.Add(this.m_barDockControlTop);
            this.Name = "AddDataDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "添加数据";
            this.Shown += new System.EventHandler(this.OnAddDataDialogShown);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.m_tableLayoutPanelControls.ResumeLayout(false);
            this.m_tableLayoutPanelControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditHardwareView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineryView.Properties)).EndInit();
            this.m_tableLayoutPanelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelControls;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
        private DevExpress.XtraEditors.CheckEdit m_checkEditHardwareView;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMachineryView;
        private ch.AlraBex.Lantaria.Controls.SearchControl m_searchControl;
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
    }
}
