/*
 * Lets the user choose a folder for temporary files and writes it into a settings object shared
 * with the caller. LoadInitialValue fills the text box from the settings. CheckChanges validates
 * the text as an absolute directory path. ProcessChanges does no validation of its own, so
 * CheckChanges must run first; it then stores the path, creates the folder if needed, saves and
 * raises the callback. CancelOption reloads the stored value, discarding edits.
 */
using ch.AlraBex.Lantaria.Exceptions;
namespace ch.AlraBex.Lantaria.Controls.SettingsPanes 
{
	using System;
	using Configuration.Utils.Settings;
	using Lantaria.Winform.Properties;
	using LantariaCommon.Validation;

	/// <summary>
	/// Settings page for the temporary-files folder; reads and writes the shared
	/// LantariaTempFilesSettings it is given and only reports a change through the optional callback.
	/// </summary>
	public class TemporaryFilesSettingsPane : SettingsItemPaneBase
	{
		#region Constructors

		/// <summary>
		/// Leaves m_settings unset, so the load, save and cancel methods need the two-argument
		/// constructor.
		/// </summary>
		public TemporaryFilesSettingsPane()
		{
			InitializeComponent(); 
		}

		public TemporaryFilesSettingsPane(LantariaTempFilesSettings settings,
            Action tempFilesSettingsChanged)
		{
			InitializeComponent();
			m_settings = settings;
			this.TemporaryFilesSettingsChanged = tempFilesSettingsChanged;
		}

		#endregion //Constructors

		#region Event Handler

		void OnFileSelectClick(object sender, EventArgs e)
		{
			this.BrowseStorageLocation();
		}

		void OnFileSelectButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			this.BrowseStorageLocation();
		}

		private void BrowseStorageLocation()
		{
			// The current text preselects the folder only if it exists; otherwise the dialog keeps
			// its previous path.
			if(System.IO.Directory.Exists(m_txtFileSelect.Text))
			{
				m_folderBrowserDialog.SelectedPath = m_txtFileSelect.Text;
			}
			
			// Cancelling the dialog leaves the text box unchanged.
			if (System.Windows.Forms.DialogResult.OK == m_folderBrowserDialog.ShowDialog())
			{
				m_txtFileSelect.Text = m_folderBrowserDialog.SelectedPath;
			}
		}

		#endregion //EventHandler

		#region Overstridden properties

	    [System.ComponentModel.Browsable(false)]
		public override Guid Id => ValidationConstants.StorageLocationTemporaryFilesId;

	    #endregion //Overstridden properties

		#region SettingsItemPaneBase

		public override void LoadInitialValue()                                                                 
		{
			m_txtFileSelect.Text = m_settings.StorageLocation;
		}

		public override bool CheckChanges()
		{
			// An invalid path throws rather than returning false, so a call that returns always
			// returns true.
			if(!System.IO.PathEx.IsValidAbsoluteDirectoryPath(m_txtFileSelect.Text, true))
			{
				throw new LantariaInvalidValueException(this.Id, Resources.OptionDialog_NotValid_TempFilesLocation);
			}
		
			return true;
		}

		public override void ProcessChanges()
		{
			// The value is stored before the folder is created, so if CreateDirectory throws, the
			// settings object holds the new path but Save and the callback are skipped.
			m_settings.StorageLocation = m_txtFileSelect.Text;

			if(!System.IO.Directory.Exists(m_txtFileSelect.Text))
			{
				System.IO.Directory.CreateDirectory(m_txtFileSelect.Text);
			}
			
			m_settings.Save();

            // Null when no callback was passed to the constructor.
            if (TemporaryFilesSettingsChanged != null)
			{
				this.TemporaryFilesSettingsChanged();
			}
		}

		public override void CancelOption()
		{
			this.LoadInitialValue();
		}

		#endregion //SettingsItemPaneBase

        #region Member

        private readonly LantariaTempFilesSettings m_settings;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl m_gbxDefaultStorageLocation;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.ButtonEdit m_txtFileSelect;
        private System.Windows.Forms.FolderBrowserDialog m_folderBrowserDialog;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDefaultStorageLocation;

	    private event Action TemporaryFilesSettingsChanged;  

	    #endregion //Member  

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemporaryFilesSettingsPane));
			m_gbxDefaultStorageLocation = new DevExpress.XtraEditors.GroupControl();
			m_tableLayoutPanelDefaultStorageLocation = new System.Windows.Forms.TableLayoutPanel();
			m_txtFileSelect = new DevExpress.XtraEditors.ButtonEdit();
			m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.m_gbxDefaultStorageLocation)).BeginInit();
			this.m_gbxDefaultStorageLocation.SuspendLayout();
			this.m_tableLayoutPanelDefaultStorageLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_txtFileSelect.Properties)).BeginInit();
			this.m_tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gbxDefaultStorageLocation
			// 
			resources.ApplyResources(this.m_gbxDefaultStorageLocation, "m_gbxDefaultStorageLocation");
			this.m_gbxDefaultStorageLocation.Controls.Add(this.m_tableLayoutPanelDefaultStorageLocation);
			this.m_gbxDefaultStorageLocation.Name = "m_gbxDefaultStorageLocation";
			// 
			// m_tableLayoutPanelDefaultStorageLocation
			// 
			resources.ApplyResources(this.m_tableLayoutPanelDefaultStorageLocation, "m_tableLayoutPanelDefaultStorageLocation");
			this.m_tableLayoutPanelDefaultStorageLocation.Controls.Add(this.m_txtFileSelect, 0, 0);
			this.m_tableLayoutPanelDefaultStorageLocation.Name = "m_tableLayoutPanelDefaultStorageLocation";
			// 
			// m_txtFileSelect
			// 
			resources.ApplyResources(this.m_txtFileSelect, "m_txtFileSelect");
			this.m_txtFileSelect.Name = "m_txtFileSelect";
			this.m_txtFileSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.m_txtFileSelect.ButtonClick += this.OnFileSelectButtonClick;
			this.m_txtFileSelect.DoubleClick += this.OnFileSelectClick;
			// 
			// m_tableLayoutPanel
			// 
			resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
			this.m_tableLayoutPanel.Controls.Add(this.m_gbxDefaultStorageLocation, 0, 0);
			this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			// 
			// TemporaryFilesSettingsPane
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanel);
			this.GroupName = "General";
			this.Name = "TemporaryFilesSettingsPane";
			this.SettingsItemName = "StorageLocationTemporaryFiles";
			((System.ComponentModel.ISupportInitialize)(this.m_gbxDefaultStorageLocation)).EndInit();
			this.m_gbxDefaultStorageLocation.ResumeLayout(false);
			this.m_gbxDefaultStorageLocation.PerformLayout();
			this.m_tableLayoutPanelDefaultStorageLocation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_txtFileSelect.Properties)).EndInit();
			this.m_tableLayoutPanel.ResumeLayout(false);
			this.m_tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
