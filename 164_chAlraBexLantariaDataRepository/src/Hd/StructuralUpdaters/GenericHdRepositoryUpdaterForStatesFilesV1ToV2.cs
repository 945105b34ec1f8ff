/*
 * Converts every States binary file from layout version 1 to 2 by widening each record's integer
 * configuration id into a Guid built from the active configuration name. Each file is loaded into
 * memory and rebuilt in a new stream. The rebuilt file starts with the content identifier and
 * version 2.0, followed by the rest of the 44-byte header, and each 52-byte record becomes 64
 * bytes. The file is then stored under its own name, or under a date-time name when the old name
 * used a minute count. No content identifier is checked, so every States file in the archive is
 * rewritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
    public class GenericHdRepositoryUpdaterForStatesFilesV1ToV2 : IHdDataRepositoryUpdater
    {
        /// <summary>
        /// Total number of step additions to the progress bar
        /// </summary>
        private const int TOTAL_NUMBER_OF_STEPS = 1;

        private const string FOLDER_PATH = "States";

        private const string FILE_REGEX =
            @"States_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";
        private const string FILE_REGEX_OLD_FORMAT =
            @"States_(\w+)_rev_(\d+)_(\d+).bin$";

        private static readonly Regex _fileRegEx = new Regex(FILE_REGEX, RegexOptions.IgnoreCase);
        private static readonly Regex _oldFormatFileRegEx = new Regex(FILE_REGEX_OLD_FORMAT, RegexOptions.IgnoreCase);
        /// <summary>
        /// Old-format names hold minutes counted from this UTC instant.
        /// </summary>
        private static readonly DateTime _baseDateForOldFormatConversion = new DateTime(2016, 1, 1, 1, 0, 0, DateTimeKind.Utc);

        private const string FILE_NAME_DATE_TIME_FORMAT = "yyyyMMdd_HHmmss_fff";

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericHdRepositoryUpdaterForStatesFilesV1ToV2));

        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public Version FromVersion => new Version(1, 0);

        public Version ToVersion => new Version(2, 0);

        public DataRepositoryContentIdentifier ContentIdentifier { get; }

        /// <summary>
        /// The structural content must already be at 1.1, the version the configuration file
        /// updater sets.
        /// </summary>
        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>()
        {
            new HdDataRepositoryUpdaterPrerequisite(HdConstants.StructrualUpdaterContentIdentifier.Identifier, new Version(1,1))
        };

        public GenericHdRepositoryUpdaterForStatesFilesV1ToV2(DataRepositoryContentIdentifier contentIdentifier)
        {
            ContentIdentifier = contentIdentifier;
        }

        public bool Update(IHdDataRepository dataRepository)
        {
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(0, TOTAL_NUMBER_OF_STEPS));
            // The success flag is dropped. configName feeds the id-to-Guid conversion for every
            // record.
            StructuralUpdaterV10ToV20Helper.TryGetActiveConfigurationName(dataRepository, out string configName);
            var fileList = dataRepository.FilesArchive.GetFilesList($"{FOLDER_PATH}*.bin", false);
            foreach (var file in fileList)
            {
                // Loaded as a memory stream so the new content can be built in a separate stream
                // while the old one is still read.
                dataRepository.FilesArchive.TryOpenFile(file, out var fs, out _, true,
                    FileArchiveStreamMode.MemoryStream);
                using (SmallBlockMemoryStream newStream = new SmallBlockMemoryStream())
                {
                    using (fs)
                    {
                        // The header is 24 + 5 * 4 = 44 bytes. An old record is two longs (16
                        // bytes), a 4-byte int id and four longs (32 bytes), 52 bytes in all. A
                        // new record holds a 16-byte Guid in place of the int, 64 bytes in all.
                        const int headerSize = 24 + sizeof(int) * 5;
                        const int recordSize = 48 + sizeof(int);
                        // Trailing bytes that do not fill a whole record are dropped. Example: a
                        // 205-byte file gives (205 - 44) % 52 = 5, so limit is 200 and there are 3
                        // records. The new stream is presized to 64 * 3 + 44 = 236 bytes.
                        var limit = fs.Length - (fs.Length - headerSize) % recordSize;
                        var attStart = (limit - headerSize) / recordSize;

                        newStream.SetLength((32 + 32)*attStart + headerSize);
                        newStream.Position = 0;
                        var buffer = new byte[4096];
                        //Write file header
                        int headerIndexToStartReadingContentId = 24;       //same as files info header size as content id and hash are stored at the same position
                        // The first 24 old header bytes are replaced by the identifier and
                        // ToVersion written next; the other 20 header bytes are copied from offset
                        // 24.
                        fs.Position = headerIndexToStartReadingContentId;

                        using (var binWriter = new BinaryWriter(newStream, Encoding.UTF8, true))
                        {
                            HdHelper.SerializeGuid(binWriter, ContentIdentifier.Identifier);
                            HdHelper.SerializeVersion(binWriter, ToVersion);
                        }
                        fs.Read(buffer, 0, headerSize - headerIndexToStartReadingContentId);
                        newStream.Write(buffer, 0, headerSize - headerIndexToStartReadingContentId);
                        //Write files content
                        while (fs.Position < limit)
                        {
                            fs.Read(buffer, 0, sizeof(long) * 2);
                            newStream.Write(buffer, 0, sizeof(long) * 2);

                            using (var binReader = new BinaryReader(fs, Encoding.UTF8, true))
                            {
                                // If a record's id cannot be read, the whole update stops, and
                                // files already rewritten stay converted.
                                if (!HdHelper.TryDeserializeInt(binReader, out int id))
                                    throw new InvalidOperationException("Id shall be an int to be converted to a guid");

                                var configId = configName.ConvertToGuid(id);

                                using (var binWriter = new BinaryWriter(newStream, Encoding.UTF8, true))
                                {
                                    HdHelper.SerializeGuid(binWriter, configId);
                                }
                            }

                            // Copies the four trailing longs, which leaves fs on the next record
                            // boundary, so the loop stops exactly at limit.
                            fs.Read(buffer, 0, sizeof(long) * 4);
                            newStream.Write(buffer, 0, sizeof(long) * 4);
                        }
                    }
                    // Rewinds so the stored file starts at the rebuilt header.
                    newStream.Position = 0;
                    // The old file is deleted only after its name is checked, so an unmatched name
                    // keeps the original file and only the log entry is added.
                    if (IsFileNameValid(file))
                    {
                        dataRepository.FilesArchive.RemoveFile(file);
                        dataRepository.FilesArchive.SetFile(file, newStream, false);
                    }
                    else if (IsFileNameValidForOldFormat(file))
                    {
                        var newFileName = GetNewFileName(file);
                        dataRepository.FilesArchive.RemoveFile(file);
                        dataRepository.FilesArchive.SetFile(newFileName, newStream, false);
                    }
                    else
                    {
                        _logger.Error("Wrong file name");
                    }
                }

                // Reports 1 of 1 after each file, whether it was rewritten or only logged.
                UpdateProgressChanged?.Invoke(this,
                    new UpdateProgressChangedEventArgs(TOTAL_NUMBER_OF_STEPS, TOTAL_NUMBER_OF_STEPS));
            }

            return true;
        }

        private static bool IsFileNameValid(string fileName)
        {
            return _fileRegEx.IsMatch(fileName);
        }

        private static bool IsFileNameValidForOldFormat(string fileName)
        {
            return _oldFormatFileRegEx.IsMatch(fileName);
        }

        /// <summary>
        /// Keeps the type and revision of an old-format name and turns its minute count into
        /// yyyyMMdd_HHmmss_fff. For example, States_T_rev_2_90.bin gets a time part of 023000_000.
        /// Matches[0] and int.Parse throw on names outside the old pattern, so this is only called
        /// after IsFileNameValidForOldFormat.
        /// </summary>
        private static string GetNewFileName(string oldFormatFileName)
        {
            var oldFormatFileNameGroups = _oldFormatFileRegEx.Matches(oldFormatFileName);
            var timemarkType = oldFormatFileNameGroups[0].Groups[1].Value;
            var revision = int.Parse(oldFormatFileNameGroups[0].Groups[2].Value);
            var timestamp = int.Parse(oldFormatFileNameGroups[0].Groups[3].Value);
            var date = _baseDateForOldFormatConversion.AddMinutes(timestamp).ToString(FILE_NAME_DATE_TIME_FORMAT);
            return $"States_{timemarkType}_rev_{revision}_{date}.bin";
        }
    }
}
