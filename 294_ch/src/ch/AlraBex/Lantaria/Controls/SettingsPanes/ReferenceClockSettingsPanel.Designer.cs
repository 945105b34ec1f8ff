namespace ch.AlraBex.Lantaria.Controls.SettingsPanes
{
    partial class ReferenceClockSettingsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceClockSettingsPanel));
            this.m_fileBrowser = new System.Windows.Forms.SaveFileDialog();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlClockMonitoring = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelClockMonitoring = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDriftNotification = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaTimeSpanBoxAcceptableDrift = new LantariaTimeSpanBox();
            this.m_groupControlNTPConfiguration = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelNTPConfiguration = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlPollInterval = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.m_textEditNTPServer = new DevExpress.XtraEditors.TextEdit();
            this.m_labelControlNTPServer = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaTimeSpanBoxPollInterval = new LantariaTimeSpanBox();
            this.m_toolTipController = new DevExpress.Utils.ToolTipController();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
            this.m_labelControlAcceptableDrift = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlClockMonitoring)).BeginInit();
            this.m_groupControlClockMonitoring.SuspendLayout();
            this.m_tableLayoutPanelClockMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlNTPConfiguration)).BeginInit();
            this.m_groupControlNTPConfiguration.SuspendLayout();
            this.m_tableLayoutPanelNTPConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditNTPServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.m_groupControlClockMonitoring, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_groupControlNTPConfiguration, 0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // m_groupControlClockMonitoring
            // 
            resources.ApplyResources(this.m_groupControlClockMonitoring, "m_groupControlClockMonitoring");
            this.m_groupControlClockMonitoring.Controls.Add(this.m_tableLayoutPanelClockMonitoring);
            this.m_errorProvider.SetIconAlignment(this.m_groupControlClockMonitoring, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupControlClockMonitoring.IconAlignment"))));
            this.m_groupControlClockMonitoring.Name = "m_groupControlClockMonitoring";
            // 
            // m_tableLayoutPanelClockMonitoring
            // 
            resources.ApplyResources(this.m_tableLayoutPanelClockMonitoring, "m_tableLayoutPanelClockMonitoring");
            this.m_tableLayoutPanelClockMonitoring.Controls.Add(this.m_labelControlDriftNotification, 0, 0);
            this.m_tableLayoutPanelClockMonitoring.Controls.Add(this.m_lantariaTimeSpanBoxAcceptableDrift, 1, 0);
            this.m_tableLayoutPanelClockMonitoring.Name = "m_tableLayoutPanelClockMonitoring";
            // 
            // m_labelControlDriftNotification
            // 
            resources.ApplyResources(this.m_labelControlDriftNotification, "m_labelControlDriftNotification");
            this.m_labelControlDriftNotification.Name = "m_labelControlDriftNotification";
            // 
            // m_lantariaTimeSpanBoxAcceptableDrift
            // 
            resources.ApplyResources(this.m_lantariaTimeSpanBoxAcceptableDrift, "m_lantariaTimeSpanBoxAcceptableDrift");
            this.m_errorProvider.SetIconAlignment(this.m_lantariaTimeSpanBoxAcceptableDrift, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_lantariaTimeSpanBoxAcceptableDrift.IconAlignment"))));
            this.m_lantariaTimeSpanBoxAcceptableDrift.MaxValue = System.TimeSpan.Parse("7.00:00:00");
            this.m_lantariaTimeSpanBoxAcceptableDrift.MinValue = System.TimeSpan.Parse("00:00:01");
            this.m_lantariaTimeSpanBoxAcceptableDrift.Name = "m_lantariaTimeSpanBoxAcceptableDrift";
            this.m_lantariaTimeSpanBoxAcceptableDrift.UseDays = true;
            this.m_lantariaTimeSpanBoxAcceptableDrift.UseHours = true;
            this.m_lantariaTimeSpanBoxAcceptableDrift.UseMilliseconds = true;
            this.m_lantariaTimeSpanBoxAcceptableDrift.UseMinutes = true;
            this.m_lantariaTimeSpanBoxAcceptableDrift.UseSeconds = true;
            this.m_lantariaTimeSpanBoxAcceptableDrift.Value = System.TimeSpan.Parse("1.00:00:00");
            this.m_lantariaTimeSpanBoxAcceptableDrift.ValueChanged += new System.EventHandler<EventArgs<System.TimeSpan>>(this.OnAcceptableDriftChanged);
            // 
            // m_groupControlNTPConfiguration
            // 
            resources.ApplyResources(this.m_groupControlNTPConfiguration, "m_groupControlNTPConfiguration");
            this.m_groupControlNTPConfiguration.Controls.Add(this.m_tableLayoutPanelNTPConfiguration);
            this.m_groupControlNTPConfiguration.Name = "m_groupControlNTPConfiguration";
            // 
            // m_tableLayoutPanelNTPConfiguration
            // 
            resources.ApplyResources(this.m_tableLayoutPanelNTPConfiguration, "m_tableLayoutPanelNTPConfiguration");
            this.m_tableLayoutPanelNTPConfiguration.Controls.Add(this.m_labelControlPollInterval, 0, 2);
            this.m_tableLayoutPanelNTPConfiguration.Controls.Add(this.m_checkEditEnabled, 0, 0);
            this.m_tableLayoutPanelNTPConfiguration.Controls.Add(this.m_textEditNTPServer, 1, 1);
            this.m_tableLayoutPanelNTPConfiguration.Controls.Add(this.m_labelControlNTPServer, 0, 1);
            this.m_tableLayoutPanelNTPConfiguration.Controls.Add(this.m_lantariaTimeSpanBoxPollInterval, 1, 2);
            this.m_tableLayoutPanelNTPConfiguration.Name = "m_tableLayoutPanelNTPConfiguration";
            // 
            // m_labelControlPollInterval
            // 
            resources.ApplyResources(this.m_labelControlPollInterval, "m_labelControlPollInterval");
            this.m_labelControlPollInterval.Name = "m_labelControlPollInterval";
            // 
            // m_checkEditEnabled
            // 
            this.m_checkEditEnabled.AutoSizeInLayoutControl = true;
            this.m_tableLayoutPanelNTPConfiguration.SetColumnSpan(this.m_checkEditEnabled, 2);
            resources.ApplyResources(this.m_checkEditEnabled, "m_checkEditEnabled");
            this.m_checkEditEnabled.Name = "m_checkEditEnabled";
            this.m_checkEditEnabled.Properties.AutoWidth = true;
            this.m_checkEditEnabled.Properties.Caption = resources.GetString("m_checkEditEnabled.Properties.Caption");
            this.m_checkEditEnabled.CheckedChanged += OnEnableNtpServerCheckedChanged;
            // 
            // m_textEditNTPServer
            // 
            resources.ApplyResources(this.m_textEditNTPServer, "m_textEditNTPServer");
            this.m_errorProvider.SetIconAlignment(this.m_textEditNTPServer, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textEditNTPServer.IconAlignment"))));
            this.m_textEditNTPServer.Name = "m_textEditNTPServer";
            this.m_textEditNTPServer.Properties.ReadOnly = true;
            this.m_textEditNTPServer.TextChanged += OnNtpServerChanged;
            // 
            // m_labelControlNTPServer
            // 
            resources.ApplyResources(this.m_labelControlNTPServer, "m_labelControlNTPServer");
            this.m_labelControlNTPServer.Name = "m_labelControlNTPServer";
            // 
            // m_lantariaTimeSpanBoxPollInterval
            // 
            resources.ApplyResources(this.m_lantariaTimeSpanBoxPollInterval, "m_lantariaTimeSpanBoxPollInterval");
            this.m_errorProvider.SetIconAlignment(this.m_lantariaTimeSpanBoxPollInterval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_lantariaTimeSpanBoxPollInterval.IconAlignment"))));
            this.m_lantariaTimeSpanBoxPollInterval.MaxValue = System.TimeSpan.Parse("7.00:00:00");
            this.m_lantariaTimeSpanBoxPollInterval.MinValue = System.TimeSpan.Parse("00:00:01");
            this.m_lantariaTimeSpanBoxPollInterval.Name = "m_lantariaTimeSpanBoxPollInterval";
            this.m_lantariaTimeSpanBoxPollInterval.UseDays = true;
            this.m_lantariaTimeSpanBoxPollInterval.UseHours = true;
            this.m_lantariaTimeSpanBoxPollInterval.UseMilliseconds = true;
            this.m_lantariaTimeSpanBoxPollInterval.UseMinutes = true;
            this.m_lantariaTimeSpanBoxPollInterval.UseSeconds = true;
            this.m_lantariaTimeSpanBoxPollInterval.Value = System.TimeSpan.Parse("1.00:00:00");
            this.m_lantariaTimeSpanBoxPollInterval.ValueChanged += new System.EventHandler<EventArgs<System.TimeSpan>>(this.OnPollingIntervalChanged);
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_errorProvider.ContainerControl = this;
            // 
            // m_labelControlAcceptableDrift
            // 
            resources.ApplyResources(this.m_labelControlAcceptableDrift, "m_labelControlAcceptableDrift");
            this.m_labelControlAcceptableDrift.Name = "m_labelControlAcceptableDrift";
            // 
            // ReferenceClockSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.GroupName = "GeneralSettings";
            this.Name = "ReferenceClockSettingsPanel";
            this.SettingsItemName = "ReferenceClockSettings";
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlClockMonitoring)).EndInit();
            this.m_groupControlClockMonitoring.ResumeLayout(false);
            this.m_groupControlClockMonitoring.PerformLayout();
            this.m_tableLayoutPanelClockMonitoring.ResumeLayout(false);
            this.m_tableLayoutPanelClockMonitoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlNTPConfiguration)).EndInit();
            this.m_groupControlNTPConfiguration.ResumeLayout(false);
            this.m_groupControlNTPConfiguration.PerformLayout();
            this.m_tableLayoutPanelNTPConfiguration.ResumeLayout(false);
            this.m_tableLayoutPanelNTPConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditNTPServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private readonly Settings.ReferenceClockConfiguration m_configuration;
        private System.Windows.Forms.SaveFileDialog m_fileBrowser;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.GroupControl m_groupControlClockMonitoring;
        private DevExpress.XtraEditors.GroupControl m_groupControlNTPConfiguration;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelNTPConfiguration;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelClockMonitoring;
        private DevExpress.XtraEditors.LabelControl m_labelControlNTPServer;
        private DevExpress.XtraEditors.LabelControl m_labelControlDriftNotification;
        private DevExpress.XtraEditors.CheckEdit m_checkEditEnabled;
        private DevExpress.XtraEditors.TextEdit m_textEditNTPServer;
        private LantariaTimeSpanBox m_lantariaTimeSpanBoxAcceptableDrift;
        private DevExpress.Utils.ToolTipController m_toolTipController;
        private System.Windows.Forms.ErrorProvider m_errorProvider;
        private DevExpress.XtraEditors.LabelControl m_labelControlAcceptableDrift;
        private DevExpress.XtraEditors.LabelControl m_labelControlPollInterval;
        private LantariaTimeSpanBox m_lantariaTimeSpanBoxPollInterval;
    }
}
