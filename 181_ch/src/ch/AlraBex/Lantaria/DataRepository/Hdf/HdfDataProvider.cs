/*
 * Builds and parses the names of the binary data files kept in a files archive under three
 * folders: the main data folder, a buffer folder and a temporary folder. New names are made from
 * the entity identifier, its configuration revision and a millisecond timestamp, as a pair of
 * standard and variable-size paths that share one suffix. The grouping methods pass a folder and
 * two parser callbacks to the inherited grouping routine. Those parsers turn a matching name back
 * into a FileInfo or FileInfoBuffer value that carries the entity id. The regular expressions and
 * the date format must stay in step with the path templates, or written files will no longer be
 * recognized.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf;

internal class HdfDataProvider : HdDataProvider
{

    private const string FOLDER_PATH = "Data";
    private const string FOLDER_BUFFER_PATH = "Data/Buffer";

    /// <summary>
    /// Captures five groups: the entity Guid, the revision digits, and the 8, 6 and 3 digit
    /// timestamp parts that FILE_NAME_DATE_TIME_FORMAT writes. The $ ties the match to the end of
    /// the name, but the start is not anchored, so a folder prefix before the name is accepted.
    /// </summary>
    private const string STANDARD_FILE_REG_EX = @"DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";
    private const string VARIABLE_SIZE_FILE_REG_EX = @"DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_variableSizeData_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

    /// <summary>
    /// Same as the plain patterns with a leading BufferId capture, so the groups shift by one:
    /// buffer id, Guid, revision, then the three timestamp parts, giving 7 groups including the
    /// whole match.
    /// </summary>
    private const string BUFFER_STANDARD_FILE_REG_EX = @"BufferId_(\d+)_DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";
    private const string BUFFER_VARIABLE_SIZE_FILE_REG_EX = @"BufferId_(\d+)_DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_variableSizeData_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

    private const string TEMPORARY_STANDARD_FILE_REG_EX = "TemporaryStandardFilePattern";
    private const string TEMPORARY_VARIABLE_SIZE_FILE_REG_EX = "TemporaryVariableSizeFilePattern";

    /// <summary>
    /// Produces 8, 6 and 3 digits separated by underscores; the parsers rebuild exactly this shape
    /// from the captured groups before calling TryParseExact.
    /// </summary>
    private const string FILE_NAME_DATE_TIME_FORMAT = "yyyyMMdd_HHmmss_fff";

    /// <summary>
    /// IgnoreCase lets hex digits of either case in the Guid and the literal text match; each regex
    /// is built once and shared by all parse calls.
    /// </summary>
    private static readonly Regex _standardFileRegEx = new Regex(STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);
    private static readonly Regex _variableSizeFileRegEx = new Regex(VARIABLE_SIZE_FILE_REG_EX, RegexOptions.IgnoreCase);
    private static readonly Regex _bufferStandardFileRegEx = new Regex(BUFFER_STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);
    private static readonly Regex _bufferVariableSizeFileRegEx = new Regex(BUFFER_VARIABLE_SIZE_FILE_REG_EX, RegexOptions.IgnoreCase);
    private static readonly Regex _temporaryStandardFileRegEx = new Regex(TEMPORARY_STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);
    private static readonly Regex _temporaryVariableSizeFileRegEx = new Regex(TEMPORARY_VARIABLE_SIZE_FILE_REG_EX, RegexOptions.IgnoreCase);

    private static readonly Logger _logger = LoggerProvider.GetLogger("DataMonitoring");

    public const string FOLDER_TEMP_PATH = "Data/Temp";

    /// <summary>
    /// Identity of a file in the main or temporary folder: two files are equal only when entity,
    /// revision and timestamp all agree, and a FileInfoBuffer is never equal to a FileInfo.
    /// </summary>
    private class FileInfo : IFileInfo, IEquatable<IFileInfo>
    {
        public Guid EntityId { get; }
        public int EntityRevision { get; }
        private DateTime FileTimestamp { get; }

        public FileInfo(Guid entityId, int entityRevision, DateTime fileTimestamp) 
        {
            EntityId = entityId;
            EntityRevision = entityRevision;
            FileTimestamp = fileTimestamp;
        }

        public bool Equals(IFileInfo other)
        {
            return other is FileInfo fileInfo && fileInfo.EntityId == EntityId
                                              && fileInfo.EntityRevision == EntityRevision
                                              && fileInfo.FileTimestamp == FileTimestamp;
        }

        /// <summary>
        /// The cast gives null for any other type, and the typed Equals then returns false because
        /// its pattern match fails on null.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as FileInfo);

        public override int GetHashCode()
        {
            // The XOR uses the same three members as Equals, so equal objects always hash alike.
            return EntityId.GetHashCode() ^ EntityRevision.GetHashCode() ^ FileTimestamp.GetHashCode();
        }
    }

    // buffer file information
    private class FileInfoBuffer : IFileInfo, IEquatable<IFileInfo>
    {
        public Guid EntityId { get; }
        public int EntityRevision { get; }
        /// <summary>
        /// Part of equality and hash, so the same entity file in two buffers counts as two distinct
        /// files.
        /// </summary>
        private int BufferId { get; }
        private DateTime CreationTime { get; }

        public FileInfoBuffer(int bufferId, Guid entityId, int entityRevision, DateTime creationTime)
        {
            EntityId = entityId;
            EntityRevision = entityRevision;
            CreationTime = creationTime;
            BufferId = bufferId;
        }

        public bool Equals(IFileInfo other)
        {
            return other is FileInfoBuffer fileInfo && 
                   fileInfo.BufferId == BufferId &&  
                   fileInfo.EntityId == EntityId &&
                   fileInfo.EntityRevision == EntityRevision &&
                   fileInfo.CreationTime == CreationTime;
        }

        public override bool Equals(object obj) => Equals(obj as FileInfoBuffer);

        public override int GetHashCode()
        {
            return BufferId.GetHashCode() ^ EntityId.GetHashCode() ^ EntityRevision.GetHashCode() ^ CreationTime.GetHashCode();
        }
    }

    public static string DataFilesMappingFileName = "DataFilesMapping.bin";

    public static void CreateFolderIfNeeded(IFilesArchive filesArchive)
    {
        filesArchive.CreateDirectory(FOLDER_PATH);
    }

    public static void CreateBufferFolderIfNeeded(IFilesArchive filesArchive)
    {
        filesArchive.CreateDirectory(FOLDER_BUFFER_PATH);
    }

    public static void CreateTemporaryFolderIfNeeded(IFilesArchive filesArchive)
    {
        filesArchive.CreateDirectory($"{FOLDER_TEMP_PATH}");
    }

    /// <summary>
    /// Returns the standard file path and, through the out parameter, the variable-size path; both
    /// embed the same timestamp suffix, so they differ only in the "_variableSizeData" marker
    /// placed before "_rev_".
    /// </summary>
    public static string GetNewDataFilePath(ILantariaDataEntityIdentifier dataEntityIdentifier, 
                                            IEnumerable<string> existingFilesOfTheSameDataEntity,
                                            out string variableSizeDataFilePath)
    {
        if (dataEntityIdentifier == null)
        {
            throw new ArgumentNullException(nameof(dataEntityIdentifier));
        }
        string suffix;
        string filePath;
        // Re-reads the clock until the generated path is absent from the existing list, so a
        // second file in the same millisecond makes the loop spin until the millisecond part
        // changes. A null list skips the check and the first suffix is used.
        do
        {
            suffix = LantariaEnvironment.Instance.Now.ToString(FILE_NAME_DATE_TIME_FORMAT);
            // The Guid prints in its default hyphenated form, so for revision 3 this yields
            // Data\DataEntity_id_{Id}_rev_3_, then the 19-character suffix and .bin, which
            // STANDARD_FILE_REG_EX captures back into the Guid, 3 and the three timestamp parts.
            filePath = $@"{FOLDER_PATH}\DataEntity_id_{dataEntityIdentifier.Id}_rev_{dataEntityIdentifier.ConfigurationRevision}_{suffix}.bin";
        }
        while ((existingFilesOfTheSameDataEntity != null) && existingFilesOfTheSameDataEntity.Contains(filePath));

        // Reuses the suffix the loop settled on, so both paths carry the same timestamp.
        variableSizeDataFilePath = $@"{FOLDER_PATH}\DataEntity_id_{dataEntityIdentifier.Id}_variableSizeData_rev_{dataEntityIdentifier.ConfigurationRevision}_{suffix}.bin";

        return filePath;
    }

    /// <summary>
    /// Same scheme as GetNewDataFilePath, placed under the buffer folder with a
    /// BufferId_{bufferId}_ prefix in front of the entity part.
    /// </summary>
    public static string GetNewBufferDataFilePath(int bufferId, 
                                                  ILantariaDataEntityIdentifier dataEntityIdentifier, 
                                                  IEnumerable<string> existingFilesOfTheSameDataEntity,
                                                  out string variableSizeDataFilePath)
    {
        if (dataEntityIdentifier == null)
        {
            throw new ArgumentNullException(nameof(dataEntityIdentifier));
        }
        string suffix;
        string filePath;
        do
        {
            suffix = LantariaEnvironment.Instance.Now.ToString(FILE_NAME_DATE_TIME_FORMAT);
            filePath = $@"{FOLDER_BUFFER_PATH}\BufferId_{bufferId}_DataEntity_id_{dataEntityIdentifier.Id}_rev_{dataEntityIdentifier.ConfigurationRevision}_{suffix}.bin";
        }
        while ((existingFilesOfTheSameDataEntity != null) && existingFilesOfTheSameDataEntity.Contains(filePath));

        variableSizeDataFilePath = $@"{FOLDER_BUFFER_PATH}\BufferId_{bufferId}_DataEntity_id_{dataEntityIdentifier.Id}_variableSizeData_rev_{dataEntityIdentifier.ConfigurationRevision}_{suffix}.bin";

        return filePath;
    }

    /// <summary>
    /// Wraps the inherited overload with the main data folder and the two plain patterns; the
    /// lambdas adapt TryParseFileInformation to the out-parameter delegate shape that overload
    /// expects.
    /// </summary>
    public static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
    {
        return GroupStandardAndVariableSizeFiles(filesArchive,
                                                 FOLDER_PATH,
                                                 (string name, out IFileInfo info) => TryParseFileInformation(name, _standardFileRegEx, out info),
                                                 (string name, out IFileInfo info) => TryParseFileInformation(name, _variableSizeFileRegEx, out info));
    }

    public static Dictionary<Guid, List<Tuple<string, string>>> GroupTemporaryStandardAndVariableSizeFiles(IFilesArchive filesArchive)
    {
        return GroupStandardAndVariableSizeFiles(filesArchive,
                                                 FOLDER_TEMP_PATH,
                                                 (string name, out IFileInfo info) => TryParseFileInformation(name, _temporaryStandardFileRegEx, out info),
                                                 (string name, out IFileInfo info) => TryParseFileInformation(name, _temporaryVariableSizeFileRegEx, out info));
    }

    /// <summary>
    /// Uses the buffer parser, which produces FileInfoBuffer values, so buffer files carry an
    /// entity id while their identity also includes the buffer id.
    /// </summary>
    public static Dictionary<Guid, List<Tuple<string, string>>> GroupBufferStandardAndVariableSizeFiles(IFilesArchive filesArchive)
    {
        return GroupStandardAndVariableSizeFiles(filesArchive,
                                                 FOLDER_BUFFER_PATH,
                                                 (string name, out IFileInfo info) => TryParseBufferFileInformation(name, _bufferStandardFileRegEx, out info),
                                                 (string name, out IFileInfo info) => TryParseBufferFileInformation(name, _bufferVariableSizeFileRegEx, out info));
    }

    /// <summary>
    /// Returns false with a null info for any name that does not match, for a revision too large
    /// for int, or for digits that do not form a valid date and time; only the last case is logged.
    /// </summary>
    private static bool TryParseFileInformation(string fileName, Regex regex, out IFileInfo fileInfo)
    {
        if (!regex.IsMatch(fileName))
        {
            fileInfo = null;
            return false;
        }

        // A Groups.Count of 6 is the whole match plus the five captures of the plain patterns; a
        // pattern with a different number of groups makes every name fail here.
        var matches = regex.Matches(fileName);
        // Guid.TryParse cannot fail once the regex has matched, but int.TryParse fails when the
        // revision digits exceed int.MaxValue, e.g. rev_3000000000.
        if (matches.Count != 1 || matches[0].Groups.Count != 6 || !Guid.TryParse(matches[0].Groups[1].Value, out var entityId) 
                               || !int.TryParse(matches[0].Groups[2].Value, out var entityRevision))
        {
            fileInfo = null;
            return false;
        }

        var dateTimeString = matches[0].Groups[3].Value + "_" + matches[0].Groups[4].Value + "_" + matches[0].Groups[5].Value;
        // TryParseExact rejects digit runs that pass the regex but are not a real date and time,
        // such as a month of 13 or an hour of 25.
        if (DateTime.TryParseExact(dateTimeString, FILE_NAME_DATE_TIME_FORMAT, LantariaCultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out var timeStamp))
        {
            // AssumeUniversal makes the parser read the digits as UTC but return local time;
            // ToUniversalTime converts back, so the stored timestamp holds exactly the digits of
            // the name with DateTimeKind.Utc.
            timeStamp = timeStamp.ToUniversalTime();
            fileInfo = new FileInfo(entityId, entityRevision, timeStamp);
            return true;
        }

        _logger.Error("The last part of the file name '" + dateTimeString + "' doesn't match the expected format 'YYYYMMDD_HHmmSS_ddd'.");
        fileInfo = null;
        return false;
    }

    /// <summary>
    /// Buffer counterpart of TryParseFileInformation: it has the same failure cases, fails as well
    /// when the buffer id overflows int, and returns a FileInfoBuffer.
    /// </summary>
    private static bool TryParseBufferFileInformation(string fileName, Regex regex, out IFileInfo fileInfo)
    {
        if (!regex.IsMatch(fileName))
        {
            fileInfo = null;
            return false;
        }

        var matches = regex.Matches(fileName);
        // Seven groups, in this order: the whole match, buffer id, Guid, revision and the three
        // timestamp parts.
        if (matches.Count != 1 || matches[0].Groups.Count != 7 || !int.TryParse(matches[0].Groups[1].Value, out var bufferId)
                               || !Guid.TryParse(matches[0].Groups[2].Value, out var entityId)
                               || !int.TryParse(matches[0].Groups[3].Value, out var entityRevision))
        {
            fileInfo = null;
            return false;
        }

        var dateTimeString = matches[0].Groups[4].Value + "_" + matches[0].Groups[5].Value + "_" + matches[0].Groups[6].Value;
        if (DateTime.TryParseExact(dateTimeString, FILE_NAME_DATE_TIME_FORMAT, LantariaCultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out var timeStamp))
        {
            timeStamp = timeStamp.ToUniversalTime();
            fileInfo = new FileInfoBuffer(bufferId, entityId, entityRevision, timeStamp);
            return true;
        }

        _logger.Error("The last 3 parts of the file name '" + dateTimeString + "' doesn't match the expected format 'YYYYMMDD_HHmmSS_ddd'.");
        fileInfo = null;
        return false;
    }
}
