/*
 * Singleton factory for the appearance page: it reports the shared
 * LantariaApplicationAppearanceSettings instance as its one settings object and returns a fresh
 * ApplicationAppearanceSettingsPane from each CreateSettingsPane call.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public class LantariaApplicationAppearanceSettingsPaneFactory : SingletonPaneFactory<LantariaApplicationAppearanceSettingsPaneFactory>, ILantariaSettingsPaneFactory {
	#region Properties

	public IEnumerable<ILantariaSettings> LantariaSettings => new[] {
		LantariaApplicationAppearanceSettings.Instance
	};
	#endregion

	#region Methods

	public SettingsItemPaneBase CreateSettingsPane() {
		return new ApplicationAppearanceSettingsPane();
	}
	#endregion
}
