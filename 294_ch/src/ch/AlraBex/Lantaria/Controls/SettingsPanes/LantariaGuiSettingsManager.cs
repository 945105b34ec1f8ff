using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Utils.Settings;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public static class LantariaGuiSettingsManager {
	private static readonly object m_lock = new object();
	private static readonly List<ILantariaSettingsPaneFactory> m_factories = new List<ILantariaSettingsPaneFactory>();
	private static readonly List<SettingsItemPaneBase> m_panes = new List<SettingsItemPaneBase>();

	public static void Register(ILantariaSettingsPaneFactory paneFactory) {
		if (paneFactory == null) {
			throw new ArgumentNullException(nameof(paneFactory));
		}
		lock (m_lock) {
			if (m_factories.Contains(paneFactory)) {
				return;
			}
			m_factories.Add(paneFactory);
		}
		LantariaSettingsManager.Register(paneFactory.LantariaSettings);
	}

	public static IEnumerable<SettingsItemPaneBase> CreateSettingsPanes() {
		lock (m_lock) {
			m_panes.Clear();
			m_panes.AddRange(m_factories.Select(f => f.CreateSettingsPane()).Where(p => p != null));
			return m_panes.ToArray();
		}
	}

	public static SettingsItemPaneBase GetSettingsItemPaneBase(Guid paneId) {
		lock (m_lock) {
			return m_panes.FirstOrDefault(p => p.Id == paneId);
		}
	}
}
