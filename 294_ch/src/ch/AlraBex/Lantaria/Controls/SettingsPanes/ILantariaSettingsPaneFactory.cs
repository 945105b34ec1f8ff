using System.Collections.Generic;

using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public interface ILantariaSettingsPaneFactory {
	IEnumerable<ILantariaSettings> LantariaSettings { get; }

	SettingsItemPaneBase CreateSettingsPane();
}
