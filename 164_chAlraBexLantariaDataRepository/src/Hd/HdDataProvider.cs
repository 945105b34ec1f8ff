/*
 * Base for Hd data providers. Its static constructor registers the Hd resource providers and sets
 * up a shared persistence manager that knows the data files mapping element definitions and
 * package upgrades. Derived providers pass in filename parsers. The helpers list a folder in an
 * archive, pair each standard file with the variable-size file whose name parses to an equal file
 * info, and can regroup those pairs by entity id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataProvider
    {
        /// <summary>
        /// Try-style parser: returns true and sets fileInfo when the name matches the expected
        /// format.
        /// </summary>
        protected delegate bool FileInformationParser<T>(string fileName, out T fileInfo) where T : IFileInfo;

        /// <summary>
        /// Two files belong together when their parsed infos are equal, so implementations must
        /// keep Equals and GetHashCode consistent for the dictionary lookups below.
        /// </summary>
        protected interface IFileInfo : IEquatable<IFileInfo>
        {
            Guid EntityId { get; }

            int EntityRevision { get; }
        }

        /// <summary>
        /// Matches a GUID written as 8-4-4-4-12 hexadecimal digits separated by hyphens, in either
        /// letter case, with no braces and no anchors.
        /// </summary>
        protected const string GUID_REG_EX = @"[0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12}";

        public static PackageIdentifier HdDataMappingPackageIdentifier = PackageIdentifier.CreatePackageIdentifier(new Guid("97C25E49-B88D-4EA9-A920-7A8B7B9D8EE6"));

        public static PersistanceManager DataFilesMappingPersistanceManager;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdDataProvider));
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// resources and persistence definitions are registered before mappings are read or
        /// written.
        /// </summary>
        static HdDataProvider()
        {
            var resourceManager = new ResourceManager(typeof(HdDataProvider));

            // The same ResourceManager serves both the error and the text resource names.
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Errors.DataRepository.Hd", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Text.DataRepository.Hd", resourceManager);

            DataFilesMappingPersistanceManager = new PersistanceManager("Lantaria.DataRepository.Hd");

            // Definitions for the four mapping element types are registered, followed by the
            // upgrades for the mapping package identifier.
            DataFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdDataFilesMapping.PersistanceDefinition);
            DataFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdFilesMapping.PersistanceDefinition);
            DataFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdFileMapping.PersistanceDefinition);
            DataFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdDataEntityIdentifier.PersistanceDefinition);
            DataFilesMappingPersistanceManager.UpgradeManager.RegisterPackageUpgrade(HdDataMappingPackageIdentifier, HdEventsPackageUpgrade.GetPackagesUpgrades());
        }

        /// <summary>
        /// Regroups the file-info pairs by entity id, so an entity whose files parse to several
        /// distinct infos gets one tuple for each. Each tuple holds the standard file name first
        /// and the variable-size file name second, and either may be null. The capacity is the
        /// number of pairs, which is an upper bound on the number of entities.
        /// </summary>
        protected static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive,
            string folder,
            FileInformationParser<IFileInfo> standardFileInformationParser,
            FileInformationParser<IFileInfo> variableSizeFileInformationParser)
        {
            var filesElementsGroups = GroupStandardAndVariableSizeFilesByFileInfo<IFileInfo>(filesArchive, folder, standardFileInformationParser, variableSizeFileInformationParser);

            var filesByEntityId = new Dictionary<Guid, List<Tuple<string, string>>>(filesElementsGroups.Count);
            foreach (KeyValuePair<IFileInfo, Tuple<string, string>> fileRecord in filesElementsGroups)
            {
                if (!filesByEntityId.TryGetValue(fileRecord.Key.EntityId, out List<Tuple<string, string>> filesTuples))
                {
                    filesTuples = new List<Tuple<string, string>>();
                    filesByEntityId.Add(fileRecord.Key.EntityId, filesTuples);
                }

                filesTuples.Add(fileRecord.Value);
            }

            return filesByEntityId;
        }

        protected static Dictionary<T, Tuple<string, string>> GroupStandardAndVariableSizeFilesByFileInfo<T>(IFilesArchive filesArchive,
            string folder,
            FileInformationParser<T> standardFileInformationParser,
            FileInformationParser<T> variableSizeFileInformationParser)
            where T : IFileInfo
        {
            IEnumerable<string> fileNames = filesArchive.GetFilesList(folder);

            var filesElementsGroups = new Dictionary<T, Tuple<string, string>>();

            //Just to have a better log when error occurs (File sorted by name : usually contains date time)
            var sortedfileNames = fileNames.OrderBy(f => f);

            foreach (string fileName in sortedfileNames)
            {
                // The standard parser is tried first, so a name that both parsers accept counts as
                // a standard file.
                if (standardFileInformationParser(fileName, out T standardSizefileInformation))
                {
                    if (filesElementsGroups.TryGetValue(standardSizefileInformation, out Tuple<string, string> currentTuple))
                    {
                        // Any variable-size name already paired is kept. A second standard file
                        // with an equal info replaces the earlier one, so the later name in sort
                        // order wins. Example: a standard file and a variable-size file that parse
                        // to equal infos end up as one tuple holding both names, whichever comes
                        // first.
                        filesElementsGroups[standardSizefileInformation] = Tuple.Create(fileName, currentTuple.Item2);
                    }
                    else
                    {
                        filesElementsGroups[standardSizefileInformation] = Tuple.Create(fileName, (string)null);
                    }
                }
                else if (variableSizeFileInformationParser(fileName, out T variableSizefileInformation))
                {
                    if (filesElementsGroups.TryGetValue(variableSizefileInformation, out Tuple<string, string> currentTuple))
                    {
                        filesElementsGroups[variableSizefileInformation] = Tuple.Create(currentTuple.Item1, fileName);
                    }
                    else
                    {
                        filesElementsGroups[variableSizefileInformation] = Tuple.Create((string)null, fileName);
                    }
                }
                else
                {
                    // Names that no parser accepts are logged and skipped instead of thrown, so
                    // one unsupported file does not stop the rest from being grouped.
                    _logger.Error("File {0} has been excluded from data repository: file name format is not supported.", fileName);
                    //Do not throw an exception to allow to read other files...
                }
            }

            return filesElementsGroups;
        }
    }
}
