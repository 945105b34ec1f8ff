namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.WizardControls
{
    partial class DeviceBrowsingWizardControl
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
            DisposeProviders();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditAvailable = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditIpAddress = new DevExpress.XtraEditors.CheckEdit();
            this.m_searchControlServers = new ch.AlraBex.Lantaria.Controls.SearchControl();
            this.m_gridDevices = new DevExpress.XtraGrid.GridControl();
            this.m_viewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_deviceTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_serialNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_locationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_txtIpAddress = new DevExpress.XtraEditors.TextEdit();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAvailable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditIpAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_viewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtIpAddress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 4;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.18941F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.81059F));
            this.m_tableLayoutPanel.Controls.Add(this.m_checkEditAvailable, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkEditIpAddress, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_searchControlServers, 3, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_gridDevices, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_txtIpAddress, 2, 2);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 3;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(540, 300);
            this.m_tableLayoutPanel.TabIndex = 2;
            // 
            // m_checkEditAvailable
            // 
            this.m_checkEditAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkEditAvailable, 3);
            this.m_checkEditAvailable.EditValue = true;
            this.m_checkEditAvailable.Location = new System.Drawing.Point(3, 4);
            this.m_checkEditAvailable.Name = "m_checkEditAvailable";
            this.m_checkEditAvailable.Properties.Caption = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_NetworkDiscovery;
            this.m_checkEditAvailable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.m_checkEditAvailable.Properties.RadioGroupIndex = 0;
            this.m_checkEditAvailable.Size = new System.Drawing.Size(347, 19);
            this.m_checkEditAvailable.TabIndex = 1;
            this.m_checkEditAvailable.CheckedChanged += new System.EventHandler(this.OnDiscoveryCheckedChanged);
            // 
            // m_checkEditIpAddress
            // 
            this.m_checkEditIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkEditIpAddress, 2);
            this.m_checkEditIpAddress.Location = new System.Drawing.Point(3, 251);
            this.m_checkEditIpAddress.Name = "m_checkEditIpAddress";
            this.m_checkEditIpAddress.Properties.Caption = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_ManualIp;
            this.m_checkEditIpAddress.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            this.m_checkEditIpAddress.Properties.RadioGroupIndex = 0;
            this.m_checkEditIpAddress.Size = new System.Drawing.Size(175, 19);
            this.m_checkEditIpAddress.TabIndex = 2;
            this.m_checkEditIpAddress.TabStop = false;
            // 
            // m_searchControlServers
            // 
            this.m_searchControlServers.AutoSize = true;
            this.m_searchControlServers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_searchControlServers.Location = new System.Drawing.Point(356, 3);
            this.m_searchControlServers.Name = "m_searchControlServers";
            this.m_searchControlServers.Size = new System.Drawing.Size(181, 22);
            this.m_searchControlServers.TabIndex = 3;
            this.m_searchControlServers.SearchEditValueChanged += OnSearchBoxSearchTextChanged;
            // 
            // m_gridDevices
            // 
            this.m_tableLayoutPanel.SetColumnSpan(this.m_gridDevices, 3);
            this.m_gridDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridDevices.Location = new System.Drawing.Point(29, 31);
            this.m_gridDevices.MainView = this.m_viewMain;
            this.m_gridDevices.Name = "m_gridDevices";
            this.m_gridDevices.Size = new System.Drawing.Size(508, 214);
            this.m_gridDevices.TabIndex = 3;
            this.m_gridDevices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_viewMain});
            this.m_gridDevices.Enter += OnDeviceBrowserEnter;
            // 
            // m_viewMain
            // 
            this.m_viewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_deviceTypeColumn,
            this.m_serialNumberColumn,
            this.m_locationColumn});
            this.m_viewMain.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_viewMain.GridControl = this.m_gridDevices;
            this.m_viewMain.GroupCount = 1;
            this.m_viewMain.GroupFormat = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_GroupFormat;
            this.m_viewMain.Name = "m_viewMain";
            this.m_viewMain.OptionsBehavior.AutoExpandAllGroups = true;
            this.m_viewMain.OptionsBehavior.Editable = false;
            this.m_viewMain.OptionsCustomization.AllowFilter = false;
            this.m_viewMain.OptionsFilter.AllowColumnMRUFilterList = false;
            this.m_viewMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_viewMain.OptionsSelection.MultiSelect = true;
            this.m_viewMain.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.m_viewMain.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.m_viewMain.OptionsView.ShowGroupPanel = false;
            this.m_viewMain.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.m_viewMain.OptionsView.ShowIndicator = false;
            this.m_viewMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.m_viewMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_deviceTypeColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_serialNumberColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.m_viewMain.SelectionChanged += OnSelectionChanged;
            // 
            // m_deviceTypeColumn
            // 
            this.m_deviceTypeColumn.Caption = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_DeviceIdentityFriendlyGroup;
            this.m_deviceTypeColumn.FieldName = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_DeviceIdentityFriendlyField;
            this.m_deviceTypeColumn.Name = "m_deviceTypeColumn";
            this.m_deviceTypeColumn.Visible = true;
            this.m_deviceTypeColumn.VisibleIndex = 0;
            // 
            // m_serialNumberColumn
            // 
            this.m_serialNumberColumn.Caption = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_SerialNumber;
            this.m_serialNumberColumn.FieldName = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_SerialNumberField;
            this.m_serialNumberColumn.Name = "m_serialNumberColumn";
            this.m_serialNumberColumn.Visible = true;
            this.m_serialNumberColumn.VisibleIndex = 0;
            // 
            // m_locationColumn
            // 
            this.m_locationColumn.Caption = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_Location;
            this.m_locationColumn.FieldName = global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources.DeviceBrowsing_LocationField;
            this.m_locationColumn.Name = "m_locationColumn";
            this.m_locationColumn.Visible = true;
            this.m_locationColumn.VisibleIndex = 1;
            // 
            // m_txtIpAddress
            // 
            this.m_tableLayoutPanel.SetColumnSpan(this.m_txtIpAddress, 2);
            this.m_txtIpAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_txtIpAddress.Location = new System.Drawing.Point(184, 251);
            this.m_txtIpAddress.Name = "m_txtIpAddress";
            this.m_txtIpAddress.Properties.EditValueChangedDelay = 500;
            this.m_txtIpAddress.Properties.NullValuePromptShowForEmptyValue = true;
            this.m_txtIpAddress.Size = new System.Drawing.Size(353, 20);
            this.m_txtIpAddress.TabIndex = 21;
            this.m_txtIpAddress.Click += OnManualIpClick;
            // 
            // DeviceBrowsingWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "DeviceBrowsingWizardControl";
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAvailable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditIpAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_viewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtIpAddress.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAvailable;
        private DevExpress.XtraEditors.CheckEdit m_checkEditIpAddress;
        private ch.AlraBex.Lantaria.Controls.SearchControl m_searchControlServers;
        private DevExpress.XtraGrid.GridControl m_gridDevices;
        private DevExpress.XtraGrid.Views.Grid.GridView m_viewMain;
        private DevExpress.XtraGrid.Columns.GridColumn m_deviceTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_serialNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_locationColumn;
        private DevExpress.XtraEditors.TextEdit m_txtIpAddress;
    }
}
