/*
 * Singleton factory for the access rights page: it reports the shared LantariaAccessRightsSettings
 * instance as its only settings object and builds a new AccessRightsSettingsPane on each call.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public class LantariaAccessRightsSettingsPaneFactory : SingletonPaneFactory<LantariaAccessRightsSettingsPaneFactory>, ILantariaSettingsPaneFactory {
	#region Properties

	public IEnumerable<ILantariaSettings> LantariaSettings => new[] {
		LantariaAccessRightsSettings.Instance
	};
	#endregion

	#region Methods

	public SettingsItemPaneBase CreateSettingsPane() {
		return new AccessRightsSettingsPane();
	}
	#endregion
}
