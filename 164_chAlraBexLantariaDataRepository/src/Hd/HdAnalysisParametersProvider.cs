/*
 * Maps analysis-parameter types and file content identifiers to file definitions and reader
 * builders, and finds the parameter files stored in a files archive. The static constructor fills
 * the builder table and registers resources, mapping persistence definitions and package upgrades
 * once, before any static member is used. File paths are built from a configuration node id.
 * Archive listings are parsed back into one entry per node, pairing each node's standard file with
 * its variable-size data file. Readers call GetFileReaderBuilder with a file's type identifier to
 * pick the builder that opens it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using AnalysisParameter = ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdAnalysisParametersProvider
	{
		/// <summary>
		/// The static field initializers below run before this body, so
		/// AnalysisParametersMappingPersistanceManager already exists when the registrations use
		/// it.
		/// </summary>
		static HdAnalysisParametersProvider()
		{
			// Keys are the content identifiers of the eight file definitions. If two definitions
			// shared an identifier, the collection initializer's Add would throw and the type
			// would fail to initialise.
			_fileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, IHdAnalysisParametersFileReaderBuilder>
			{
				{
					HdScalarAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdaScalarAnalysisParametersFileReaderBuilder()
				},
				{
					HdPhasorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdPhasorAnalysisParametersReaderBuilder()
				},
				{
					HdaSpectrumAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdaSpectrumAnalysisParametersFileReaderBuilder()
				},
				{
					HdFrequencyLineAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdFrequencyLineAnalysisParametersReaderBuilder()
				},
				{
					HdCartesianPairAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdCartesianPairAnalysisParametersReaderBuilder()
				},
				{
					HdWaveformAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdWaveformAnalysisParametersReaderBuilder()
				},
				{
					HdOrbitAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdOrbitAnalysisParametersReaderBuilder()
				},
				{
					HdaVectorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new HdaVectorAnalysisParametersFileReaderBuilder()
				}
			};
			// One resource manager, built from this type's embedded resources, is registered under
			// both provider keys.
			ResourceManager resourceManager = new ResourceManager(typeof(HdAnalysisParametersProvider));
			LantariaResourceHelper.RegisterResourceProvider("RESOURCE_PROVIDER_KEY_1", resourceManager);
			LantariaResourceHelper.RegisterResourceProvider("RESOURCE_PROVIDER_KEY_2", resourceManager);
			// The mapping persistence manager must know the files-mapping, files and file element
			// definitions before it can read or write mapping data.
			AnalysisParametersMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdAnalysisParametersFilesMapping.PersistanceDefinition);
			AnalysisParametersMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdFilesMapping.PersistanceDefinition);
			AnalysisParametersMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdFileMapping.PersistanceDefinition);
			// Attaches the upgrade steps to the package identifier declared below, so stored
			// mapping packages can be upgraded on load.
			AnalysisParametersMappingPersistanceManager.UpgradeManager.RegisterPackageUpgrade(HdAnalysisParametersMappingPackageIdentifier, HdAnalysisParametersMappingPackageUpgrades.GetPackagesUpgrades());
		}

		public static void CreateFolderIfNeeded(IFilesArchive filesArchive)
		{
			filesArchive.CreateDirectory("AnalysisParameters");
		}

		/// <summary>
		/// For a node id, the default Guid format gives
		/// "AnalysisParameters/AnalysisParameters_&lt;id&gt;.bin" as the result and
		/// "AnalysisParameters/AnalysisParameters_&lt;id&gt;_variableSizeData.bin" as the out path.
		/// These are the same shapes that GroupStandardAndVariableSizeFiles parses back.
		/// </summary>
		public static string GetAnalysisParametersFilePath(Guid configurationNodeId, out string variableSizeDataFilePath)
		{
			string result = string.Format("{0}/AnalysisParameters_{1}.bin", "AnalysisParameters", configurationNodeId);
			variableSizeDataFilePath = string.Format("{0}/AnalysisParameters_{1}_variableSizeData.bin", "AnalysisParameters", configurationNodeId);
			return result;
		}

		/// <summary>
		/// Returns one entry per configuration node id found in the folder listing. An entry can
		/// have only a standard file name or only a variable-size file name set when the archive
		/// holds just one of the two.
		/// </summary>
		public static IEnumerable<HdAnalysisParametersFileInfo> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
		{
			IEnumerable<string> filesList = filesArchive.GetFilesList("AnalysisParameters", true);
			List<HdAnalysisParametersFileInfo> list = new List<HdAnalysisParametersFileInfo>();
			// Both patterns are anchored and capture the GUID as group 1. The variable-size suffix
			// keeps the second pattern from matching the standard one, so the branch order below
			// cannot misfile a name.
			Regex regex = new Regex("^AnalysisParameters/AnalysisParameters_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12}).bin$", RegexOptions.IgnoreCase);
			Regex regex2 = new Regex("^AnalysisParameters/AnalysisParameters_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_variableSizeData.bin$", RegexOptions.IgnoreCase);
			// Names are processed in sorted order, so the result list follows the order in which
			// each node id is first seen.
			foreach (string fileName in from f in filesList
			orderby f
			select f)
			{
				Guid configurationNodeId;
				if (HdAnalysisParametersProvider.TryParseFileInformation(fileName, regex, out configurationNodeId))
				{
					// Looks up an existing entry by linear search, so the two files of one node
					// end up in the same entry whichever is listed first. Cost grows with the
					// square of the file count.
					HdAnalysisParametersFileInfo hdAnalysisParametersFileInfo = list.FirstOrDefault((HdAnalysisParametersFileInfo i) => i.ConfigurationNodeId == configurationNodeId);
					if (hdAnalysisParametersFileInfo == null)
					{
						hdAnalysisParametersFileInfo = new HdAnalysisParametersFileInfo(configurationNodeId);
						list.Add(hdAnalysisParametersFileInfo);
					}
					// If two names match the same node id, for example names differing only in
					// case under IgnoreCase, the later one in sort order overwrites the earlier.
					hdAnalysisParametersFileInfo.StandardFileName = fileName;
				}
				else if (HdAnalysisParametersProvider.TryParseFileInformation(fileName, regex2, out configurationNodeId))
				{
					HdAnalysisParametersFileInfo hdAnalysisParametersFileInfo2 = list.FirstOrDefault((HdAnalysisParametersFileInfo i) => i.ConfigurationNodeId == configurationNodeId);
					if (hdAnalysisParametersFileInfo2 == null)
					{
						hdAnalysisParametersFileInfo2 = new HdAnalysisParametersFileInfo(configurationNodeId);
						list.Add(hdAnalysisParametersFileInfo2);
					}
					hdAnalysisParametersFileInfo2.VariableSizeFileName = fileName;
				}
				else
				{
					// A name that matches neither pattern is logged and skipped rather than
					// stopping the grouping.
					HdAnalysisParametersProvider._logger.Error("Parsing Analysis parameters file name '{0}' failed.", new object[]
					{
						fileName
					});
				}
			}
			return list;
		}

		/// <summary>
		/// Throws ArgumentException when no builder is registered for the identifier, so a mapping
		/// whose type identifier is missing from the table cannot be read.
		/// </summary>
		internal static IHdAnalysisParametersFileReaderBuilder GetFileReaderBuilder(Guid fileType)
		{
			IHdAnalysisParametersFileReaderBuilder result;
			if (!HdAnalysisParametersProvider._fileReaderBuilderByFileContentIdentifier.TryGetValue(fileType, out result))
			{
				throw new ArgumentException("FileHeaderBlock not found in the package.", "fileTypeIdentifier");
			}
			return result;
		}

		private static bool TryParseFileInformation(string fileName, Regex regex, out Guid configurationNodeId)
		{
			configurationNodeId = Guid.Empty;
			// A successful match has two groups: the whole match and the single GUID capture.
			// Guid.TryParse does the final conversion. On any failure the out value is Guid.Empty.
			return regex.IsMatch(fileName) && regex.Matches(fileName) is MatchCollection matchCollection && matchCollection.Count == 1 && matchCollection[0].Groups.Count == 2 && Guid.TryParse(matchCollection[0].Groups[1].Value, out configurationNodeId);
		}

		/// <summary>
		/// Filled only in the static constructor and read by GetFileReaderBuilder.
		/// </summary>
		private static readonly Dictionary<Guid, IHdAnalysisParametersFileReaderBuilder> _fileReaderBuilderByFileContentIdentifier;

		private static readonly Logger _logger = LoggerProvider.GetLogger("AnalysisParameters");

		public static PackageIdentifier HdAnalysisParametersMappingPackageIdentifier = PackageIdentifier.CreatePackageIdentifier(Guid.Parse("{5186c451-80b2-4e30-a3dc-76a86ff0d09d}"));

		private const string FOLDER_PATH = "AnalysisParameters";

		private const string GUID_REG_EX = "[0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12}";

		private const string STANDARD_FILE_REG_EX = "^AnalysisParameters/AnalysisParameters_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12}).bin$";

		private const string VARIABLE_SIZE_FILE_REG_EX = "^AnalysisParameters/AnalysisParameters_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_variableSizeData.bin$";

		/// <summary>
		/// Shared, mutable static that the static constructor configures. Other code uses it to
		/// persist the mapping between nodes and parameter files.
		/// </summary>
		public static PersistanceManager AnalysisParametersMappingPersistanceManager = new PersistanceManager("DataRepository_Hd_AnalysisParametersMapping");

		public static string AnalysisParametersMappingFileName = "G4IKW1G6GWK5DG33MM8Z";

		/// <summary>
		/// Each type's definition supplies the FileContentIdentifier used as a key in the builder
		/// table. A type added here without a matching builder entry would make
		/// GetFileReaderBuilder throw for its files.
		/// </summary>
		public static Dictionary<AnalysisParameter.AnalysisParameterType, IHdAnalysisParametersFileDefinition> AvailableAnalysisParametersFilesDefinitionByAnalysisParameterType { get; } = new Dictionary<AnalysisParameter.AnalysisParameterType, IHdAnalysisParametersFileDefinition>
		{
			{
				AnalysisParameter.AnalysisParameterType.Scalar,
				HdScalarAnalysisParametersFileDefinition.FileDefinition
			},
			{
				AnalysisParameter.AnalysisParameterType.Phasor,
				HdPhasorAnalysisParametersFileDefinition.FileDefinition
			},
			{
				AnalysisParameter.AnalysisParameterType.Spectrum,
				HdaSpectrumAnalysisParametersFileDefinition.FileDefinition
			},
			{
				AnalysisParameter.AnalysisParameterType.FrequencyLine,
				HdFrequencyLineAnalysisParametersFileDefinition.FileDefinition
			},
			{
				AnalysisParameter.AnalysisParameterType.CartesianPair,
				HdCartesianPairAnalysisParametersFileDefinition.FileDefinition
			},
			{
				AnalysisParameter.AnalysisParameterType.Waveform,
				HdWaveformAnalysisParametersFileDefinition.FileDefinition
			},
			{
				AnalysisParameter.AnalysisParameterType.Orbit,
				HdOrbitAnalysisParametersFileDefinition.FileDefinition
			},
			{
				AnalysisParameter.AnalysisParameterType.Vector,
				HdaVectorAnalysisParametersFileDefinition.FileDefinition
			}
		};
	}
}
