/*
 * A wizard page that asks whether the current license should be backed up to a file before it is
 * removed, and where that file goes. The checkbox enables the path box and browse button. Whenever
 * the path is typed, picked in a save dialog or left, IsValidBackupLocation checks it, shows or
 * clears an error icon and sets m_backupLicenseError. A valid path is copied into the action's
 * BackupFilePath, and the checkbox state into CreateBackup. SetControlState then turns the
 * wizard's Finish button off while that error flag is set.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseRemoval
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Nevron.UI.WinForm.Controls;

	using ch.AlraBex.Lantaria.Forms;
	using ch.AlraBex.Lantaria;

	/// <summary>
	/// This class represents the user interface pane for the <see cref="RemoveLicenseAction"/> object.
	/// </summary>
	internal class LicenseRemovalPane : WizardContentPaneBaseOld
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseRemovalPane"/> class.
		/// </summary>
		/// <param name="shortDescription">Short description of the action.</param>
		/// <param name="longDescription">Long description of the action.</param>
		/// <param name="action">The license removal action.</param>
		public LicenseRemovalPane ( string shortDescription, string longDescription, RemoveLicenseAction action ) : base ( shortDescription, longDescription )
		{
			// The action is stored before InitializeComponent runs, so a handler raised while the
			// controls are built already finds it.
			this.m_action = action;

			// Create the user interface
			this.InitializeComponent ();
		}

		#endregion Construction

		/// <summary>
		/// Sets the state of the controls.
		/// </summary>
		private void SetControlState ()
		{
			// WizardDialog is null until the page is hosted in a wizard; the button is then left
			// alone, and the flag is read again on the next state change.
			if ( this.WizardDialog != null )
				this.WizardDialog.IsFinishButtonEnabled = !this.m_backupLicenseError;

			// Mirrors the checkbox so the path controls can only be used while a backup is
			// requested.
			this.m_txtBackupLicensePath.Enabled  = this.m_chkCreateBackup.Checked;
			this.m_btnBackupFileSelection.Enabled = this.m_chkCreateBackup.Checked;
		}

		/// <summary>
		/// Validates the path box text against the embedded pattern and records the result in
		/// m_backupLicenseError, which SetControlState reads. It returns the same result, so
		/// callers copy the path into the action only when it passed.
		/// </summary>
		private bool IsValidBackupLocation ()
		{
			if ( false == PathEx.IsValidFilePath ( this.m_txtBackupLicensePath.Text, EmbeddedStrings.Get ( 4686 ) ) )
			{
				// On failure the action keeps whatever BackupFilePath it held before, since
				// callers skip the assignment.
				this.m_errorProvider.SetError ( this.m_txtBackupLicensePath , LicenseRemovalResources.InvalidBackupLocation );
				this.m_backupLicenseError = true;
				return false;
			}
			else
			{
	            // An empty error string removes the icon from the text box.
	            this.m_errorProvider.SetError ( this.m_txtBackupLicensePath, "" );
	            this.m_backupLicenseError = false;

	            
	            return true;
			}
			
		}

		#region Event handling

		/// <summary>
		/// Called when the Browse button for the backup file selection
		/// is clicked.
		/// </summary>
		private void OnBackupFileBrowseButtonClick ( object sender, EventArgs e )
		{
			// Show a save file dialog
			SaveFileDialog saveFileDialog = new SaveFileDialog ();
			// The filter limits the dialog to the license file types given in the resources.
			saveFileDialog.Filter = LicenseRemovalResources.LicenseFileFilter;

			if ( false == string.IsNullOrEmpty ( m_txtBackupLicensePath.Text ) )
			{
				// If the current text cannot be used as the dialog's initial file name, the dialog
				// opens with no name instead of failing.
				try
				{
					saveFileDialog.FileName = m_txtBackupLicensePath.Text;
				}
				catch
				{
					saveFileDialog.FileName = string.Empty;
				}
			}

			// Update the text box with the selected file
			if ( saveFileDialog.ShowDialog ( this ) == DialogResult.OK && false == string.IsNullOrEmpty ( saveFileDialog.FileName ) )
			{
				// Assigning the text also raises TextChanged, so OnLicenseBackupPathChanged
				// validates it and stores it as well.
				m_txtBackupLicensePath.Text = saveFileDialog.FileName;

				// A chosen file is stored in the action only when it passes validation; otherwise
				// the error icon shows and Finish is disabled.
				if ( this.IsValidBackupLocation () )
					m_action.BackupFilePath = saveFileDialog.FileName;
			}

			this.SetControlState ();
		}

		/// <summary>
		/// Called when the CheckBox to create a backup is updated.
		/// </summary>
		private void OnCreateBackupCheckChanged ( object sender, EventArgs e )
		{
			// Enables the path controls the moment the box is ticked, before validation runs.
			m_txtBackupLicensePath.Enabled = m_chkCreateBackup.Checked;
			m_btnBackupFileSelection.Enabled = m_chkCreateBackup.Checked;

			// Ticking the box validates the current text at once, so an empty or bad path disables
			// Finish. Unticking clears both the icon and the flag, because no backup file is
			// needed then.
			if (m_chkCreateBackup.Checked)
				this.IsValidBackupLocation ();
			else
			{
				this.m_errorProvider.SetError(m_txtBackupLicensePath, "");
				m_backupLicenseError = false;
			}

			// Copied whether or not the path is valid; a ticked box with a bad path still blocks
			// Finish through the error flag.
			m_action.CreateBackup = m_chkCreateBackup.Checked;

			this.SetControlState ();
		}

		/// <summary>
		/// Called when the backup license file path text box loses focus.
		/// </summary>
		private void OnLicenseBackupPathLeaveFocus ( object sender, EventArgs e )
		{
			// Runs the same check when focus leaves the box, so a path typed and then left is
			// validated one more time.
			if (this.IsValidBackupLocation())
				m_action.BackupFilePath = m_txtBackupLicensePath.Text;

			this.SetControlState ();
		}

		/// <summary>
		/// Called when the backup license file path text changes.
		/// </summary>
		private void OnLicenseBackupPathChanged ( object sender, EventArgs e )
		{
			// Validates on every keystroke, so the error icon and Finish button follow the text as
			// it is typed.
			if (this.IsValidBackupLocation())
				m_action.BackupFilePath = m_txtBackupLicensePath.Text;

			this.SetControlState ();
			// Keeps focus in the text box, including after the browse dialog filled it in, so
			// leaving it later raises the Leave handler.
			this.m_txtBackupLicensePath.Focus ();
		}

		#endregion Event handling

		#region Clean up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			// Managed components such as the error provider are released only when disposing, not
			// from a finalizer.
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose ();
				}
			}
			base.Dispose ( disposing );
		}

		#endregion Clean up

		#region Generated Methods

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent ()
		{
			// The container owns the error provider created below and is disposed in Dispose.
			this.components = new System.ComponentModel.Container ();
			this.m_pnlMasterLayout = new System.Windows.Forms.TableLayoutPanel ();
			this.m_grbCurrentLicense = new NGroupBox ();
			this.m_pnlBackupLicense = new System.Windows.Forms.TableLayoutPanel ();
			this.m_chkCreateBackup = new NCheckBox ();
			this.m_lblSaveToFile = new System.Windows.Forms.Label ();
			this.m_txtBackupLicensePath = new NTextBox ();
			this.m_btnBackupFileSelection = new NButton ();
			this.m_errorProvider = new ErrorProvider ( this.components );
			// Layout is suspended while controls are added and sized, then resumed in reverse
			// order at the end.
			this.m_pnlMasterLayout.SuspendLayout ();
			this.m_grbCurrentLicense.SuspendLayout ();
			this.m_pnlBackupLicense.SuspendLayout ();
			( (System.ComponentModel.ISupportInitialize)(this.m_errorProvider) ).BeginInit ();
			this.SuspendLayout ();

			// m_pnlMasterLayout
			this.m_pnlMasterLayout.ColumnCount = 1;
			// One full-width column. Only row 0 holds a control, so the second, percent-sized row
			// takes the rest of the height and the group box stays at the top.
			this.m_pnlMasterLayout.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.m_pnlMasterLayout.Controls.Add ( this.m_grbCurrentLicense, 0, 0 );
			this.m_pnlMasterLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlMasterLayout.Location = new System.Drawing.Point ( 0, 0 );
			this.m_pnlMasterLayout.Name = "m_pnlMasterLayout";
			this.m_pnlMasterLayout.RowCount = 2;
			this.m_pnlMasterLayout.RowStyles.Add ( new System.Windows.Forms.RowStyle () );
			this.m_pnlMasterLayout.RowStyles.Add ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.m_pnlMasterLayout.Size = new System.Drawing.Size ( 542, 303 );
			this.m_pnlMasterLayout.TabIndex = 0;
			// 
			// m_grbCurrentLicense
			// 
			this.m_grbCurrentLicense.AutoSize = true;
			this.m_grbCurrentLicense.Controls.Add ( this.m_pnlBackupLicense );
			this.m_grbCurrentLicense.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grbCurrentLicense.Location = new System.Drawing.Point ( 10, 10 );
			this.m_grbCurrentLicense.Margin = new System.Windows.Forms.Padding ( 10 );
			this.m_grbCurrentLicense.Name = "m_grbCurrentLicense";
			this.m_grbCurrentLicense.Size = new System.Drawing.Size ( 522, 67 );
			this.m_grbCurrentLicense.TabIndex = 2;
			this.m_grbCurrentLicense.TabStop = false;
			// Captions come from EmbeddedStrings by number rather than from literals.
			this.m_grbCurrentLicense.Text = EmbeddedStrings.Get ( 6173 );
			
			// 
			// m_pnlBackupLicense
			// 
			this.m_pnlBackupLicense.AutoSize = true;
			// Columns of 100, 24, the remaining width and 30 pixels. The label sits in column 0,
			// the path box in column 2 and the button in column 3; column 1 holds no control and
			// lies next to the left-aligned error icon.
			this.m_pnlBackupLicense.ColumnCount = 4;
			this.m_pnlBackupLicense.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Absolute, 100F ) );
			this.m_pnlBackupLicense.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Absolute, 24F ) );
			this.m_pnlBackupLicense.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.m_pnlBackupLicense.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Absolute, 30F ) );
			this.m_pnlBackupLicense.Controls.Add ( this.m_chkCreateBackup, 0, 0 );
			this.m_pnlBackupLicense.Controls.Add ( this.m_lblSaveToFile, 0, 1 );
			this.m_pnlBackupLicense.Controls.Add ( this.m_txtBackupLicensePath, 2, 1 );
			this.m_pnlBackupLicense.Controls.Add ( this.m_btnBackupFileSelection, 3, 1 );
			this.m_pnlBackupLicense.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlBackupLicense.Location = new System.Drawing.Point ( 3, 16 );
			this.m_pnlBackupLicense.Name = "m_pnlBackupLicense";
			this.m_pnlBackupLicense.RowCount = 2;
			this.m_pnlBackupLicense.RowStyles.Add ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 24F ) );
			this.m_pnlBackupLicense.RowStyles.Add ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 24F ) );
			this.m_pnlBackupLicense.Size = new System.Drawing.Size ( 516, 48 );
			this.m_pnlBackupLicense.TabIndex = 0;
			// 
			// m_chkCreateBackup
			// 
			this.m_chkCreateBackup.AutoSize = true;
			this.m_chkCreateBackup.ButtonProperties.BorderOffset = 2;
			// Spanning all four columns lets the checkbox text use the full width of the first
			// row.
			this.m_pnlBackupLicense.SetColumnSpan ( this.m_chkCreateBackup, 4 );
			this.m_chkCreateBackup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_chkCreateBackup.Location = new System.Drawing.Point ( 3, 3 );
			this.m_chkCreateBackup.Name = "m_chkCreateBackup";
			this.m_chkCreateBackup.Size = new System.Drawing.Size ( 510, 18 );
			this.m_chkCreateBackup.TabIndex = 0;
			this.m_chkCreateBackup.Text = EmbeddedStrings.Get ( 28555 );
			// The handler is attached after Text is set, so building the control raises no
			// CheckedChanged.
			this.m_chkCreateBackup.CheckedChanged += new EventHandler ( this.OnCreateBackupCheckChanged );
			// 
			// m_lblSaveToFile
			// 
			this.m_lblSaveToFile.AutoSize = true;
			this.m_lblSaveToFile.Dock = DockStyle.Fill;
			this.m_lblSaveToFile.Location = new Point ( 3, 24 );
			this.m_lblSaveToFile.Name = "m_lblSaveToFile";
			this.m_lblSaveToFile.Size = new Size ( 94, 24 );
			this.m_lblSaveToFile.TabIndex = 1;
			this.m_lblSaveToFile.Text = EmbeddedStrings.Get ( 29673 );
			this.m_lblSaveToFile.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_txtBackupLicensePath
			this.m_txtBackupLicensePath.Dock = System.Windows.Forms.DockStyle.Fill;
			// Starts disabled to match the unticked checkbox.
			this.m_txtBackupLicensePath.Enabled = false;
			// Puts the error icon on the left of the text box so it does not cover the browse
			// button.
			this.m_errorProvider.SetIconAlignment ( this.m_txtBackupLicensePath, System.Windows.Forms.ErrorIconAlignment.MiddleLeft );
			this.m_txtBackupLicensePath.Location = new System.Drawing.Point ( 127, 27 );
			this.m_txtBackupLicensePath.Name = "m_txtBackupLicensePath";
			this.m_txtBackupLicensePath.Size = new System.Drawing.Size ( 356, 18 );
			this.m_txtBackupLicensePath.TabIndex = 2;
			this.m_txtBackupLicensePath.Leave += new EventHandler ( this.OnLicenseBackupPathLeaveFocus );
			this.m_txtBackupLicensePath.TextChanged += new EventHandler ( this.OnLicenseBackupPathChanged );
			// 
			// m_btnBackupFileSelection
			this.m_btnBackupFileSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			// Starts disabled for the same reason as the path box.
			this.m_btnBackupFileSelection.Enabled = false;
			this.m_btnBackupFileSelection.Location = new System.Drawing.Point ( 489, 27 );
			this.m_btnBackupFileSelection.Name = "m_btnBackupFileSelection";
			this.m_btnBackupFileSelection.Size = new System.Drawing.Size ( 24, 18 );
			this.m_btnBackupFileSelection.TabIndex = 3;
			this.m_btnBackupFileSelection.Text = EmbeddedStrings.Get ( 29351 );
			this.m_btnBackupFileSelection.Click += new EventHandler ( this.OnBackupFileBrowseButtonClick );
			// The icon stays still instead of blinking.
			this.m_errorProvider.BlinkRate = 0;
			this.m_errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			// Ties the error provider to this pane so its icons are drawn here.
			this.m_errorProvider.ContainerControl = this;
			// 
			// LicenseRemovalPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add ( this.m_pnlMasterLayout );
			this.Name = "LicenseRemovalPane";
			this.m_pnlMasterLayout.ResumeLayout ( false );
			this.m_pnlMasterLayout.PerformLayout ();
			this.m_grbCurrentLicense.ResumeLayout ( false );
			this.m_grbCurrentLicense.PerformLayout ();
			this.m_pnlBackupLicense.ResumeLayout ( false );
			this.m_pnlBackupLicense.PerformLayout ();
			( (System.ComponentModel.ISupportInitialize)(this.m_errorProvider) ).EndInit ();
			this.ResumeLayout ( false );
		}

		#endregion Generated Methods

		#region Variables

		/// <summary>
		/// Holds the designer components, here the error provider, and is disposed with the pane.
		/// </summary>
		private IContainer components; // Required designer variable
		private TableLayoutPanel m_pnlMasterLayout;
		private NGroupBox m_grbCurrentLicense;
		/// <summary>
		/// Receives the backup choice and path from the handlers above.
		/// </summary>
		private readonly RemoveLicenseAction m_action;
		private TableLayoutPanel m_pnlBackupLicense;
		private NCheckBox m_chkCreateBackup;
		private Label m_lblSaveToFile;
		private NTextBox m_txtBackupLicensePath;
		private NButton m_btnBackupFileSelection;
		private ErrorProvider m_errorProvider;
		/// <summary>
		/// True while a backup is requested and the path is invalid; SetControlState uses it to
		/// disable Finish.
		/// </summary>
		private bool m_backupLicenseError;

		#endregion Variables
	}
}
