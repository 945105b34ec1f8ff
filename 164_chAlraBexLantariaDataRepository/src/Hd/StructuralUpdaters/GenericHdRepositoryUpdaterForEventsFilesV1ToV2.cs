/*
 * Converts the events binary files of one content type from layout version 1 to 2, widening each
 * row's integer configuration id into a Guid built from the active configuration name. A standard
 * events file is loaded, checked for a matching leading content identifier and rebuilt row by row
 * in a memory stream. The rebuilt file gets a new header start, the rest of the old header, and
 * converted rows. It is stored under the same name, or under a date-time name if the old name used
 * a minute count. Variable-size data files keep their bytes and are only renamed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
    public class GenericHdRepositoryUpdaterForEventsFilesV1ToV2 : IHdDataRepositoryUpdater
    {
        /// <summary>
        /// Total number of step additions to the progress bar
        /// </summary>
        private const int TOTAL_NUMBER_OF_STEPS = 1;

        private const string FOLDER_PATH = "Events";

        private const string STANDARD_FILE_REG_EX =
            @"Events_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

        private const string STANDARD_FILE_REG_EX_OLD_FORMAT =
            @"Events_(\w+)_rev_(\d+)_(\d+).bin$";

        private const string VARIABLE_SIZE_FILE_REG_EX =
            @"Events_(\w+)_variableSizeData_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

        private const string VARIABLE_SIZE_FILE_REG_EX_OLD_FORMAT =
            @"Events_(\w+)_variableSizeData_rev_(\d+)_(\d+).bin$";

        private static readonly Regex _standardFileRegEx = new Regex(STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);

        private static readonly Regex _variableSizeFileRegEx =
            new Regex(VARIABLE_SIZE_FILE_REG_EX, RegexOptions.IgnoreCase);

        private static readonly Regex _oldFormatStandardFileRegEx =
            new Regex(STANDARD_FILE_REG_EX_OLD_FORMAT, RegexOptions.IgnoreCase);

        private static readonly Regex _oldFormatVariableSizeFileRegEx =
            new Regex(VARIABLE_SIZE_FILE_REG_EX_OLD_FORMAT, RegexOptions.IgnoreCase);

        /// <summary>
        /// Old-format names hold a count of minutes. Adding that count to this UTC instant gives
        /// the date-time used in the new name.
        /// </summary>
        private static readonly DateTime _baseDateForOldFormatConversion = new DateTime(2016, 1, 1, 1, 0, 0, DateTimeKind.Utc);

        private const string FILE_NAME_DATE_TIME_FORMAT = "yyyyMMdd_HHmmss_fff";

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericHdRepositoryUpdaterForEventsFilesV1ToV2));

        /// <summary>
        /// Header length in bytes, supplied per content type and the same in old and new files.
        /// </summary>
        private readonly int _headerSize;
        /// <summary>
        /// Extra row bytes beyond the fixed 40-byte part, supplied per content type.
        /// </summary>
        private readonly int _deltaRowSize;

        public Version FromVersion => new Version(1, 0);

        public Version ToVersion => new Version(2, 0);

        /// <summary>
        /// A new list is built on each read. The update needs the structural content at 1.1, the
        /// version the configuration file updater sets.
        /// </summary>
        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites => new List<HdDataRepositoryUpdaterPrerequisite>()
        {
            new HdDataRepositoryUpdaterPrerequisite(HdConstants.StructrualUpdaterContentIdentifier.Identifier, new Version(1,1))
        };

        public DataRepositoryContentIdentifier ContentIdentifier { get; }

        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public GenericHdRepositoryUpdaterForEventsFilesV1ToV2(DataRepositoryContentIdentifier dataRepositoryContentIdentifier,
            int headerSize,
            int deltaRowSize)
        {
            ContentIdentifier = dataRepositoryContentIdentifier;
            _headerSize = headerSize;
            _deltaRowSize = deltaRowSize;
        }

        public bool Update(IHdDataRepository dataRepository)
        {
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(0, TOTAL_NUMBER_OF_STEPS));
            // The success flag is dropped. configName is used below to turn every integer id into
            // a Guid.
            StructuralUpdaterV10ToV20Helper.TryGetActiveConfigurationName(dataRepository, out string configName);
            var fileList = dataRepository.FilesArchive.GetFilesList($"{FOLDER_PATH}*.bin", false);
            // An old row is an 8-byte long, a 4-byte int id and rowSize more bytes; a new row
            // swaps the int for a 16-byte Guid. With _deltaRowSize 8, rowSize is 48, an old row is
            // 60 bytes and a new row is 72.
            int rowSize = 40 + _deltaRowSize;
            long oldRowSize = 12 + rowSize;                // int indexOfFirstModeStartOfList + rowSize
            long newRowSize = 24 + rowSize;             // Guid indexOfFirstModeStartOfList + rowSize

            foreach (var file in fileList)
            {
                // The case-insensitive test also matches variableSizeData names. Such a file is
                // renamed only when its name is in the old format and not already in the new one;
                // otherwise it is left as it is.
                if (file.IndexOf("VariableSize", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    if (!IsVariableSizeFileNameValid(file) && IsVariableSizeFileNameValidForOldFormat(file))
                    {
                        var newFileName = GetNewVariableSizeFileName(file);
                        dataRepository.FilesArchive.MoveFile(file, newFileName);
                    }
                }
                else
                {
                    using (SmallBlockMemoryStream newStream = new SmallBlockMemoryStream())
                    {
                        // Opened as a memory stream and read into a separate new stream, so the
                        // old bytes stay readable while the new file is built.
                        dataRepository.FilesArchive.TryOpenFile(file, out var fs, out _, true, FileArchiveStreamMode.MemoryStream);
                        using (fs)
                        {
                            using (var binReader = new BinaryReader(fs, Encoding.UTF8, true))
                            {
                                // If the leading Guid is missing or belongs to another content
                                // type, continue skips the file. Both streams are still disposed,
                                // but this file's progress report is skipped too.
                                if (!HdHelper.TryDeserializeGuid(binReader, out var contentId) ||
                                    !ContentIdentifier.Identifier.Equals(contentId))
                                    continue;
                            }

                            // limit is the end of the last whole old row, so a partial tail is
                            // dropped, and attStart is the row count. Example: _headerSize 64 and
                            // oldRowSize 60 with a 194-byte file give (194 - 64) % 60 = 10, so
                            // limit is 184 and attStart is 2. The new stream is then presized to
                            // 72 * 2 + 64 = 208 bytes.
                            var limit = fs.Length - (fs.Length - _headerSize) % oldRowSize;
                            var attStart = (limit - _headerSize) / oldRowSize;

                            newStream.SetLength(newRowSize * attStart + _headerSize);
                            newStream.Position = 0;
                            // Every header and row copy goes through this buffer, so _headerSize -
                            // 24 and rowSize must each be at most 4096.
                            var buffer = new byte[4096];
                            //Write file header
                            int headerIndexToStartReadingContentId = 24;       //same as files info header size as content id and hash are stored at the same position
                            // The first 24 old header bytes are not copied. The new file instead
                            // starts with the identifier and ToVersion written below, followed by
                            // the old header bytes from offset 24 on.
                            fs.Position = headerIndexToStartReadingContentId;
                            using (var binWriter = new BinaryWriter(newStream, Encoding.UTF8, true))
                            {
                                HdHelper.SerializeGuid(binWriter, ContentIdentifier.Identifier);
                                HdHelper.SerializeVersion(binWriter, ToVersion);
                            }

                            fs.Read(buffer, 0, _headerSize - headerIndexToStartReadingContentId);
                            newStream.Write(buffer, 0, _headerSize - headerIndexToStartReadingContentId);
                            //Write files content
                            while (fs.Position < limit)
                            {
                                // Copies the row's leading long as it is, before the id that is
                                // widened.
                                fs.Read(buffer, 0, sizeof(long) * 1);
                                newStream.Write(buffer, 0, sizeof(long) * 1);

                                int configurationID;
                                using (var binReader = new BinaryReader(fs, Encoding.UTF8, true))
                                {
                                    // If the integer id cannot be read, the whole update stops
                                    // with an exception, and files already rewritten stay
                                    // converted.
                                    if (!HdHelper.TryDeserializeInt(binReader, out configurationID))
                                        throw new InvalidOperationException("Id shall be an int to be converted to a guid");
                                }

                                using (var binWriter = new BinaryWriter(newStream, Encoding.UTF8, true))
                                {
                                    // The 4-byte id is replaced by 16 bytes derived from the
                                    // active configuration name and that id.
                                    var configId = configName.ConvertToGuid(configurationID);
                                    HdHelper.SerializeGuid(binWriter, configId);
                                }

                                // Copies the rest of the row, which leaves fs on the next row
                                // boundary, so the loop ends exactly at limit.
                                fs.Read(buffer, 0, rowSize);
                                newStream.Write(buffer, 0, rowSize);

                            }
                        }
                        // Rewinds so SetFile stores the rebuilt stream from its first byte.
                        newStream.Position = 0;
                        // The old file is removed before the new one is written; a file name
                        // that matches neither pattern is kept as it is with a logged error.
                        if (IsStandardFileNameValid(file))
                        {
                            dataRepository.FilesArchive.RemoveFile(file);
                            dataRepository.FilesArchive.SetFile(file, newStream, false);
                        }
                        else if (IsStandardFileNameValidForOldFormat(file))
                        {
                            dataRepository.FilesArchive.RemoveFile(file);
                            var newFileName = GetNewStandardFileName(file);
                            dataRepository.FilesArchive.SetFile(newFileName, newStream, false);
                        }
                        else
                        {
                            _logger.Error("Wrong file name");
                        }
                    }
                }

                // Raised after every file, including renamed or untouched variable-size files,
                // always with step 1 and the file count as the total.
                UpdateProgressChanged?.Invoke(this,
                    new UpdateProgressChangedEventArgs(TOTAL_NUMBER_OF_STEPS, fileList.Count()));
            }

            return true;
        }

        private static bool IsStandardFileNameValid(string fileName)
        {
            return _standardFileRegEx.IsMatch(fileName);
        }

        private static bool IsVariableSizeFileNameValid(string fileName)
        {
            return _variableSizeFileRegEx.IsMatch(fileName);
        }

        private static bool IsStandardFileNameValidForOldFormat(string fileName)
        {
            return _oldFormatStandardFileRegEx.IsMatch(fileName);
        }

        private static bool IsVariableSizeFileNameValidForOldFormat(string fileName)
        {
            return _oldFormatVariableSizeFileRegEx.IsMatch(fileName);
        }

        /// <summary>
        /// Keeps the type and revision of an old-format name and turns its minute count into the
        /// yyyyMMdd_HHmmss_fff form. Example: for Events_T_rev_3_90.bin, 90 minutes after the 01:00
        /// base instant gives a time part of 023000_000.
        /// </summary>
        private static string GetNewStandardFileName(string oldFormatFileName)
        {
            var oldFormatFileNameGroups = _oldFormatStandardFileRegEx.Matches(oldFormatFileName);
            var timemarkType = oldFormatFileNameGroups[0].Groups[1].Value;
            var revision = int.Parse(oldFormatFileNameGroups[0].Groups[2].Value);
            // Matches[0] and int.Parse throw when the name does not fit the old pattern or the
            // count exceeds the int range. Callers therefore check
            // IsStandardFileNameValidForOldFormat first.
            var timestamp = int.Parse(oldFormatFileNameGroups[0].Groups[3].Value);
            var date = _baseDateForOldFormatConversion.AddMinutes(timestamp).ToString(FILE_NAME_DATE_TIME_FORMAT);
            return $"Events_{timemarkType}_rev_{revision}_{date}.bin";
        }

        /// <summary>
        /// Same conversion as for standard names, keeping the variableSizeData marker. It is only
        /// called after the old-format variable-size check.
        /// </summary>
        private static string GetNewVariableSizeFileName(string oldFormatFileName)
        {
            var oldFormatFileNameGroups = _oldFormatVariableSizeFileRegEx.Matches(oldFormatFileName);
            var timemarkType = oldFormatFileNameGroups[0].Groups[1].Value;
            var revision = int.Parse(oldFormatFileNameGroups[0].Groups[2].Value);
            var timestamp = int.Parse(oldFormatFileNameGroups[0].Groups[3].Value);
            var date = _baseDateForOldFormatConversion.AddMinutes(timestamp).ToString(FILE_NAME_DATE_TIME_FORMAT);
            return $"Events_{timemarkType}_variableSizeData_rev_{revision}_{date}.bin";
        }
    }
}
