/*
 * Lazily created, lock-guarded singleton that holds the folder for temporary files and raises a
 * change event on demand.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Settings
{
	public class LantariaTempFilesSettings : LantariaSettingsBase
	{
		private static readonly object m_lock = new object();

		private static LantariaTempFilesSettings m_instance;

		public event Action LantariaTempFilesSettingsChanged;

		[LantariaSetting("Environment.TemporaryFiles.StorageLocation", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.CurrentApplication)]
		public string StorageLocation { get; set; }

		public static LantariaTempFilesSettings Instance
		{
			get
			{
				lock (m_lock)
				{
					if (m_instance == null)
					{
						m_instance = new LantariaTempFilesSettings();
					}
					return m_instance;
				}
			}
		}

		private LantariaTempFilesSettings()
			: base(load: true)
		{
			// The constructor assigns a Temp folder under the user application-data path after the
			// base constructor has run, then creates that folder if it is missing.
			StorageLocation = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData, "fenviLia/LANTARIA"), "Temp");
			if (!Directory.Exists(StorageLocation))
			{
				Directory.CreateDirectory(StorageLocation);
			}
		}

		/// <summary>
		/// Callers must invoke this after changing StorageLocation, since the property setter
		/// raises nothing itself. The event fires only when it has subscribers.
		/// </summary>
		public void NotifyChanges()
		{
			if (this.LantariaTempFilesSettingsChanged != null)
			{
				this.LantariaTempFilesSettingsChanged();
			}
		}
	}
}
