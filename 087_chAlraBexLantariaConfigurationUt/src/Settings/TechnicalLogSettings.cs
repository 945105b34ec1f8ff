/*
 * Protobuf contract carrying a global log level and file plus per-logger preferences.
 * LantariaTechnicalLogSettings.ApplySettings turns the global pair into a root preference.
 */
using ch.AlraBex.Lantaria.Settings;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Settings
{
	[ProtoContract]
	public class TechnicalLogSettings
	{
		public const string ROOT_LOGGER_NAME = "root";

		[ProtoMember(1)]
		public LoggingLevel GlobalLogLevel { get; set; }

		[ProtoMember(2)]
		public string GlobalLogFile { get; set; }

		[ProtoMember(3)]
		public LoggerPreferencesSet LoggerPreferences { get; set; }
	}
}
