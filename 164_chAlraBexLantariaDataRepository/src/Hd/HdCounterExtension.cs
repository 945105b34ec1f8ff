/*
 * Collects revision numbers from the configuration files in the repository archive. It lists the
 * files under "Config", keeps the names that match the revision pattern and sorts them. It then
 * opens each file from last to first, loads it as UTF-8 XML and reads the numeric Revision
 * attribute of the root Package element.
 */
using System.Text.RegularExpressions;
using System.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdCounterExtension
{
    internal static List<int> GetConfigurationsRevision(IHdDataRepository dataRepository)
    {
        // For example, a 32-character word id followed by "_Rev_12_restore.xml" matches; IsMatch
        // is not anchored, so a longer name that contains such a sequence also passes.
        var configRegex = new Regex(@"(\w{32})_(Rev_\d*)((_restore)?(_strict)?(_notice_\d*)?)(.xml)"); //{psnId}_{Rev_RevisonNumber}_{restore}_{strict}
        List<string> configFiles = dataRepository.FilesArchive.GetFilesList("Config", false)
            .Where(f => configRegex.IsMatch(f)).ToList();
        // The sort compares whole names as strings, so for the same id "_Rev_10" sorts before
        // "_Rev_9", and the reverse loop visits Rev_9 first.
        configFiles.Sort();

        var configRevisionList = new List<int>();

        for (var i = configFiles.Count - 1; i >= 0; i--)
        {
            // A file that cannot be opened is skipped and raises no error.
            if (dataRepository.FilesArchive.TryOpenFile(configFiles[i], out Stream file, out _, true, FileArchiveStreamMode.MemoryStream, -1L))
            {
                XmlDocument xmlDocument = new();
                using (file)
                {
                    using (StreamReader streamReader = new(file, System.Text.Encoding.UTF8))
                    {
                        xmlDocument.Load(streamReader);
                    }
                }
                //Extract Revision of the file
                if (int.TryParse(xmlDocument.SelectSingleNode("Package")?.Attributes?["Revision"]?.Value, out var configRevisionNumber))
                {
                    // Files whose root is not Package, or whose Revision attribute is missing or
                    // not an integer, add nothing.
                    configRevisionList.Add(configRevisionNumber);
                }
            }
        }

        // Revisions come back in visiting order and are not deduplicated, so two files with the
        // same Revision give two entries.
        return configRevisionList;
    }
}
