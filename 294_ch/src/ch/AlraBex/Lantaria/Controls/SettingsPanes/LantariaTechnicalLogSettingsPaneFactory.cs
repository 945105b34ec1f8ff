using System.Collections.Generic;

using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

/// <summary>
/// Supplies the technical log page; LantariaSettings and the page use the same settings instance
/// returned by GetInstance.
/// </summary>
public class LantariaTechnicalLogSettingsPaneFactory : SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>, ILantariaSettingsPaneFactory {
	#region Properties

	public IEnumerable<ILantariaSettings> LantariaSettings => new[] {
		LantariaTechnicalLogSettings.GetInstance()
	};
	#endregion

	#region Methods

	public SettingsItemPaneBase CreateSettingsPane() {
		return new LogSettingsPane(LantariaTechnicalLogSettings.GetInstance());
	}
	#endregion
}
