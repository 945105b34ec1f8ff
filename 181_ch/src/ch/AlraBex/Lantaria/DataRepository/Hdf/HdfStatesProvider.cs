/*
 * Recognises states files named States_<word>_rev_<digits>_<8 digits>_<6 digits>_<3 digits>.bin
 * and hands parsing and archive listing to the base provider along with that pattern. One lazily
 * created instance serves all callers.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using Hd;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    internal class HdfStatesProvider : HdStatesProvider
    {
        private const string FILE_REGEX = @"States_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

        public const string FOLDER_TEMP_PATH = "States/Temp";

        // SINGLETON

        private static HdfStatesProvider _instance;
        public static HdfStatesProvider Instance
        {
            get
            {
                // The instance is built on first access and reused afterwards.
                if (_instance == null)
                {
                    _instance = new HdfStatesProvider();
                }
                return _instance;
            }
        }

        // STATIC FIELDS

        private static readonly Regex _standardFileRegEx = new Regex(@"States_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$",
                                                                     RegexOptions.IgnoreCase);

        // PUBLIC METHODS

        public override bool TryParseFileInformation(string fileName,
                                                     out IHdStatesFileInfo fileInfo)
        {
            // The shared regex ignores case, so names differing only in letter case from the
            // pattern still parse; the base method fills fileInfo from the match.
            return (base.TryParseFileInformation(fileName, _standardFileRegEx, out fileInfo));
        }

        // FILE HANDLING

        public override IEnumerable<IHdStatesFileInfo> GetStatesFiles(IFilesArchive filesArchive)
        {
            // The pattern string is passed for listing, while the parser delegate re-checks each
            // name against the case-insensitive regex.
            return (base.GetStatesFiles(filesArchive, 
                "States_(\\w+)_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$",
                new FileInformationParser(this.TryParseStandardFileInformation)));
        }

        public override void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            // Requests the same relative path that FOLDER_TEMP_PATH holds.
            filesArchive.CreateDirectory("States/Temp");
        }

        // PRIVATE  METHODS

        private bool TryParseStandardFileInformation(string name, out IHdStatesFileInfo statesFileInfo)
        {
            // Bound as the parser delegate in GetStatesFiles.
            return (base.TryParseFileInformation(name, _standardFileRegEx, out statesFileInfo));
        }
    }
}
