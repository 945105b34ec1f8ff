/*
 * Keeps one static list of settings objects and forwards Reload, Save and Reset to each registered
 * entry in list order. Register skips nulls, entries already present and repeats within the same
 * batch. UnRegister removes only entries that are present.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Settings
{
	public static class LantariaSettingsManager
	{
		private static readonly IList<ILantariaSettings> m_listLantariaSettings = new List<ILantariaSettings>();

		public static IList<ILantariaSettings> ListLantariaSettings
		{
			get
			{
				return m_listLantariaSettings;
			}
		}

		public static void Reload()
		{
			// An exception thrown by one entry ends the loop, so the entries after it are not
			// reached. The same holds for Save and Reset.
			foreach (ILantariaSettings listLantariaSetting in ListLantariaSettings)
			{
				listLantariaSetting.Reload();
			}
		}

		public static void Save()
		{
			foreach (ILantariaSettings listLantariaSetting in ListLantariaSettings)
			{
				listLantariaSetting.Save();
			}
		}

		public static void Reset()
		{
			foreach (ILantariaSettings listLantariaSetting in ListLantariaSettings)
			{
				listLantariaSetting.Reset();
			}
		}

		public static void Register(IEnumerable<ILantariaSettings> lantariaSettings)
		{
			// Null or empty input does nothing.
			if (lantariaSettings != null && lantariaSettings.Any())
			{
				lantariaSettings.Where((ILantariaSettings s) => s != null && !ListLantariaSettings.Contains(s)).Distinct().ForEach(delegate(ILantariaSettings s)
				{
					ListLantariaSettings.Add(s);
				});
			}
		}

		public static void UnRegister(IEnumerable<ILantariaSettings> lantariaSettings)
		{
			if (lantariaSettings != null && lantariaSettings.Any())
			{
				lantariaSettings.Where((ILantariaSettings s) => s != null && ListLantariaSettings.Contains(s)).Distinct().ForEach(delegate(ILantariaSettings s)
				{
					ListLantariaSettings.Remove(s);
				});
			}
		}
	}
}
