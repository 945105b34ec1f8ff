/*
 * Parses states file names with one case-insensitive regex, built once from a string table entry
 * and shared by every call. It lists states files in an archive and creates a folder in it, both
 * through base class helpers. A single instance is created on first access.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex_Custom.Lantaria.DataRepository
{
    internal class HdfStatesProvider : HdStatesProvider
    {
        /// <summary>
        /// Captures five groups, a word token, a revision number, then runs of eight, six and three
        /// digits, anchored to end in .bin.
        /// </summary>
        private const string FILE_REGEX = "States_(\\w+)_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";
        public const string FOLDER_TEMP_PATH = "States/Temp";
        private static readonly Regex _standardFileRegEx = new Regex(global::StringTable.Get(26885), RegexOptions.IgnoreCase);
        private static HdfStatesProvider _instance;

        /// <summary>
        /// Built on the first get; later gets return the same object.
        /// </summary>
        public static HdfStatesProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HdfStatesProvider();
                }
                return _instance;
            }
        }

        public override bool TryParseFileInformation(string fileName, out IHdStatesFileInfo fileInfo)
        {
            return TryParseFileInformation(fileName, _standardFileRegEx, out fileInfo);
        }

        public override IEnumerable<IHdStatesFileInfo> GetStatesFiles(IFilesArchive filesArchive)
        {
            // The private parser goes in as the callback, so listed files are matched with the
            // same regex as TryParseFileInformation.
            return GetStatesFiles(filesArchive, global::StringTable.Get(26925), TryParseStandardFileName);
        }

        public override void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            filesArchive.CreateDirectory(global::StringTable.Get(26929));
        }

        private bool TryParseStandardFileName(string name, out IHdStatesFileInfo statesFileInfo)
        {
            return TryParseFileInformation(name, _standardFileRegEx, out statesFileInfo);
        }
    }
}
