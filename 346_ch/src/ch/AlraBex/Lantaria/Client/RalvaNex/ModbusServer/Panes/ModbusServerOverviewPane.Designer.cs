namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Panes
{
  public partial class ModbusServerOverviewPane
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer generated code

    private void InitializeComponent()
    {
      this.m_lblDatabaseFileValue = new System.Windows.Forms.Label();
      this.m_tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
      this.m_grpInformation = new Nevron.UI.WinForm.Controls.NGroupBox();
      this.m_tableInformation = new System.Windows.Forms.TableLayoutPanel();
      this.m_lblStatusValue = new System.Windows.Forms.Label();
      this.m_lblStatus = new System.Windows.Forms.Label();
      this.m_lblDatabaseFile = new System.Windows.Forms.Label();
      this.m_lblStartupModeValue = new System.Windows.Forms.Label();
      this.m_lblStartupMode = new System.Windows.Forms.Label();
      this.m_lblConfigurationFileValue = new System.Windows.Forms.Label();
      this.m_lblConfigurationFile = new System.Windows.Forms.Label();
      this.m_lblModbusServerName = new System.Windows.Forms.Label();
      this.m_lblProjectLocation = new System.Windows.Forms.Label();
      this.m_lblModbusServerNameValue = new System.Windows.Forms.Label();
      this.m_lblProjectLocationValue = new System.Windows.Forms.Label();
      this.m_tblMainLayout.SuspendLayout();
      this.m_grpInformation.SuspendLayout();
      this.m_tableInformation.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_lblDatabaseFileValue
      // 
      this.m_lblDatabaseFileValue.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblDatabaseFileValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_lblDatabaseFileValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblDatabaseFileValue.Location = new System.Drawing.Point(460, 24);
      this.m_lblDatabaseFileValue.Name = "m_lblDatabaseFileValue";
      this.m_lblDatabaseFileValue.Size = new System.Drawing.Size(239, 24);
      this.m_lblDatabaseFileValue.TabIndex = 15;
      this.m_lblDatabaseFileValue.Text = "MBServer.mdb";
      this.m_lblDatabaseFileValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_tblMainLayout
      // 
      this.m_tblMainLayout.ColumnCount = 1;
      this.m_tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblMainLayout.Controls.Add(this.m_grpInformation, 0, 0);
      this.m_tblMainLayout.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_tblMainLayout.Location = new System.Drawing.Point(0, 0);
      this.m_tblMainLayout.Name = "m_tblMainLayout";
      this.m_tblMainLayout.RowCount = 2;
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblMainLayout.Size = new System.Drawing.Size(714, 282);
      this.m_tblMainLayout.TabIndex = 0;
      // 
      // m_grpInformation
      // 
      this.m_grpInformation.Controls.Add(this.m_tableInformation);
      this.m_grpInformation.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_grpInformation.Location = new System.Drawing.Point(3, 3);
      this.m_grpInformation.Name = "m_grpInformation";
      this.m_grpInformation.Size = new System.Drawing.Size(708, 93);
      this.m_grpInformation.TabIndex = 1;
      this.m_grpInformation.TabStop = false;
      this.m_grpInformation.Text = "Information";
      // 
      // m_tableInformation
      // 
      this.m_tableInformation.ColumnCount = 4;
      this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tableInformation.Controls.Add(this.m_lblStatusValue, 3, 2);
      this.m_tableInformation.Controls.Add(this.m_lblStatus, 2, 2);
      this.m_tableInformation.Controls.Add(this.m_lblDatabaseFileValue, 3, 1);
      this.m_tableInformation.Controls.Add(this.m_lblDatabaseFile, 2, 1);
      this.m_tableInformation.Controls.Add(this.m_lblStartupModeValue, 1, 2);
      this.m_tableInformation.Controls.Add(this.m_lblStartupMode, 0, 2);
      this.m_tableInformation.Controls.Add(this.m_lblConfigurationFileValue, 1, 1);
      this.m_tableInformation.Controls.Add(this.m_lblConfigurationFile, 0, 1);
      this.m_tableInformation.Controls.Add(this.m_lblModbusServerName, 0, 0);
      this.m_tableInformation.Controls.Add(this.m_lblProjectLocation, 2, 0);
      this.m_tableInformation.Controls.Add(this.m_lblModbusServerNameValue, 1, 0);
      this.m_tableInformation.Controls.Add(this.m_lblProjectLocationValue, 3, 0);
      this.m_tableInformation.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_tableInformation.Location = new System.Drawing.Point(3, 16);
      this.m_tableInformation.Name = "m_tableInformation";
      this.m_tableInformation.RowCount = 4;
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableInformation.Size = new System.Drawing.Size(702, 74);
      this.m_tableInformation.TabIndex = 0;
      // 
      // m_lblStatusValue
      // 
      this.m_lblStatusValue.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblStatusValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_lblStatusValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblStatusValue.Location = new System.Drawing.Point(460, 48);
      this.m_lblStatusValue.Name = "m_lblStatusValue";
      this.m_lblStatusValue.Size = new System.Drawing.Size(239, 24);
      this.m_lblStatusValue.TabIndex = 17;
      this.m_lblStatusValue.Text = "Operational";
      this.m_lblStatusValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblStatus
      // 
      this.m_lblStatus.AutoSize = true;
      this.m_lblStatus.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblStatus.Location = new System.Drawing.Point(367, 48);
      this.m_lblStatus.Name = "m_lblStatus";
      this.m_lblStatus.Size = new System.Drawing.Size(87, 24);
      this.m_lblStatus.TabIndex = 16;
      this.m_lblStatus.Text = "Status";
      this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblDatabaseFile
      // 
      this.m_lblDatabaseFile.AutoSize = true;
      this.m_lblDatabaseFile.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblDatabaseFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblDatabaseFile.Location = new System.Drawing.Point(367, 24);
      this.m_lblDatabaseFile.Name = "m_lblDatabaseFile";
      this.m_lblDatabaseFile.Size = new System.Drawing.Size(87, 24);
      this.m_lblDatabaseFile.TabIndex = 14;
      this.m_lblDatabaseFile.Text = "Database file";
      this.m_lblDatabaseFile.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblStartupModeValue
      // 
      this.m_lblStartupModeValue.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblStartupModeValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_lblStartupModeValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblStartupModeValue.Location = new System.Drawing.Point(122, 48);
      this.m_lblStartupModeValue.Name = "m_lblStartupModeValue";
      this.m_lblStartupModeValue.Size = new System.Drawing.Size(239, 24);
      this.m_lblStartupModeValue.TabIndex = 13;
      this.m_lblStartupModeValue.Text = "AUTOMATIC_START";
      this.m_lblStartupModeValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblStartupMode
      // 
      this.m_lblStartupMode.AutoSize = true;
      this.m_lblStartupMode.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblStartupMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblStartupMode.Location = new System.Drawing.Point(3, 48);
      this.m_lblStartupMode.Name = "m_lblStartupMode";
      this.m_lblStartupMode.Size = new System.Drawing.Size(113, 24);
      this.m_lblStartupMode.TabIndex = 12;
      this.m_lblStartupMode.Text = "Startup mode";
      this.m_lblStartupMode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblConfigurationFileValue
      // 
      this.m_lblConfigurationFileValue.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblConfigurationFileValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_lblConfigurationFileValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblConfigurationFileValue.Location = new System.Drawing.Point(122, 24);
      this.m_lblConfigurationFileValue.Name = "m_lblConfigurationFileValue";
      this.m_lblConfigurationFileValue.Size = new System.Drawing.Size(239, 24);
      this.m_lblConfigurationFileValue.TabIndex = 11;
      this.m_lblConfigurationFileValue.Text = "172.16.40.247 - Copy.xml";
      this.m_lblConfigurationFileValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblConfigurationFile
      // 
      this.m_lblConfigurationFile.AutoSize = true;
      this.m_lblConfigurationFile.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblConfigurationFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblConfigurationFile.Location = new System.Drawing.Point(3, 24);
      this.m_lblConfigurationFile.Name = "m_lblConfigurationFile";
      this.m_lblConfigurationFile.Size = new System.Drawing.Size(113, 24);
      this.m_lblConfigurationFile.TabIndex = 10;
      this.m_lblConfigurationFile.Text = "Configuration file";
      this.m_lblConfigurationFile.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblModbusServerName
      // 
      this.m_lblModbusServerName.AutoSize = true;
      this.m_lblModbusServerName.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblModbusServerName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblModbusServerName.Location = new System.Drawing.Point(3, 0);
      this.m_lblModbusServerName.Name = "m_lblModbusServerName";
      this.m_lblModbusServerName.Size = new System.Drawing.Size(113, 24);
      this.m_lblModbusServerName.TabIndex = 0;
      this.m_lblModbusServerName.Text = "Name";
      this.m_lblModbusServerName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblProjectLocation
      // 
      this.m_lblProjectLocation.AutoSize = true;
      this.m_lblProjectLocation.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblProjectLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblProjectLocation.Location = new System.Drawing.Point(367, 0);
      this.m_lblProjectLocation.Name = "m_lblProjectLocation";
      this.m_lblProjectLocation.Size = new System.Drawing.Size(87, 24);
      this.m_lblProjectLocation.TabIndex = 1;
      this.m_lblProjectLocation.Text = "Project location";
      this.m_lblProjectLocation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblModbusServerNameValue
      // 
      this.m_lblModbusServerNameValue.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblModbusServerNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_lblModbusServerNameValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblModbusServerNameValue.Location = new System.Drawing.Point(122, 0);
      this.m_lblModbusServerNameValue.Name = "m_lblModbusServerNameValue";
      this.m_lblModbusServerNameValue.Size = new System.Drawing.Size(239, 24);
      this.m_lblModbusServerNameValue.TabIndex = 4;
      this.m_lblModbusServerNameValue.Text = "MBServer";
      this.m_lblModbusServerNameValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // m_lblProjectLocationValue
      // 
      this.m_lblProjectLocationValue.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_lblProjectLocationValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_lblProjectLocationValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_lblProjectLocationValue.Location = new System.Drawing.Point(460, 0);
      this.m_lblProjectLocationValue.Name = "m_lblProjectLocationValue";
      this.m_lblProjectLocationValue.Size = new System.Drawing.Size(239, 24);
      this.m_lblProjectLocationValue.TabIndex = 5;
      this.m_lblProjectLocationValue.Text = "MBServer_4113ModbusServer";
      this.m_lblProjectLocationValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // ModbusServerOverviewPane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_tblMainLayout);
      this.Name = "ModbusServerOverviewPane";
      this.Size = new System.Drawing.Size(714, 282);
      this.Text = "Modbus server overview pane";
      this.m_tblMainLayout.ResumeLayout(false);
      this.m_grpInformation.ResumeLayout(false);
      this.m_tableInformation.ResumeLayout(false);
      this.m_tableInformation.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel m_tblMainLayout;
    private Nevron.UI.WinForm.Controls.NGroupBox m_grpInformation;
    private System.Windows.Forms.TableLayoutPanel m_tableInformation;
    private System.Windows.Forms.Label m_lblModbusServerName;
    private System.Windows.Forms.Label m_lblProjectLocation;
    private System.Windows.Forms.Label m_lblModbusServerNameValue;
    private System.Windows.Forms.Label m_lblProjectLocationValue;
    private System.Windows.Forms.Label m_lblConfigurationFile;
    private System.Windows.Forms.Label m_lblConfigurationFileValue;
    private System.Windows.Forms.Label m_lblStartupMode;
    private System.Windows.Forms.Label m_lblStartupModeValue;
    private System.Windows.Forms.Label m_lblDatabaseFile;
    private System.Windows.Forms.Label m_lblStatus;
    private System.Windows.Forms.Label m_lblStatusValue;
    private System.Windows.Forms.Label m_lblDatabaseFileValue;
  }
}
