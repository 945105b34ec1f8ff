/*
 * Provides a wizard page where the user picks an XML configuration file and an auto-startup option
 * for registering a server, and hands both to a ServersManagementRegisterAction. Each text change
 * is checked through the action's IsValidConfiguration, and only text that passes is copied into
 * its ServerConfiguration. The flag m_isConfigFileError drives both AllowFinish and the wizard's
 * Finish button. The page starts in the error state, so Finish stays unavailable until a valid
 * file is entered. The browse button only fills the text box, which then triggers the same
 * validation.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementRegister
{
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Windows.Forms;
  using ch.AlraBex.Lantaria.Forms;

  using NLog;

  internal class ServersManagementRegisterPane : WizardContentPaneBaseOld
  {
    private static readonly global::ch.AlraBex.Lantaria.Logger _logger = global::ch.AlraBex.Lantaria.LoggerProvider.GetLogger("LANTARIA1.Client.RalvaNex.Actions.ServersManagementRegister.ServersManagementRegisterPane");

    private readonly ServersManagementRegisterAction m_action;
    /// <summary>
    /// True whenever the text box does not hold a validated file; read by AllowFinish and
    /// SetControlState.
    /// </summary>
    private bool m_isConfigFileError;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel m_tblMainLayout;
    private Nevron.UI.WinForm.Controls.NGroupBox m_grpServerConfiguration;
    private System.Windows.Forms.TableLayoutPanel m_tblServerConfigurationLayout;
    private System.Windows.Forms.Label m_lblServerConfiguration;
    private Nevron.UI.WinForm.Controls.NTextBox m_txtServerConfiguration;
    private Nevron.UI.WinForm.Controls.NButton m_btnServerConfiguration;
    private System.Windows.Forms.ErrorProvider m_errorProvider;
    private Nevron.UI.WinForm.Controls.NGroupBox m_grbServerServiceOptions;
    private System.Windows.Forms.TableLayoutPanel m_tblServerServiceOptionsLayout;
    private Nevron.UI.WinForm.Controls.NCheckBox m_chkAutoStartup;

    public ServersManagementRegisterPane(string shortDescription, string longDescription, ServersManagementRegisterAction action)
      : base(shortDescription, longDescription)
    {
      this.InitializeComponent();

      this.m_action = action;

      // Set here because the text box starts empty and no TextChanged has fired yet, so the error
      // icon and flag must be primed by hand.
      this.m_errorProvider.SetError(this.m_txtServerConfiguration, ServersManagementRegisterResources.ConfigFileEmptyErrorMsg);
      this.m_isConfigFileError = true;
    }

    public override bool AllowFinish()
    {
      return !this.m_isConfigFileError;
    }

    private void SetControlState()
    {
      // Before the pane is attached to a dialog there is no button to update, and only AllowFinish
      // reflects the flag.
      if (this.WizardDialog != null)
      {
        this.WizardDialog.IsFinishButtonEnabled = !m_isConfigFileError;
      }
    }

    private void OnServerConfigurationClick(object sender, EventArgs e)
    {
      var openFileDialog = new OpenFileDialog
                             {
                               Filter = string.Format(ServersManagementRegisterResources.ServerDataRepositoryFileFilter, "*.xml")
                             };
      if (!string.IsNullOrEmpty(this.m_txtServerConfiguration.Text))
      {
        try
        {
          // If assigning the current text as the preselected name throws, an empty name is used so
          // the dialog still opens.
          openFileDialog.FileName = m_txtServerConfiguration.Text;
        }
        catch
        {
          openFileDialog.FileName = string.Empty;
        }
      }

      if (openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        if (!string.IsNullOrEmpty(openFileDialog.FileName))
        {
          // Setting Text raises TextChanged, so a browsed file goes through the same validation as
          // typed input.
          this.m_txtServerConfiguration.Text = openFileDialog.FileName;
        }
      }
    }

    private void OnServerConfigurationTextChanged(object sender, EventArgs e)
    {
      try
      {
        // On invalid text the action's ServerConfiguration is left at whatever it held before.
        if (!this.m_action.IsValidConfiguration(this.m_txtServerConfiguration.Text))
        {
          this.m_errorProvider.SetError(this.m_txtServerConfiguration, ServersManagementRegisterResources.ConfigFileInvalid);
          this.m_isConfigFileError = true;
        }
        else
        {
          this.m_action.ServerConfiguration = m_txtServerConfiguration.Text;
          // An empty message clears the error icon.
          this.m_errorProvider.SetError(this.m_txtServerConfiguration, string.Empty);
          this.m_isConfigFileError = false;
        }
      }
      catch (FileNotFoundException)
      {
        // A missing file only shows the inline error; other exceptions are also logged and shown
        // in a message box.
        this.m_errorProvider.SetError(this.m_txtServerConfiguration, ServersManagementRegisterResources.ConfigFileNotFound);
        this.m_isConfigFileError = true;
      }
      catch (Exception ex)
      {
        _logger.Error(ex, "Validation of configuration file for sever registration failed.");

        this.m_errorProvider.SetError(this.m_txtServerConfiguration, ServersManagementRegisterResources.ConfigValidationRemoteErrorMsg);
        this.m_isConfigFileError = true;

        LantariaMessageBox.ShowError(ServersManagementRegisterResources.ConfigValidationRemoteErrorMsg);
      }

      // Reached on every path, so the Finish button follows the flag after each edit.
      SetControlState();
    }

    private void OnAutoStartupCheckedChanged(object sender, EventArgs e)
    {
      // Forwarded on every toggle, with no validation.
      this.m_action.AutoStartup = this.m_chkAutoStartup.Checked;
    }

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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
      this.m_grpServerConfiguration = new Nevron.UI.WinForm.Controls.NGroupBox();
      this.m_tblServerConfigurationLayout = new System.Windows.Forms.TableLayoutPanel();
      this.m_lblServerConfiguration = new System.Windows.Forms.Label();
      this.m_txtServerConfiguration = new Nevron.UI.WinForm.Controls.NTextBox();
      this.m_btnServerConfiguration = new Nevron.UI.WinForm.Controls.NButton();
      this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.m_grbServerServiceOptions = new Nevron.UI.WinForm.Controls.NGroupBox();
      this.m_tblServerServiceOptionsLayout = new System.Windows.Forms.TableLayoutPanel();
      this.m_chkAutoStartup = new Nevron.UI.WinForm.Controls.NCheckBox();
      this.m_tblMainLayout.SuspendLayout();
      this.m_grpServerConfiguration.SuspendLayout();
      this.m_tblServerConfigurationLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
      this.m_grbServerServiceOptions.SuspendLayout();
      this.m_tblServerServiceOptionsLayout.SuspendLayout();
      this.SuspendLayout();
      this.m_tblMainLayout.AutoSize = true;
      this.m_tblMainLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_tblMainLayout.ColumnCount = 1;
      this.m_tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblMainLayout.Controls.Add(this.m_grpServerConfiguration, 0, 0);
      this.m_tblMainLayout.Controls.Add(this.m_grbServerServiceOptions, 0, 1);
      this.m_tblMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tblMainLayout.Location = new System.Drawing.Point(0, 0);
      this.m_tblMainLayout.Name = "m_tblMainLayout";
      this.m_tblMainLayout.RowCount = 3;
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblMainLayout.Size = new System.Drawing.Size(542, 303);
      this.m_tblMainLayout.TabIndex = 0;
      this.m_grpServerConfiguration.Controls.Add(this.m_tblServerConfigurationLayout);
      this.m_grpServerConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grpServerConfiguration.Location = new System.Drawing.Point(10, 10);
      this.m_grpServerConfiguration.Margin = new System.Windows.Forms.Padding(10);
      this.m_grpServerConfiguration.Name = "m_grpServerConfiguration";
      this.m_grpServerConfiguration.Size = new System.Drawing.Size(522, 43);
      this.m_grpServerConfiguration.TabIndex = 0;
      this.m_grpServerConfiguration.TabStop = false;
      this.m_grpServerConfiguration.Text = "Server configuration";
      this.m_tblServerConfigurationLayout.ColumnCount = 4;
      this.m_tblServerConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.m_tblServerConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tblServerConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblServerConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.m_tblServerConfigurationLayout.Controls.Add(this.m_lblServerConfiguration, 0, 0);
      this.m_tblServerConfigurationLayout.Controls.Add(this.m_txtServerConfiguration, 2, 0);
      this.m_tblServerConfigurationLayout.Controls.Add(this.m_btnServerConfiguration, 3, 0);
      this.m_tblServerConfigurationLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tblServerConfigurationLayout.Location = new System.Drawing.Point(3, 16);
      this.m_tblServerConfigurationLayout.Margin = new System.Windows.Forms.Padding(0);
      this.m_tblServerConfigurationLayout.Name = "m_tblServerConfigurationLayout";
      this.m_tblServerConfigurationLayout.RowCount = 1;
      this.m_tblServerConfigurationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tblServerConfigurationLayout.Size = new System.Drawing.Size(516, 24);
      this.m_tblServerConfigurationLayout.TabIndex = 0;
      this.m_lblServerConfiguration.AutoSize = true;
      this.m_lblServerConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblServerConfiguration.Location = new System.Drawing.Point(3, 0);
      this.m_lblServerConfiguration.Name = "m_lblServerConfiguration";
      this.m_lblServerConfiguration.Size = new System.Drawing.Size(94, 24);
      this.m_lblServerConfiguration.TabIndex = 0;
      this.m_lblServerConfiguration.Text = "Configuration file:";
      this.m_lblServerConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_txtServerConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_errorProvider.SetIconAlignment(this.m_txtServerConfiguration, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
      this.m_txtServerConfiguration.Location = new System.Drawing.Point(127, 3);
      this.m_txtServerConfiguration.Name = "m_txtServerConfiguration";
      this.m_txtServerConfiguration.Size = new System.Drawing.Size(356, 18);
      this.m_txtServerConfiguration.TabIndex = 1;
      this.m_txtServerConfiguration.TextChanged += new System.EventHandler(OnServerConfigurationTextChanged);
      this.m_btnServerConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_btnServerConfiguration.Location = new System.Drawing.Point(489, 3);
      this.m_btnServerConfiguration.Name = "m_btnServerConfiguration";
      this.m_btnServerConfiguration.Size = new System.Drawing.Size(24, 18);
      this.m_btnServerConfiguration.TabIndex = 2;
      this.m_btnServerConfiguration.Text = "...";
      this.m_btnServerConfiguration.Click += new System.EventHandler(OnServerConfigurationClick);
      this.m_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.m_errorProvider.ContainerControl = this;
      this.m_grbServerServiceOptions.Controls.Add(this.m_tblServerServiceOptionsLayout);
      this.m_grbServerServiceOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grbServerServiceOptions.Location = new System.Drawing.Point(10, 73);
      this.m_grbServerServiceOptions.Margin = new System.Windows.Forms.Padding(10);
      this.m_grbServerServiceOptions.Name = "m_grbServerServiceOptions";
      this.m_grbServerServiceOptions.Size = new System.Drawing.Size(522, 43);
      this.m_grbServerServiceOptions.TabIndex = 1;
      this.m_grbServerServiceOptions.TabStop = false;
      this.m_grbServerServiceOptions.Text = "Server service options";
      this.m_tblServerServiceOptionsLayout.AutoSize = true;
      this.m_tblServerServiceOptionsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_tblServerServiceOptionsLayout.ColumnCount = 2;
      this.m_tblServerServiceOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tblServerServiceOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tblServerServiceOptionsLayout.Controls.Add(this.m_chkAutoStartup, 0, 0);
      this.m_tblServerServiceOptionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tblServerServiceOptionsLayout.Location = new System.Drawing.Point(3, 16);
      this.m_tblServerServiceOptionsLayout.Margin = new System.Windows.Forms.Padding(0);
      this.m_tblServerServiceOptionsLayout.Name = "m_tblServerServiceOptionsLayout";
      this.m_tblServerServiceOptionsLayout.RowCount = 1;
      this.m_tblServerServiceOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tblServerServiceOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tblServerServiceOptionsLayout.Size = new System.Drawing.Size(516, 24);
      this.m_tblServerServiceOptionsLayout.TabIndex = 0;
      this.m_chkAutoStartup.AutoSize = true;
      this.m_chkAutoStartup.ButtonProperties.BorderOffset = 2;
      this.m_chkAutoStartup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_chkAutoStartup.Location = new System.Drawing.Point(3, 3);
      this.m_chkAutoStartup.Name = "m_chkAutoStartup";
      this.m_chkAutoStartup.Size = new System.Drawing.Size(252, 18);
      this.m_chkAutoStartup.TabIndex = 0;
      this.m_chkAutoStartup.Text = "Server service startup mode: &Automatic";
      this.m_chkAutoStartup.CheckedChanged += new System.EventHandler(OnAutoStartupCheckedChanged);
      base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_tblMainLayout);
      base.Name = "ServersManagementRegisterPane";
      this.m_tblMainLayout.ResumeLayout(false);
      this.m_grpServerConfiguration.ResumeLayout(false);
      this.m_tblServerConfigurationLayout.ResumeLayout(false);
      this.m_tblServerConfigurationLayout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
      this.m_grbServerServiceOptions.ResumeLayout(false);
      this.m_grbServerServiceOptions.PerformLayout();
      this.m_tblServerServiceOptionsLayout.ResumeLayout(false);
      this.m_tblServerServiceOptionsLayout.PerformLayout();
      this.ResumeLayout(false);
      base.PerformLayout();
    }

    #endregion
  }
}
