/*
 * Holds persisted user-interface preferences per application, caching one instance per application
 * name under a static lock. Constructing an instance loads the stored preferences for that name.
 * Reload and both ApplySettings overloads update Preferences and raise PreferencesChanged with the
 * current value. Save writes the preferences back under the same name.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Settings
{
	public class LantariaUserInterfaceSettings : LantariaSettingsBase
	{
		private static readonly object _lock = new object();

		private static readonly Dictionary<string, LantariaUserInterfaceSettings> _instancesByName = new Dictionary<string, LantariaUserInterfaceSettings>();

		public string ApplicationName { get; }

		public bool IsCurrentApplicationSettings { get; private set; }

		[LantariaSetting("Environment.UserInterface", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.CurrentApplication)]
		public UserInterfacePreferences Preferences { get; set; }

		public event EventHandler<UserInterfacePreferences> PreferencesChanged;

		private LantariaUserInterfaceSettings(string applicationName)
			: base(load: false)
		{
			applicationName = ((!string.IsNullOrEmpty(applicationName)) ? applicationName : GetApplicationName());
			base.Load(applicationName, buildFileName: true);
			IsCurrentApplicationSettings = applicationName == GetApplicationName();
			ApplicationName = applicationName;
			if (this.PreferencesChanged != null)
			{
				this.PreferencesChanged(this, Preferences);
			}
		}

		public void ApplySettings()
		{
			ApplyInstanceSettings();
		}

		public void ApplySettings(UserInterfaceSettings userInterfaceSettings)
		{
			ApplyInstanceSettings(userInterfaceSettings.UserInterfacePreferences);
		}

		public static LantariaUserInterfaceSettings GetInstance(string applicationName = null)
		{
			lock (_lock)
			{
				// Null or empty falls back to the current application's name without sanitising.
				// Any other name is sanitised and becomes the cache key, so names that sanitise
				// alike share an instance.
				applicationName = (string.IsNullOrEmpty(applicationName) ? GetApplicationName() : PathEx.SanitizeFileName(applicationName));
				if (!_instancesByName.ContainsKey(applicationName))
				{
					_instancesByName.Add(applicationName, new LantariaUserInterfaceSettings(applicationName));
				}
				return _instancesByName[applicationName];
			}
		}

		public override void Save()
		{
			Save(ApplicationName, true);
		}

		public override void Reload()
		{
			// After reloading from storage, handlers receive the freshly loaded preferences.
			Load(ApplicationName, buildFileName: true);
			if (this.PreferencesChanged != null)
			{
				this.PreferencesChanged(this, Preferences);
			}
		}

		public void CopyFrom(LantariaUserInterfaceSettings source)
		{
			IsCurrentApplicationSettings = source.IsCurrentApplicationSettings;
			// CopyFrom raises no PreferencesChanged, unlike ApplySettings and Reload, and
			// ApplicationName stays this instance's own.
			Preferences = source.Preferences;
		}

		private void ApplyInstanceSettings()
		{
			ApplyInstanceSettings(Preferences);
		}

		private void ApplyInstanceSettings(UserInterfacePreferences userInterfacePreferences)
		{
			// The property is set before the event, so handlers reading Preferences see the new
			// value, which also arrives as the event argument.
			Preferences = userInterfacePreferences;
			if (this.PreferencesChanged != null)
			{
				this.PreferencesChanged(this, Preferences);
			}
		}
	}
}
