/*
 * Describes the version-2 alarm events row layout and reads it: the common HdEventsFileRow fields
 * followed by a from-severity and a to-severity. TryParseRow reads the whole tail of a row. Its
 * second overload skips straight to severityLevelTo. TryParseVariableSizeDataRow reads the four
 * strings of the variable-size record. The file also holds the file definition (version, row size,
 * file name) and HdAlarmEventsReader, which maps file version 2.0 to the parser and counter
 * factories.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdAlarmEventsFileV2Reader
{
    /// <summary>
    /// Shared by both TryParseRow overloads to report which severity field could not be read.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdAlarmEventsFileV2Reader));

    /// <summary>
    /// 64 + 2 = 66 bytes. The writer, the alarm writer and the parser all use this value.
    /// </summary>
    public static readonly int RowSize = HdEventsFileRow.RowSize + 2; // add 2 bytes: fromSeverityLevel and toSeverityLevel information

    /// <summary>
    /// The version used as the key in HdAlarmEventsReader's constructor tables and written into the
    /// file definition.
    /// </summary>
    public static readonly Version FileVersion = new Version(2, 0);

    /// <summary>
    /// Reads in this order: lastUpdate, the variable-size position, severityLevelFrom,
    /// severityLevelTo. The stream must sit where lastUpdate starts.
    /// </summary>
    public static bool TryParseRow(BinaryReader binaryReader,
                                   out DateTime updateTime,
                                   out long positionInVariableSizeDataStream,
                                   out SeverityLevel severityLevelFrom,
                                   out SeverityLevel severityLevelTo)
    {
        // Both severities start as Unknown, so the out values are defined on every early return.
        severityLevelFrom = SeverityLevel.Unknown;
        severityLevelTo = SeverityLevel.Unknown;

        if (!HdEventsFileRow.TryParseRow(binaryReader, out updateTime, out positionInVariableSizeDataStream))
            return false;
        if (!HdHelper.TryDeserializeSeverity(binaryReader, out severityLevelFrom))
        {
            _logger.Error("Could not parse severityLevelFrom");
            return false;
        }
        if (!HdHelper.TryDeserializeSeverity(binaryReader, out severityLevelTo))
        {
            _logger.Error("Could not parse severityLevelTo");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Tries to parse only severityLevelTo
    /// </summary>
    /// <param name="binaryReader">The binary reader</param>
    /// <param name="severityLevelTo">The resulting severity level</param>
    /// <returns>true if parsing was successful, otherwise false.</returns>
    public static bool TryParseRow(BinaryReader binaryReader, out SeverityLevel severityLevelTo)
    {
        // The stream must be at the start of the lastUpdate field. Skipping 17 bytes passes over
        // lastUpdate, the position and severityLevelFrom, which is the 18 bytes the full overload
        // reads minus the last one. Afterwards the stream sits at the end of the row tail.
        binaryReader.BaseStream.Seek(17, SeekOrigin.Current);
        return HdHelper.TryDeserializeSeverity(binaryReader, out severityLevelTo);
    }

    /// <summary>
    /// Moves the stream to the given absolute position first, so any earlier position of the shared
    /// reader is lost. Strings are read in the writer's order: the three common ones, then
    /// parameters.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader,
                                                   long positionInVariableSizeDataStream,
                                                   out string acknowledgmentUser,
                                                   out string acknowledgmentComment,
                                                   out string userComment,
                                                   out string parameters)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        // Preset because && stops early if a common string fails, in which case parameters is
        // never assigned.
        parameters = null;
        return HdEventsFileRow.TryParseVariableSizeDataRow(binaryReader, out acknowledgmentUser, out acknowledgmentComment, out userComment)
               && HdHelper.TryDeserializeString(binaryReader, out parameters);
    }
}

/// <summary>
/// Ties the alarm events content identifier to version 2.0, the 66-byte row and the file name
/// "Active Alarms.hd".
/// </summary>
internal static class HdAlarmEventsFileV2Definition
{
    public static readonly IHdEventsFileDefinition FileDefinition =
        new HdEventsFileDefinition(StandardDataRepositoryContentIdentifierProvider.AlarmEventsDataRepositoryContentIdentifier,
                                   HdAlarmEventsFileV2Reader.FileVersion,
                                   HdAlarmEventsFileV2Reader.RowSize,
                                   "Active Alarms.hd");
}

/// <summary>
/// Only version 2.0 is registered in either table, so files with any other version have no reader
/// or counter factory here.
/// </summary>
internal class HdAlarmEventsReader : HdEventsFilesAccess
{
    /// <summary>
    /// The lambda's parameter order differs from the HdAlarmEventsFileV2Parser constructor, so the
    /// arguments are rearranged here. Keep the names aligned when changing either side.
    /// </summary>
    static readonly Dictionary<Version, ReaderConstructor> _builderConstructorByFileVersion = new Dictionary<Version, ReaderConstructor>
    {
        {
            HdAlarmEventsFileV2Reader.FileVersion,
            (fileMappings, filesLock, eventsToRetrieve, eventEntityCacheGroup, filesArchive, timeRanges, filterConstraints) =>
                new HdAlarmEventsFileV2Parser(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, eventEntityCacheGroup, filterConstraints)
        }
    };

    /// <summary>
    /// Counting uses EventsRowRetriever instead of the parser, with the same mappings, lock,
    /// archive, time ranges, events and constraints, but without the entity cache group.
    /// </summary>
    static readonly Dictionary<Version, CounterConstructor> _counterBuilderConstructorByFileVersion = new Dictionary<Version, CounterConstructor>
    {
        {
            HdAlarmEventsFileV2Reader.FileVersion,
            (fileMappings, filesLock, eventsToRetrieve, filesArchive, timeRanges, filterConstraints) =>
                new EventsRowRetriever(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, filterConstraints)
        }
    };

    protected override Dictionary<Version, ReaderConstructor> ReaderConstructorByFileVersion => _builderConstructorByFileVersion;
    protected override Dictionary<Version, CounterConstructor> CounterConstructorByFileVersion => _counterBuilderConstructorByFileVersion;
}
