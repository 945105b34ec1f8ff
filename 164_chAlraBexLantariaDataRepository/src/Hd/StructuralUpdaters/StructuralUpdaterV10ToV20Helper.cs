/*
 * Finds the name of the configuration a repository was recorded with, for the 1.0 to 2.0
 * structural update. GetConfigurationName first reads a fixed general-information XML file, then
 * scans the configuration directory for configuration files, greatest name first, and accepts the
 * first marked active. If both fail it uses a placeholder name. Both lookups log every failure and
 * report it through their bool result instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

public static class StructuralUpdaterV10ToV20Helper
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("StructuralUpdaterV10ToV20Helper");

    #region Public methods

    /// <summary>
    /// Each failed lookup is logged as an error before the next is tried, so a successful fallback
    /// still leaves one or two error entries.
    /// </summary>
    public static string GetConfigurationName(IHdDataRepository dataRepository)
    {
        string configurationName;

        if (!TryGetGeneralInformationConfigurationIdentifier(dataRepository, out configurationName))
        {
            _logger.Error("'ConfigurationName' cannot be found. Now trying to get the configuration name from an specific configuration file!");

            if (!TryGetActiveConfigurationName(dataRepository, out configurationName))
            {
                _logger.Error("Not active configuration found! Setting 'ConfigurationName' to 'XXXXX_-Unknown-'!");
                // Fixed placeholder returned when neither source yields a name.
                configurationName = "XXXXX_-Unknown-";
            }
        }

        return configurationName;
    }

    /// <summary>
    /// Scans configuration files whose names match the pattern below and takes the name attribute
    /// of the first active one found.
    /// </summary>
    public static bool TryGetActiveConfigurationName(IHdDataRepository dataRepository, out string configurationName)
    {
        // Set before the try so the out value is null on every false return.
        configurationName = null;

        try
        {
            // Matches the common prefix, "_", an optional "Configuration_", lowercase letters or
            // digits, then ".lantaria.conf", ".lantariaconf" or ".xml"; only the end of the name
            // is anchored.
            var configRegex = new Regex(HdConstants.HdFilePathPrefixCommonConfiguration + @"_(Configuration_)?[0-9a-z]*\.(lantaria(\.)?conf|xml)$");
            var listFileNames =
                dataRepository.FilesArchive.GetFilesList(HdDirectoryNames.Configuration, false).Where(
                    f => configRegex.IsMatch(f)).ToList();

            // Default string sort, which is culture-aware; the loop below walks from the end, so
            // the greatest name is tried first.
            listFileNames.Sort();

            //Start with newest setup file to get a valid active setup. Therefore only if not a valid setup is found back to the oldest file.
            for (int i = listFileNames.Count - 1; i >= 0; i--)
            {
                // An in-memory stream is requested; a file that cannot be opened is logged and the
                // next smaller name is tried.
                if (dataRepository.FilesArchive.TryOpenFile(listFileNames[i], out var fileStream, out _, true, FileArchiveStreamMode.MemoryStream))
                {
                    var xmlDocument = new XmlDocument();
                    // The stream and reader are disposed once the document is loaded; the XML is
                    // inspected afterwards from memory.
                    using (fileStream)
                    using (var streamReader = new StreamReader(fileStream, Encoding.UTF8))
                    {
                        xmlDocument.Load(streamReader);
                    }

                    if (xmlDocument.SelectSingleNode("/ConfigurationTimestamp")?.Attributes?["state"].Value == "active")
                    {
                        var configurationNode = xmlDocument.SelectSingleNode("/ConfigurationTimestamp/ConfigurationContent");
                        // The search stops at the first active file even if its content node or
                        // name attribute is missing, returning true with a null name.
                        configurationName = configurationNode?.Attributes?["name"]?.Value;

                        return true;
                    }

                    _logger.Error("Configuration content file has no active configuration!");
                    // A file that is not active is logged and the scan moves on to the next
                    // smaller name.
                    continue;
                }


                _logger.Error("File '" + listFileNames[i] + "' could not be opened!");
            }
        }
        catch (Exception ex)
        {
            // The catch sits outside the loop, so any exception, such as malformed XML, ends the
            // whole scan with false and leaves the remaining files untried.
            _logger.Error(ex, "GetActiveConfigurationName failed! Exception occurred below!");
        }

        return false;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// First source tried by GetConfigurationName: reads the configurationName attribute from the
    /// root element of a fixed file.
    /// </summary>
    private static bool TryGetGeneralInformationConfigurationIdentifier(IHdDataRepository dataRepository, out string configurationName)
    {
        configurationName = null;

        try
        {
            // The path here is fixed, and the XPath matches the root element by its local name
            // in any namespace. Any failure is logged and returns false so the caller can fall back.
            if (dataRepository.FilesArchive.TryOpenFile("Config/Configuration_Info.xml", out var fileStream, out _, true, FileArchiveStreamMode.MemoryStream))
            {
                var xmlDocument = new XmlDocument();
                using (fileStream)
                using (var streamReader = new StreamReader(fileStream, Encoding.UTF8))
                {
                    xmlDocument.Load(streamReader);
                }

                var configurationNode = xmlDocument.SelectSingleNode("/*[local-name()='ConfigurationGeneralInformation']");
                // A root element without the attribute counts as an invalid structure, just like a
                // missing root, and leads to false.
                var configurationAttribute = configurationNode?.Attributes?["configurationName"];

                if (configurationAttribute is not null)
                {
                    configurationName = configurationAttribute.Value;
                    return true;
                }

                _logger.Error("GeneralInformationConfigurationIdentifier file has no valid structure!");
            }
            else
            {
                _logger.Error("File could not be opened! Now trying to get binary file with XML content from the specific setup!");
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error during parsing the XML file containing the configuration name!");
        }

        return false;
    }

    #endregion
}
