namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.WizardControls
{
  partial class DeviceTypeWizardControl
  {
    #region Module-specific private methods.
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">Boolean value specifying whether to Dispose of the unmanaged resources.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }


    /// <summary>
    /// Method and content required for Visual Studio design.
    /// </summary>
    private void InitializeComponent()
    {
            this.m_mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.m_gridDevices = new DevExpress.XtraGrid.GridControl();
            this.m_mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_addressColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_deviceTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_deviceTypeRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.m_mainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deviceTypeRepository)).BeginInit();
            this.SuspendLayout();
            // 
            // m_mainTableLayoutPanel
            // 
            this.m_mainTableLayoutPanel.AutoSize = true;
            this.m_mainTableLayoutPanel.ColumnCount = 1;
            this.m_mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_mainTableLayoutPanel.Controls.Add(this.m_titleLabelControl, 0, 0);
            this.m_mainTableLayoutPanel.Controls.Add(this.m_gridDevices, 0, 1);
            this.m_mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_mainTableLayoutPanel.Name = "m_mainTableLayoutPanel";
            this.m_mainTableLayoutPanel.RowCount = 2;
            this.m_mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_mainTableLayoutPanel.Size = new System.Drawing.Size(540, 300);
            this.m_mainTableLayoutPanel.TabIndex = 0;
            // 
            // m_titleLabelControl
            // 
            this.m_titleLabelControl.Location = new System.Drawing.Point(3, 3);
            this.m_titleLabelControl.Name = "m_titleLabelControl";
            this.m_titleLabelControl.Size = new System.Drawing.Size(212, 13);
            this.m_titleLabelControl.TabIndex = 0;
            this.m_titleLabelControl.Text = "Checking that all found devices have a device type:";
            // 
            // m_gridDevices
            // 
            this.m_gridDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridDevices.Location = new System.Drawing.Point(3, 22);
            this.m_gridDevices.MainView = this.m_mainGridView;
            this.m_gridDevices.Name = "m_gridDevices";
            this.m_gridDevices.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_deviceTypeRepository});
            this.m_gridDevices.Size = new System.Drawing.Size(534, 275);
            this.m_gridDevices.TabIndex = 1;
            this.m_gridDevices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_mainGridView});
            // 
            // m_mainGridView
            // 
            this.m_mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_addressColumn,
            this.m_deviceTypeColumn});
            this.m_mainGridView.GridControl = this.m_gridDevices;
            this.m_mainGridView.Name = "m_mainGridView";
            this.m_mainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_mainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_mainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_mainGridView.OptionsCustomization.AllowGroup = false;
            this.m_mainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.m_mainGridView.OptionsView.ShowGroupPanel = false;
            this.m_mainGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
            // 
            // m_addressColumn
            // 
            this.m_addressColumn.Caption = "Address";
            this.m_addressColumn.FieldName = "Address";
            this.m_addressColumn.Name = "m_addressColumn";
            this.m_addressColumn.OptionsColumn.ReadOnly = true;
            this.m_addressColumn.Visible = true;
            this.m_addressColumn.VisibleIndex = 0;
            // 
            // m_deviceTypeColumn
            // 
            this.m_deviceTypeColumn.Caption = "Device Type";
            this.m_deviceTypeColumn.ColumnEdit = this.m_deviceTypeRepository;
            this.m_deviceTypeColumn.FieldName = "DeviceTypeInformation";
            this.m_deviceTypeColumn.Name = "m_deviceTypeColumn";
            this.m_deviceTypeColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_deviceTypeColumn.Visible = true;
            this.m_deviceTypeColumn.VisibleIndex = 1;
            // 
            // m_deviceTypeRepository
            // 
            this.m_deviceTypeRepository.AutoHeight = false;
            this.m_deviceTypeRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_deviceTypeRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.m_deviceTypeRepository.DisplayMember = "Name";
            this.m_deviceTypeRepository.Name = "m_deviceTypeRepository";
            this.m_deviceTypeRepository.NullText = "<pick a type>";
            this.m_deviceTypeRepository.ShowFooter = false;
            this.m_deviceTypeRepository.ShowHeader = false;
            this.m_deviceTypeRepository.EditValueChanged += new System.EventHandler(this.OnRepositoryEditValueChanged);
            // 
            // DeviceTypeWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_mainTableLayoutPanel);
            this.Name = "DeviceTypeWizardControl";
            this.m_mainTableLayoutPanel.ResumeLayout(false);
            this.m_mainTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deviceTypeRepository)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    #region Generated members.
    private System.Windows.Forms.TableLayoutPanel m_mainTableLayoutPanel;
    private DevExpress.XtraEditors.LabelControl m_titleLabelControl;
    private DevExpress.XtraGrid.GridControl m_gridDevices;
    private DevExpress.XtraGrid.Views.Grid.GridView m_mainGridView;
    private DevExpress.XtraGrid.Columns.GridColumn m_addressColumn;
    private DevExpress.XtraGrid.Columns.GridColumn m_deviceTypeColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit m_deviceTypeRepository;
    #endregion
  }
}
