using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using CheckBox = Nevron.UI.WinForm.Controls.NCheckBox;
using TextBox = Nevron.UI.WinForm.Controls.NTextBox;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseActivation
{
  partial class LicenseActivationPane
  {
    private IContainer components;
    private TableLayoutPanel m_pnlMainLayout;
    private NGroupBox m_grbNewLicense;
    private NGroupBox m_grbCurrentLicense;
    private Label m_lblFile;
    private TableLayoutPanel m_pnlNewLicense;
    private TextBox m_txtNewLicensePath;
    private NButton m_btnNewFileSelection;
    private TableLayoutPanel m_pnlBackupLicense;
    private NCheckBox m_chkCreateBackup;
    private Label m_lblSaveToFile;
    private TextBox m_txtBackupLicensePath;
    private NButton m_btnBackupFileSelection;
    private ErrorProvider m_errorProvider;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_pnlMainLayout = new System.Windows.Forms.TableLayoutPanel();
      this.m_grbNewLicense = new Nevron.UI.WinForm.Controls.NGroupBox();
      this.m_pnlNewLicense = new System.Windows.Forms.TableLayoutPanel();
      this.m_lblFile = new System.Windows.Forms.Label();
      this.m_btnNewFileSelection = new Nevron.UI.WinForm.Controls.NButton();
      this.m_txtNewLicensePath = new Nevron.UI.WinForm.Controls.NTextBox();
      this.m_grbCurrentLicense = new Nevron.UI.WinForm.Controls.NGroupBox();
      this.m_pnlBackupLicense = new System.Windows.Forms.TableLayoutPanel();
      this.m_chkCreateBackup = new Nevron.UI.WinForm.Controls.NCheckBox();
      this.m_lblSaveToFile = new System.Windows.Forms.Label();
      this.m_txtBackupLicensePath = new Nevron.UI.WinForm.Controls.NTextBox();
      this.m_btnBackupFileSelection = new Nevron.UI.WinForm.Controls.NButton();
      this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.m_pnlMainLayout.SuspendLayout();
      this.m_grbNewLicense.SuspendLayout();
      this.m_pnlNewLicense.SuspendLayout();
      this.m_grbCurrentLicense.SuspendLayout();
      this.m_pnlBackupLicense.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // m_pnlMainLayout
      // 
      this.m_pnlMainLayout.ColumnCount = 1;
      this.m_pnlMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_pnlMainLayout.Controls.Add(this.m_grbNewLicense, 0, 0);
      this.m_pnlMainLayout.Controls.Add(this.m_grbCurrentLicense, 0, 1);
      this.m_pnlMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_pnlMainLayout.Location = new System.Drawing.Point(0, 0);
      this.m_pnlMainLayout.Name = "m_pnlMainLayout";
      this.m_pnlMainLayout.RowCount = 3;
      this.m_pnlMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_pnlMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_pnlMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_pnlMainLayout.Size = new System.Drawing.Size(542, 303);
      this.m_pnlMainLayout.TabIndex = 0;
      // 
      // m_grbNewLicense
      // 
      this.m_grbNewLicense.AutoSize = true;
      this.m_grbNewLicense.Controls.Add(this.m_pnlNewLicense);
      this.m_grbNewLicense.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grbNewLicense.Location = new System.Drawing.Point(10, 10);
      this.m_grbNewLicense.Margin = new System.Windows.Forms.Padding(10);
      this.m_grbNewLicense.Name = "m_grbNewLicense";
      this.m_grbNewLicense.Size = new System.Drawing.Size(522, 43);
      this.m_grbNewLicense.TabIndex = 0;
      this.m_grbNewLicense.TabStop = false;
      this.m_grbNewLicense.Text = "New license";
      // 
      // m_pnlNewLicense
      // 
      this.m_pnlNewLicense.AutoSize = true;
      this.m_pnlNewLicense.ColumnCount = 4;
      this.m_pnlNewLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.m_pnlNewLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_pnlNewLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_pnlNewLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.m_pnlNewLicense.Controls.Add(this.m_lblFile, 0, 0);
      this.m_pnlNewLicense.Controls.Add(this.m_btnNewFileSelection, 3, 0);
      this.m_pnlNewLicense.Controls.Add(this.m_txtNewLicensePath, 2, 0);
      this.m_pnlNewLicense.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_pnlNewLicense.Location = new System.Drawing.Point(3, 16);
      this.m_pnlNewLicense.Margin = new System.Windows.Forms.Padding(0);
      this.m_pnlNewLicense.Name = "m_pnlNewLicense";
      this.m_pnlNewLicense.RowCount = 1;
      this.m_pnlNewLicense.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_pnlNewLicense.Size = new System.Drawing.Size(516, 24);
      this.m_pnlNewLicense.TabIndex = 0;
      // 
      // m_lblFile
      // 
      this.m_lblFile.AutoSize = true;
      this.m_lblFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblFile.Location = new System.Drawing.Point(3, 0);
      this.m_lblFile.Name = "m_lblFile";
      this.m_lblFile.Size = new System.Drawing.Size(94, 24);
      this.m_lblFile.TabIndex = 0;
      this.m_lblFile.Text = "Select &file:";
      this.m_lblFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_btnNewFileSelection
      // 
      this.m_btnNewFileSelection.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_btnNewFileSelection.Location = new System.Drawing.Point(489, 3);
      this.m_btnNewFileSelection.Name = "m_btnNewFileSelection";
      this.m_btnNewFileSelection.Size = new System.Drawing.Size(24, 18);
      this.m_btnNewFileSelection.TabIndex = 2;
      this.m_btnNewFileSelection.Text = "...";
      this.m_btnNewFileSelection.Click += new System.EventHandler(this.OnNewFileSelectionClick);
      // 
      // m_txtNewLicensePath
      // 
      this.m_txtNewLicensePath.DisplayErrorMessage = true;
      this.m_txtNewLicensePath.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_txtNewLicensePath.ErrorMessage = "";
      this.m_errorProvider.SetIconAlignment(this.m_txtNewLicensePath, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
      this.m_txtNewLicensePath.Location = new System.Drawing.Point(127, 3);
      this.m_txtNewLicensePath.Name = "m_txtNewLicensePath";
      this.m_txtNewLicensePath.Size = new System.Drawing.Size(356, 18);
      this.m_txtNewLicensePath.TabIndex = 1;
      this.m_txtNewLicensePath.TextChanged += new System.EventHandler(this.OnNewLicensePathTextChanged);
      // 
      // m_grbCurrentLicense
      // 
      this.m_grbCurrentLicense.AutoSize = true;
      this.m_grbCurrentLicense.Controls.Add(this.m_pnlBackupLicense);
      this.m_grbCurrentLicense.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grbCurrentLicense.Location = new System.Drawing.Point(10, 73);
      this.m_grbCurrentLicense.Margin = new System.Windows.Forms.Padding(10);
      this.m_grbCurrentLicense.Name = "m_grbCurrentLicense";
      this.m_grbCurrentLicense.Size = new System.Drawing.Size(522, 67);
      this.m_grbCurrentLicense.TabIndex = 1;
      this.m_grbCurrentLicense.TabStop = false;
      this.m_grbCurrentLicense.Text = "Backup";
      // 
      // m_pnlBackupLicense
      // 
      this.m_pnlBackupLicense.AutoSize = true;
      this.m_pnlBackupLicense.ColumnCount = 4;
      this.m_pnlBackupLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.m_pnlBackupLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_pnlBackupLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_pnlBackupLicense.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.m_pnlBackupLicense.Controls.Add(this.m_chkCreateBackup, 0, 0);
      this.m_pnlBackupLicense.Controls.Add(this.m_lblSaveToFile, 0, 1);
      this.m_pnlBackupLicense.Controls.Add(this.m_txtBackupLicensePath, 2, 1);
      this.m_pnlBackupLicense.Controls.Add(this.m_btnBackupFileSelection, 3, 1);
      this.m_pnlBackupLicense.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_pnlBackupLicense.Location = new System.Drawing.Point(3, 16);
      this.m_pnlBackupLicense.Name = "m_pnlBackupLicense";
      this.m_pnlBackupLicense.RowCount = 2;
      this.m_pnlBackupLicense.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_pnlBackupLicense.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_pnlBackupLicense.Size = new System.Drawing.Size(516, 48);
      this.m_pnlBackupLicense.TabIndex = 0;
      // 
      // m_chkCreateBackup
      // 
      this.m_chkCreateBackup.AutoSize = true;
      this.m_chkCreateBackup.ButtonProperties.BorderOffset = 2;
      this.m_pnlBackupLicense.SetColumnSpan(this.m_chkCreateBackup, 4);
      this.m_chkCreateBackup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_chkCreateBackup.Location = new System.Drawing.Point(3, 3);
      this.m_chkCreateBackup.Name = "m_chkCreateBackup";
      this.m_chkCreateBackup.Size = new System.Drawing.Size(510, 18);
      this.m_chkCreateBackup.TabIndex = 0;
      this.m_chkCreateBackup.Text = "Create a backup of the current license file";
      this.m_chkCreateBackup.CheckedChanged += new System.EventHandler(this.OnCreateBackupCheckedChanged);
      // 
      // m_lblSaveToFile
      // 
      this.m_lblSaveToFile.AutoSize = true;
      this.m_lblSaveToFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblSaveToFile.Location = new System.Drawing.Point(3, 24);
      this.m_lblSaveToFile.Name = "m_lblSaveToFile";
      this.m_lblSaveToFile.Size = new System.Drawing.Size(94, 24);
      this.m_lblSaveToFile.TabIndex = 1;
      this.m_lblSaveToFile.Text = "Save to file:";
      this.m_lblSaveToFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_txtBackupLicensePath
      // 
      this.m_txtBackupLicensePath.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_txtBackupLicensePath.Enabled = false;
      this.m_errorProvider.SetIconAlignment(this.m_txtBackupLicensePath, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
      this.m_txtBackupLicensePath.Location = new System.Drawing.Point(127, 27);
      this.m_txtBackupLicensePath.Name = "m_txtBackupLicensePath";
      this.m_txtBackupLicensePath.Size = new System.Drawing.Size(356, 18);
      this.m_txtBackupLicensePath.TabIndex = 2;
      this.m_txtBackupLicensePath.TextChanged += new System.EventHandler(this.OnBackupLicensePathTextChanged);
      // 
      // m_btnBackupFileSelection
      // 
      this.m_btnBackupFileSelection.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_btnBackupFileSelection.Enabled = false;
      this.m_btnBackupFileSelection.Location = new System.Drawing.Point(489, 27);
      this.m_btnBackupFileSelection.Name = "m_btnBackupFileSelection";
      this.m_btnBackupFileSelection.Size = new System.Drawing.Size(24, 18);
      this.m_btnBackupFileSelection.TabIndex = 3;
      this.m_btnBackupFileSelection.Text = "...";
      this.m_btnBackupFileSelection.Click += new System.EventHandler(this.OnBackupFileSelectionClick);
      // 
      // m_errorProvider
      // 
      this.m_errorProvider.BlinkRate = 0;
      this.m_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.m_errorProvider.ContainerControl = this;
      // 
      // LicenseActivationPane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_pnlMainLayout);
      this.Name = "LicenseActivationPane";
      this.m_pnlMainLayout.ResumeLayout(false);
      this.m_pnlMainLayout.PerformLayout();
      this.m_grbNewLicense.ResumeLayout(false);
      this.m_grbNewLicense.PerformLayout();
      this.m_pnlNewLicense.ResumeLayout(false);
      this.m_pnlNewLicense.PerformLayout();
      this.m_grbCurrentLicense.ResumeLayout(false);
      this.m_grbCurrentLicense.PerformLayout();
      this.m_pnlBackupLicense.ResumeLayout(false);
      this.m_pnlBackupLicense.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
