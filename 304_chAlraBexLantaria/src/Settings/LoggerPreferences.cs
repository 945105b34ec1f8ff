/*
 * Holds one logger's name, level and log file path as a protobuf- and binary-serializable record,
 * and supplies defaults for it. Get turns a saved string back into an instance. When nothing is
 * saved, Get builds a "Global" logger at Information level that writes to the default file. The
 * default file sits in a Logs folder under the common application data path and is named after the
 * entry assembly. GetDefaultLoggerPatterns builds the fixed file-name patterns for the console
 * targets and the rolling archives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Convert;
using NLog;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Settings
{
    /// <summary>
    /// Preferences of a logger.
    /// </summary>
    [ProtoContract]
    [Serializable]
    public class LoggerPreferences : IEquatable<LoggerPreferences>
    {
        /// <summary>
        /// The ProtoMember numbers are the protobuf field keys of saved preferences; renumbering
        /// them stops earlier saved strings from mapping back to the same properties.
        /// </summary>
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public LoggingLevel Level { get; set; }
        [ProtoMember(3)]
        public string FileName { get; set; }

        /// <summary>
        /// Number of numbered archive patterns that GetDefaultLoggerPatterns adds, one for each
        /// index from 1 to this value.
        /// </summary>
        public const int MAX_ROLLING_FILE_COUNT = 10;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        /// <param name="fileName"></param>
        public LoggerPreferences(string name, LoggingLevel level, string fileName)
        {
            Name = name;
            Level = level;
            FileName = fileName;
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        public LoggerPreferences()
        {
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(LoggerPreferences other)
        {
            // Name takes no part in equality, so two preferences with different names but the same
            // level and file name compare equal.
            return other != null
                   && Level.Equals(other.Level)
                   && FileName == other.FileName;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is LoggerPreferences other)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// GetHashCode.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal instances hash alike, and a change of
            // Name leaves the hash unchanged.
            return Level.GetHashCode() ^ FileName.GetHashCode();
        }

        /// <summary>
        /// Get the preferences from their saved state.
        /// </summary>
        /// <param name="value"></param>
        public static LoggerPreferences Get(string value)
        {
            // A null or empty saved value means nothing was stored, so the default preferences are
            // returned instead of deserializing.
            if (!string.IsNullOrEmpty(value))
            {
                LoggerPreferences serializationPreferences = SerializationExtension.DeserializeObject<LoggerPreferences>(value);
                return serializationPreferences;
            }
            return new LoggerPreferences("Global", LoggingLevel.Information, GetDefaultLoggerFileName());
        }

        public static string GetDefaultLoggerFileName()
        {
            // The log file is named after the entry assembly: an entry assembly named Viewer gives
            // Viewer.log inside the folder from GetDefaultLoggerPath.
            var appName = ExecutionContext.Instance.EntryAssemblyName.Name;
            return Path.Combine(GetDefaultLoggerPath(), $"{appName}.log");
        }

        public static string GetDefaultLoggerPath()
        {
            // Common Application/Machine Data (Program Data/[AppName]/Logs)
            var commonAppDataFolderPath = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.CommonApplicationData, null);
            return Path.Combine(commonAppDataFolderPath, "Logs");
        }

        public static string[] GetDefaultLoggerPatterns()
        {
            // The two hidden console entries plus one archive pattern per index give 12 entries in
            // all.
            List<string> result = new(MAX_ROLLING_FILE_COUNT + 1)
            {
                FilePathHelper.HiddenCharacter + "Console",
                FilePathHelper.HiddenCharacter + "TimedConsole"
            };

            for (Int32 index = 1; index <= MAX_ROLLING_FILE_COUNT; ++index)
            {
                // Each archive pattern is the opening marker, the timed file pattern, the closing
                // marker and then the index.
                result.Add($"{FilePathHelper.OpeningArchivePatternPattern}{LayoutConstants.TimedFilePattern}{FilePathHelper.ClosingArchivePattern}{index}");
            }

            return result.ToArray();
        }
    }
}
