/*
 * Supplies the file-name parsing and folder setup that the base HdEventsProvider uses to find
 * event files in an archive. Two case-insensitive regexes, one for standard files and one for
 * variable-size data files, are each wrapped by a private and a public method that pass through to
 * TryParseFileInformation. GroupStandardAndVariableSizeFiles hands both private parsers to the
 * base class's static grouping method, which returns, per event type, a list of file path,
 * variable-length data file path and revision. One shared instance is reached through Instance.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;

using System.Collections.Generic;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace Lantaria.DataRepository.Hd
{
    internal class HdfEventsProvider : HdEventsProvider
    {
        /// <summary>
        /// Built once for the type, so every parse reuses the same compiled pattern and matching
        /// ignores letter case.
        /// </summary>
        private static readonly Regex _standardFileRegEx = new Regex(global::StringTable.Get(29894), RegexOptions.IgnoreCase);

        private static readonly Regex _variableSizeFileRegEx = new Regex(global::StringTable.Get(27100), RegexOptions.IgnoreCase);

        public const string FOLDER_TEMP_PATH = "Events/Temp";

        private static HdfEventsProvider _instance;

        /// <summary>
        /// Created on the first read and returned unchanged on every later read.
        /// </summary>
        public static HdfEventsProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HdfEventsProvider();
                }
                return _instance;
            }
        }

        private const string STANDARD_FILE_REG_EX = "Events_(\\w+)_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

        private const string VARIABLE_SIZE_FILE_REG_EX = "Events_(\\w+)_variableSizeData_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

        public override Dictionary<LantariaEventType, List<(string FilePath, string VariableLengthDataFilePath, int Revision)>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            // Passing both parsers as delegates lets the base routine sort each archive entry into
            // standard or variable-size before pairing them.
            return HdEventsProvider.GroupStandardAndVariableSizeFiles(filesArchive, global::StringTable.Get(29796), ParseStandardFileName, ParseVariableSizeFileName);
        }

        /// <summary>
        /// Same result as the public parser, in the delegate shape the grouping call expects.
        /// </summary>
        private bool ParseStandardFileName(string name, out IHdEventsFileInfo eventFileInfo)
        {
            return TryParseFileInformation(name, _standardFileRegEx, out eventFileInfo);
        }

        private bool ParseVariableSizeFileName(string name, out IHdEventsFileInfo eventFileInfo)
        {
            return TryParseFileInformation(name, _variableSizeFileRegEx, out eventFileInfo);
        }

        public override bool TryParseStandardFileInformation(string fileName, out IHdEventsFileInfo eventsFileInfo)
        {
            return TryParseFileInformation(fileName, _standardFileRegEx, out eventsFileInfo);
        }

        public override bool TryParseVariableSizeFileInformation(string fileName, out IHdEventsFileInfo eventsFileInfo)
        {
            return TryParseFileInformation(fileName, _variableSizeFileRegEx, out eventsFileInfo);
        }

        /// <summary>
        /// The target directory comes from a string-table entry, not from a parameter.
        /// </summary>
        public override void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            filesArchive.CreateDirectory(global::StringTable.Get(29790));
        }
    }
}
