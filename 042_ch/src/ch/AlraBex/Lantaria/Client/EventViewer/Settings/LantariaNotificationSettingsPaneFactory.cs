using ch.AlraBex.Lantaria.Client.EventViewer.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using System.Collections.Generic;


namespace ch.AlraBex.Lantaria.Client.EventViewer.Settings
{
	/// <summary>
	/// Class representing the pane factory containing pane to configure application exit behavior
	/// </summary>
	public class LantariaNotificationSettingsPaneFactory : SingletonPaneFactory<LantariaNotificationSettingsPaneFactory>, ILantariaSettingsPaneFactory 
	{
		/// <summary>
		/// Gets the settings that uses this pane factory
		/// </summary>
		public IEnumerable<ILantariaSettings> LantariaSettings
		{
			get 
			{ 
				// This returns the shared instance, so PopupDurationChanged subscribers see the
				// changes made through the pane.
				return new[] { LantariaNotificationSettings.Instance}; 
			}
		}

		/// <summary>
		/// Creates the settings pane
		/// </summary>
		/// <returns>A <see cref="SettingsItemPaneBase"/></returns>
		public SettingsItemPaneBase CreateSettingsPane()
		{
			// Each call creates a new pane, but every pane is bound to the same settings instance.
			return new NotificationSettingsPane(LantariaNotificationSettings.Instance);
		}

	}
}
