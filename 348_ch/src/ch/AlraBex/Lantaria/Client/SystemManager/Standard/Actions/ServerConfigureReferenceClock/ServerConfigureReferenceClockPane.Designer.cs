using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureReferenceClock
{
    partial class ServerConfigureReferenceClockPane
    {
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel m_tblNtpConfig;
        private Label m_lblEnable;
        private LantariaTimeSpanBox m_tsPollInterval;
        private Label m_lblPollInterval;
        private Nevron.UI.WinForm.Controls.NTextBox m_tbNtpServer;
        private Nevron.UI.WinForm.Controls.NCheckBox m_cbNtpEnabled;
        private Label m_lblServerName;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbNtpConfig;
        private Label m_lblMaxDrift;
        private LantariaTimeSpanBox m_tsMaxDrift;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbClockMonitoring;
        private TableLayoutPanel m_tblClockMonitoring;
        private ErrorProvider m_errProviderNtpServer;
        private ErrorProvider m_errProviderDrift;
        private ErrorProvider m_errProviderPoll;
        private TableLayoutPanel tableLayoutPanel1;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_tblNtpConfig = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblEnable = new System.Windows.Forms.Label();
            this.m_tbNtpServer = new Nevron.UI.WinForm.Controls.NTextBox();
            this.m_cbNtpEnabled = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.m_lblServerName = new System.Windows.Forms.Label();
            this.m_lblPollInterval = new System.Windows.Forms.Label();
            this.m_tsPollInterval = new LantariaTimeSpanBox();
            this.m_gbNtpConfig = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_lblMaxDrift = new System.Windows.Forms.Label();
            this.m_tsMaxDrift = new LantariaTimeSpanBox();
            this.m_gbClockMonitoring = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tblClockMonitoring = new System.Windows.Forms.TableLayoutPanel();
            this.m_errProviderNtpServer = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_errProviderDrift = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_errProviderPoll = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tblNtpConfig.SuspendLayout();
            this.m_gbNtpConfig.SuspendLayout();
            this.m_gbClockMonitoring.SuspendLayout();
            this.m_tblClockMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProviderNtpServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProviderDrift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProviderPoll)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tblNtpConfig
            // 
            this.m_tblNtpConfig.ColumnCount = 3;
            this.m_tblNtpConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.m_tblNtpConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.m_tblNtpConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblNtpConfig.Controls.Add(this.m_lblEnable, 0, 0);
            this.m_tblNtpConfig.Controls.Add(this.m_tbNtpServer, 2, 1);
            this.m_tblNtpConfig.Controls.Add(this.m_cbNtpEnabled, 2, 0);
            this.m_tblNtpConfig.Controls.Add(this.m_lblServerName, 0, 1);
            this.m_tblNtpConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tblNtpConfig.Location = new System.Drawing.Point(3, 16);
            this.m_tblNtpConfig.Name = "m_tblNtpConfig";
            this.m_tblNtpConfig.RowCount = 2;
            this.m_tblNtpConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblNtpConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblNtpConfig.Size = new System.Drawing.Size(443, 69);
            this.m_tblNtpConfig.TabIndex = 2;
            // 
            // m_lblEnable
            // 
            this.m_lblEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblEnable.AutoSize = true;
            this.m_lblEnable.Location = new System.Drawing.Point(3, 10);
            this.m_lblEnable.Name = "m_lblEnable";
            this.m_lblEnable.Size = new System.Drawing.Size(43, 13);
            this.m_lblEnable.TabIndex = 3;
            this.m_lblEnable.Text = "Enable";
            // 
            // m_tbNtpServer
            // 
            this.m_tbNtpServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_tbNtpServer.Location = new System.Drawing.Point(193, 42);
            this.m_tbNtpServer.MaxLength = 128;
            this.m_tbNtpServer.Name = "m_tbNtpServer";
            this.m_tbNtpServer.Size = new System.Drawing.Size(229, 18);
            this.m_tbNtpServer.TabIndex = 0;
            this.m_tbNtpServer.TextChanged += new System.EventHandler(this.OnTbNtpServerTextChanged);
            // 
            // m_cbNtpEnabled
            // 
            this.m_cbNtpEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbNtpEnabled.AutoSize = true;
            this.m_cbNtpEnabled.ButtonProperties.BorderOffset = 2;
            this.m_cbNtpEnabled.Location = new System.Drawing.Point(193, 10);
            this.m_cbNtpEnabled.Name = "m_cbNtpEnabled";
            this.m_cbNtpEnabled.Size = new System.Drawing.Size(15, 14);
            this.m_cbNtpEnabled.TabIndex = 2;
            this.m_cbNtpEnabled.CheckedChanged += new System.EventHandler(this.OnCbEnableCheckedChanged);
            // 
            // m_lblServerName
            // 
            this.m_lblServerName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblServerName.AutoSize = true;
            this.m_lblServerName.Location = new System.Drawing.Point(3, 45);
            this.m_lblServerName.Name = "m_lblServerName";
            this.m_lblServerName.Size = new System.Drawing.Size(66, 13);
            this.m_lblServerName.TabIndex = 1;
            this.m_lblServerName.Text = "NTP Server";
            // 
            // m_lblPollInterval
            // 
            this.m_lblPollInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblPollInterval.AutoSize = true;
            this.m_lblPollInterval.Location = new System.Drawing.Point(3, 7);
            this.m_lblPollInterval.Name = "m_lblPollInterval";
            this.m_lblPollInterval.Size = new System.Drawing.Size(65, 13);
            this.m_lblPollInterval.TabIndex = 5;
            this.m_lblPollInterval.Text = "Poll interval";
            // 
            // m_tsPollInterval
            // 
            this.m_tsPollInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_tsPollInterval.Location = new System.Drawing.Point(192, 4);
            this.m_tsPollInterval.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsPollInterval.Name = "m_tsPollInterval";
            this.m_tsPollInterval.Size = new System.Drawing.Size(200, 22);
            this.m_tsPollInterval.TabIndex = 4;
            this.m_tsPollInterval.UseDays = false;
            this.m_tsPollInterval.UseHours = false;
            this.m_tsPollInterval.UseMinutes = false;
            this.m_tsPollInterval.Value = System.TimeSpan.Parse("00:00:00");
            this.m_tsPollInterval.ValueChanged += new Controls.Binding.BindableValueChangedHandler(this.OnTsPollIntervalValueChanged);
            // 
            // m_gbNtpConfig
            // 
            this.m_gbNtpConfig.Controls.Add(this.m_tblNtpConfig);
            this.m_gbNtpConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbNtpConfig.Location = new System.Drawing.Point(3, 3);
            this.m_gbNtpConfig.Name = "m_gbNtpConfig";
            this.m_gbNtpConfig.Size = new System.Drawing.Size(449, 160);
            this.m_gbNtpConfig.TabIndex = 1;
            this.m_gbNtpConfig.TabStop = false;
            this.m_gbNtpConfig.Text = "NTP configuration";
            // 
            // m_lblMaxDrift
            // 
            this.m_lblMaxDrift.AutoSize = true;
            this.m_lblMaxDrift.Location = new System.Drawing.Point(3, 28);
            this.m_lblMaxDrift.Name = "m_lblMaxDrift";
            this.m_lblMaxDrift.Size = new System.Drawing.Size(152, 13);
            this.m_lblMaxDrift.TabIndex = 8;
            this.m_lblMaxDrift.Text = "Maximum drift between clocks";
            // 
            // m_tsMaxDrift
            // 
            this.m_tsMaxDrift.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_tsMaxDrift.Location = new System.Drawing.Point(192, 32);
            this.m_tsMaxDrift.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsMaxDrift.Name = "m_tsMaxDrift";
            this.m_tsMaxDrift.Size = new System.Drawing.Size(200, 22);
            this.m_tsMaxDrift.TabIndex = 9;
            this.m_tsMaxDrift.UseDays = false;
            this.m_tsMaxDrift.UseMilliseconds = false;
            this.m_tsMaxDrift.Value = System.TimeSpan.Parse("00:00:00");
            this.m_tsMaxDrift.ValueChanged += new Controls.Binding.BindableValueChangedHandler(this.OnTsMaxDriftValueChanged);
            // 
            // m_gbClockMonitoring
            // 
            this.m_gbClockMonitoring.Controls.Add(this.m_tblClockMonitoring);
            this.m_gbClockMonitoring.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbClockMonitoring.Location = new System.Drawing.Point(3, 169);
            this.m_gbClockMonitoring.Name = "m_gbClockMonitoring";
            this.m_gbClockMonitoring.Size = new System.Drawing.Size(449, 100);
            this.m_gbClockMonitoring.TabIndex = 2;
            this.m_gbClockMonitoring.TabStop = false;
            this.m_gbClockMonitoring.Text = "Clock monitoring";
            // 
            // m_tblClockMonitoring
            // 
            this.m_tblClockMonitoring.ColumnCount = 3;
            this.m_tblClockMonitoring.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.m_tblClockMonitoring.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.m_tblClockMonitoring.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblClockMonitoring.Controls.Add(this.m_lblPollInterval, 0, 0);
            this.m_tblClockMonitoring.Controls.Add(this.m_lblMaxDrift, 0, 1);
            this.m_tblClockMonitoring.Controls.Add(this.m_tsPollInterval, 2, 0);
            this.m_tblClockMonitoring.Controls.Add(this.m_tsMaxDrift, 2, 1);
            this.m_tblClockMonitoring.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tblClockMonitoring.Location = new System.Drawing.Point(3, 16);
            this.m_tblClockMonitoring.Name = "m_tblClockMonitoring";
            this.m_tblClockMonitoring.RowCount = 2;
            this.m_tblClockMonitoring.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblClockMonitoring.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblClockMonitoring.Size = new System.Drawing.Size(443, 56);
            this.m_tblClockMonitoring.TabIndex = 0;
            // 
            // m_errProviderNtpServer
            // 
            this.m_errProviderNtpServer.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_errProviderNtpServer.ContainerControl = this;
            this.m_errProviderNtpServer.RightToLeft = true;
            // 
            // m_errProviderDrift
            // 
            this.m_errProviderDrift.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_errProviderDrift.ContainerControl = this;
            this.m_errProviderDrift.RightToLeft = true;
            // 
            // m_errProviderPoll
            // 
            this.m_errProviderPoll.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_errProviderPoll.ContainerControl = this;
            this.m_errProviderPoll.RightToLeft = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbNtpConfig, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbClockMonitoring, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(455, 332);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // ServerConfigureReferenceClockPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ServerConfigureReferenceClockPane";
            this.Size = new System.Drawing.Size(455, 332);
            this.m_tblNtpConfig.ResumeLayout(false);
            this.m_tblNtpConfig.PerformLayout();
            this.m_gbNtpConfig.ResumeLayout(false);
            this.m_gbClockMonitoring.ResumeLayout(false);
            this.m_tblClockMonitoring.ResumeLayout(false);
            this.m_tblClockMonitoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProviderNtpServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProviderDrift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProviderPoll)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
