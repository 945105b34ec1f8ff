/*
 * Persists technical-logging preferences per application and turns them into an NLog
 * configuration. Instances are cached per application name under a static lock, and the
 * constructor loads the stored settings for that name. ApplySettings copies root and per-logger
 * preferences in. UpdateLoggingRules then clears every NLog rule and rebuilds them: per named
 * logger, a file rule plus a null-target rule; then a rule for the diagnostics logger; then a root
 * catch-all. Targets added through AddExternalTarget are attached ahead of every file rule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Settings;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Settings
{
	public class LantariaTechnicalLogSettings : LantariaSettingsBase
	{
		private static readonly object _lock = new object();

		private static readonly Dictionary<string, LantariaTechnicalLogSettings> _instancesByName = new Dictionary<string, LantariaTechnicalLogSettings>();

		private static readonly string STARTING_MESSAGE_LOGGER = "Diagnostics";

		private readonly Dictionary<Target, LoggingLevel> _externalTargets = new Dictionary<Target, LoggingLevel>();

		public string ApplicationName { get; private set; }

		public bool IsCurrentApplicationSettings { get; private set; }

		[LantariaSetting("Environment.TechnicalLogging.RootLogger", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.CurrentApplication)]
		public LoggerPreferences RootLoggerPreferences { get; set; }

		[LantariaSetting("Environment.TechnicalLogging.Loggers", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.CurrentApplication)]
		public LoggerPreferencesSet LoggersPreferencesSet { get; set; }

		private LantariaTechnicalLogSettings(string applicationName)
			: base(load: false)
		{
			// A null or empty name falls back to the current application's name.
			applicationName = ((!string.IsNullOrEmpty(applicationName)) ? applicationName : GetApplicationName());
			base.Load(applicationName, buildFileName: true);
			IsCurrentApplicationSettings = applicationName == GetApplicationName();
			ApplicationName = applicationName;
		}

		public void ApplySettings()
		{
			ApplyInstanceSettings();
		}

		public void ApplySettings(TechnicalLogSettings logSettings)
		{
			// Wraps the transferred global level and file into a preference named root.
			LoggerPreferences rootPreferences = new LoggerPreferences("root", logSettings.GlobalLogLevel, logSettings.GlobalLogFile);
			ApplyInstanceSettings(rootPreferences, logSettings.LoggerPreferences);
		}

		public static LantariaTechnicalLogSettings GetInstance()
		{
			lock (_lock)
			{
				string applicationName = GetApplicationName();
				if (!_instancesByName.ContainsKey(applicationName))
				{
					_instancesByName.Add(applicationName, new LantariaTechnicalLogSettings(applicationName));
				}
				return _instancesByName[applicationName];
			}
		}

		public static LantariaTechnicalLogSettings GetInstance(string applicationName)
		{
			if (string.IsNullOrWhiteSpace(applicationName))
			{
				throw new ArgumentNullException("applicationName");
			}
			lock (_lock)
			{
				// The sanitised name is the cache key, so two inputs that sanitise alike share one
				// instance.
				applicationName = PathEx.SanitizeFileName(applicationName);
				if (!_instancesByName.ContainsKey(applicationName))
				{
					// Only newly created named instances get a root log file in the default logger
					// folder named after the application, such as X.log for X. The nested
					// initializer assigns into the existing RootLoggerPreferences, so Load must
					// leave it non-null.
					_instancesByName.Add(applicationName, new LantariaTechnicalLogSettings(applicationName)
					{
						RootLoggerPreferences = 
						{
							FileName = Path.Combine(LoggerPreferences.GetDefaultLoggerPath(), applicationName + ".log")
						}
					});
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
			Load(ApplicationName, buildFileName: true);
		}

		public void CopyFrom(LantariaTechnicalLogSettings source)
		{
			IsCurrentApplicationSettings = source.IsCurrentApplicationSettings;
			LoggersPreferencesSet = source.LoggersPreferencesSet;
			// Only the root level is taken from the source. The root file name and ApplicationName
			// stay this instance's own.
			RootLoggerPreferences.Level = source.RootLoggerPreferences.Level;
		}

		public void AddExternalTarget(Target target, LoggingLevel minimumLoggingLevel)
		{
			// Dictionary.Add throws if the same target is added twice. Each add or remove rebuilds
			// all rules at once.
			_externalTargets.Add(target, minimumLoggingLevel);
			UpdateLoggingRules();
		}

		public void RemoveExternalTarget(Target target)
		{
			_externalTargets.Remove(target);
			UpdateLoggingRules();
		}

		private void ApplyInstanceSettings()
		{
			ApplyInstanceSettings(RootLoggerPreferences, LoggersPreferencesSet);
		}

		private void ApplyInstanceSettings(LoggerPreferences rootPreferences, LoggerPreferencesSet preferencesSet)
		{
			if (LogManager.Configuration == null)
			{
				LogManager.Configuration = new LoggingConfiguration();
			}
			// Values are written into the existing root preferences object, while the per-logger
			// set is replaced.
			RootLoggerPreferences.FileName = rootPreferences.FileName;
			RootLoggerPreferences.Level = rootPreferences.Level;
			LoggersPreferencesSet = preferencesSet;
			UpdateLoggingRules();
			DateTime utcNow = DateTime.UtcNow;
			// Logs both local and UTC start times through the Diagnostics logger, which the
			// rebuilt rules route to the root file.
			LoggerProvider.GetLogger(STARTING_MESSAGE_LOGGER).Information($"Log session started in {LantariaEnvironment.Instance.InformationalVersion}" + Environment.NewLine + $"{utcNow.ToLocalTime()}" + Environment.NewLine + $"{utcNow}");
		}

		private void UpdateLoggingRules()
		{
			// Built once per rebuild and shared by every logger preference that has no file name
			// of its own.
			FileTarget fileTarget = CreateFileTarget(RootLoggerPreferences.FileName);
			if (LogManager.Configuration == null)
			{
				LogManager.Configuration = new LoggingConfiguration();
			}
			LoggingConfiguration loggingConfiguration = LogManager.Configuration;
			// Every rule in the shared NLog configuration is dropped here, including rules not
			// created by this class.
			loggingConfiguration.LoggingRules.Clear();
			NLog.LogLevel nLogLevel = GetNLogLevel(RootLoggerPreferences.Level);
			foreach (LoggerPreferences preference in LoggersPreferencesSet.Preferences)
			{
				NLog.LogLevel nLogLevel2 = GetNLogLevel(preference.Level);
				if (string.IsNullOrEmpty(preference.FileName))
				{
					AddMultipleTargetsLoggingRule(nLogLevel2, fileTarget, preference.Name, final: true);
				}
				else
				{
					FileTarget fileTarget2 = CreateFileTarget(preference.FileName);
					AddMultipleTargetsLoggingRule(nLogLevel2, fileTarget2, preference.Name, final: true);
				}
				// This final rule covers Trace up to the logger's own level. For example, with
				// logger A at Warning, Warn and above hit the file rule first and stop, while Info
				// falls into this null rule and stops, so the root catch-all never sees it.
				loggingConfiguration.AddRule(NLog.LogLevel.Trace, nLogLevel2, new NullTarget(), preference.Name, final: true);
			}
			// Diagnostics messages at any level reach the root file, unless an earlier per-logger
			// preference with that name already matched.
			AddMultipleTargetsLoggingRule(NLog.LogLevel.Trace, fileTarget, STARTING_MESSAGE_LOGGER, final: true);
			// The catch-all is not final and applies the root level to loggers that had no final
			// match above.
			AddMultipleTargetsLoggingRule(nLogLevel, fileTarget, "*", final: false);
			// Pushes the rebuilt rules to loggers that already exist.
			LogManager.ReconfigExistingLoggers();
		}

		private void AddMultipleTargetsLoggingRule(NLog.LogLevel logLevel, FileTarget logFileTarget, string loggerName, bool final)
		{
			foreach (KeyValuePair<Target, LoggingLevel> externalTarget in _externalTargets)
			{
				NLog.LogLevel nLogLevel = GetNLogLevel(externalTarget.Value);
				// Takes the stricter of the two minimum levels. For example, a rule at Info with
				// an external target at Warning sends only Warn and above to that target.
				NLog.LogLevel minLevel = ((logLevel > nLogLevel) ? logLevel : nLogLevel);
				// External rules are not final, so processing continues to the file rule added
				// after them.
				LogManager.Configuration.AddRule(minLevel, NLog.LogLevel.Off, externalTarget.Key, loggerName, final: false);
			}
			LogManager.Configuration.AddRule(logLevel, NLog.LogLevel.Off, logFileTarget, loggerName, final);
		}

		private FileTarget CreateFileTarget(string filename)
		{
			// Archives roll over at most 10 files, and a file is archived once it passes 10485760
			// bytes. The file stays open, and concurrent writes by several processes are enabled.
			FileTarget fileTarget = new FileTarget(filename)
			{
				FileName = filename,
				CreateDirs = true,
				Layout = new Log4JXmlEventLayout(),
				ArchiveNumbering = ArchiveNumberingMode.Rolling,
				MaxArchiveFiles = 10,
				ConcurrentWrites = true,
				ArchiveAboveSize = 10485760L,
				KeepFileOpen = true,
				OpenFileCacheTimeout = 10
			};
			return fileTarget;
		}

		private NLog.LogLevel GetNLogLevel(LoggingLevel level)
		{
			switch (level)
			{
			case LoggingLevel.Fatal:
				return NLog.LogLevel.Fatal;
			case LoggingLevel.Error:
				return NLog.LogLevel.Error;
			case LoggingLevel.Warning:
				return NLog.LogLevel.Warn;
			case LoggingLevel.Information:
				return NLog.LogLevel.Info;
			case LoggingLevel.Debug:
				return NLog.LogLevel.Debug;
			case LoggingLevel.Trace:
				return NLog.LogLevel.Trace;
			case LoggingLevel.Off:
				return NLog.LogLevel.Off;
			default:
				// Any value outside the seven listed throws, and the exception propagates out of
				// UpdateLoggingRules.
				throw new NotSupportedException();
			}
		}
	}
}
