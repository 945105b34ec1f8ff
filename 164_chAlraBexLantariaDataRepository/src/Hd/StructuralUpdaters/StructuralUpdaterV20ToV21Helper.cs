/*
 * Returns the active configuration's name and identifier for the 2.0 to 2.1 structural update,
 * scanning Config files greatest name first. Unlike the 1.0 to 2.0 helper it logs nothing and
 * catches nothing, so open and parse errors reach the caller. The id is parsed as a GUID or, if it
 * is not one, derived from the name and an integer id.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

public static class StructuralUpdaterV20ToV21Helper
{
    #region Methods that were moved from Persistence executable (LANTARIA Data Access object, Date 04.11.2013) to hd solution executable (Hd solution, Date 04.28.2015) 

    public static string GetActiveConfigurationNameAndId(IHdDataRepository dataRepository, out Guid id)
    {
        // Anchored at both ends: requires the "Config/" prefix, letters, digits or hyphens, "_",
        // an optional "Configuration_", then ".lantaria.conf", ".lantariaconf" or ".xml".
        var configRegex = new Regex(@"^Config\/([0-9a-zA-Z\-]+)_(Configuration_)?[0-9a-z]*\.(lantaria(\.)?conf|xml)$");
        var listFileNames =
            dataRepository.FilesArchive.GetFilesList("Config", false).Where(f => configRegex.IsMatch(f)).ToList();

        listFileNames.Sort();

        //Start with newest setup file to get a valid active setup. Therefore only if not a valid setup is found back to the oldest file.
        for (int i = listFileNames.Count - 1; i >= 0; i--)
        {
            Stream fileStream;
            FileArchiveStreamMode fileArchiveStreamMode;

            // Files that cannot be opened are skipped without any report.
            if (dataRepository.FilesArchive.TryOpenFile(listFileNames[i], out fileStream, out fileArchiveStreamMode, true, FileArchiveStreamMode.MemoryStream))
            {
                var xmlDocument = new XmlDocument();
                using (fileStream)
                using (var streamReader = new StreamReader(fileStream, Encoding.UTF8))
                {
                    xmlDocument.Load(streamReader);

                    // Files that are not marked active are skipped and the next smaller name is
                    // tried.
                    if (xmlDocument.SelectSingleNode("/ConfigurationTimestamp")?.Attributes?["state"].Value == "active")
                    {
                        var configurationName = xmlDocument.SelectSingleNode("/ConfigurationTimestamp/ConfigurationContent")?.Attributes?["name"]?.Value;
                        var configurationNode = xmlDocument.SelectSingleNode("/ConfigurationTimestamp/ConfigurationContent");

                        // An id that is neither a GUID nor an integer makes int.Parse throw
                        // FormatException, and a missing id attribute throws
                        // NullReferenceException; neither is caught here.
                        if (!Guid.TryParse(configurationNode.Attributes["id"].Value, out id))
                        {
                            id = IntegerToGuidHelper.ConvertToGuid(configurationName, int.Parse(configurationNode.Attributes["id"].Value));
                        }

                        return configurationName;
                    }
                }
            }                
        }

        // When no file is active, the caller receives Guid.Empty and a null name.
        id = Guid.Empty;

        return null;
    }

    #endregion
}
