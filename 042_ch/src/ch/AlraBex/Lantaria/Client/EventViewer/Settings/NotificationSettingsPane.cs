using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Settings
{
	/// <summary>
	/// Class representing the UI to select the application behavior when closing (Ask user, minimized to tray,...)
	/// </summary>
	public partial class NotificationSettingsPane : SettingsItemPaneBase
	{
		/// <summary>
		/// Unique identifier to avoid display of many item with same content in <see cref="SettingsTreeView"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override Guid Id
		{
			// The Id is a fixed value that every instance returns, so the settings tree treats all
			// instances of this pane as one item.
			get { return new Guid("{1A4550A4-7DDB-4689-B51B-4EA89A8D8DB1}");}
		}

		#region Constructor
		/// <summary>
		/// Constructor of <see cref="NotificationSettingsPane"/>.
		/// </summary>
		public NotificationSettingsPane()
		{
			InitializeComponent();
		}
	
		/// <summary>
		/// Constructor of <see cref="NotificationSettingsPane"/> with associated settings.
		/// </summary>
		/// <param name="settings">The associated settings</param>
		public NotificationSettingsPane(LantariaNotificationSettings settings)
		{
			Settings = settings;

			// A null settings object is rejected before the designer controls are built.
			if(settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Settings component to select the behavior of user interface
		/// </summary>
		public LantariaNotificationSettings Settings { get; set; }
		#endregion

		#region Methods
		/// <summary>
		/// Loads initial values
		/// </summary>
		public override void LoadInitialValue()
		{
			// With no settings attached, the controls keep their designer defaults. PopupDuration
			// is in milliseconds and integer-divided, so 10000 and 10500 both show as 10.
			if(Settings != null)
			{
				// Exit Choice
				m_radioGroupCloseBehavior.SelectedIndex = (int)Settings.ExitChoice;
			    // Popup Duration
                m_numericUpDownPopupDuration.Value = Settings.PopupDuration / 1000;
			}
		}

		/// <summary>
		/// Processes changes made by the user by updating the application's settings
		/// </summary>
		public override void ProcessChanges()
		{
			if(Settings != null)
			{
				// Close options
				Settings.ExitChoice = (LantariaNotificationSettings.ExitChoiceOnClose)m_radioGroupCloseBehavior.SelectedIndex;
                // Whole seconds from the control become milliseconds: 15 becomes 15000. The
                // control's range of 0 to 300 gives 0 to 300000.
                Settings.PopupDuration = (int)m_numericUpDownPopupDuration.Value * 1000;
				// Every call writes to configuration at once.
				Settings.Save();
			}
		}
		
		/// <summary>
		/// Cancel changes made by the user in this settings pane
		/// </summary>
		public override void CancelOption()
		{
			// Edits are discarded by re-reading the in-memory settings, not the stored
			// configuration.
			LoadInitialValue();
		}
		#endregion
	}
}
