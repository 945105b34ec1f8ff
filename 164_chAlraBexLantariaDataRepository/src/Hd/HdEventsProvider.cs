/*
 * Maps each Lantaria event type to a file definition, a writer builder and a reader, and builds or
 * parses the names of the binary event files kept under the Events folder. The static constructor
 * fills the three lookup tables, registers resource providers and prepares the persistence manager
 * for the files mapping, so the static members are ready before any call. Writers are created
 * either from an event type, by way of its file definition, or from a file content identifier, and
 * readers are looked up by that identifier. New file names carry the current time. When files are
 * read back, GroupStandardAndVariableSizeFiles parses each name with one of two regular
 * expressions, pairs each standard file with its variable-size data file, and groups the pairs by
 * event type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdEventsProvider
	{
		//Delegate used to get information from the name of a file (like event type or version)
		public delegate bool FileInformationParser(string fileName, out IHdEventsFileInfo fileInfo);

		//Delegate used to build a custom writer for the file format associated to a specified message definition ID
		public delegate HdEventsFilesWriter HdEventsFilesWriterBuilder(IFilesArchive filesArchive, IFilesLock filesLock,
			IHdEventsFilesMapping filesMapping,
			IHdEventsFileOptions eventsFileOptions, HdEventsFilesWriter.FileNamesGetter fileNamesGetter,
			EventEntityCacheGroup eventEntityCacheGroup);

		/// <summary>
		/// Matches the end of a standard events file name. The five groups capture the event type,
		/// the revision, and the date, time and millisecond parts written by GetNewEventsFilesPath.
		/// The pattern has no start anchor, so a leading folder or configuration subfolder still
		/// matches.
		/// </summary>
		private const string STANDARD_FILE_REG_EX =
			@"Events_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

		/// <summary>
		/// Has the same shape as the standard pattern, with a variableSizeData marker after the
		/// event type. Because \w also matches underscores, a variable-size name matches the
		/// standard pattern too, with a type capture such as Alarm_variableSizeData. That capture
		/// fails enum parsing in TryParseFileInformation, so the variable-size parser gets the
		/// file.
		/// </summary>
		private const string VARIABLE_SIZE_FILE_REG_EX =
			@"Events_(\w+)_variableSizeData_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

		/// <summary>
		/// Used both to write and to parse the time stamp, which keeps the two sides in step. It
		/// yields 8, 6 and 3 digits, matching the last three regex groups.
		/// </summary>
		private const string FILE_NAME_DATE_TIME_FORMAT = "yyyyMMdd_HHmmss_fff";
		public const string FOLDER_PATH = @"Events";

		/// <summary>
		/// Maps an event type to its file definition. The keys are the four types added in the
		/// static constructor.
		/// </summary>
		private static readonly Dictionary<LantariaEventType, IHdEventsFileDefinition>
			_availableEventFilesDefinitionByEventType;

		/// <summary>
		/// Holds one writer builder per file definition. The lookups must use the same definition
		/// instances that were stored in the table above.
		/// </summary>
		private static readonly Dictionary<IHdEventsFileDefinition, HdEventsFilesWriterBuilder> _filesWriterByEventType;

		/// <summary>
		/// Holds a reader or reader factory per file content identifier, read by
		/// GetFileReaderBuilder.
		/// </summary>
		private static readonly Dictionary<Guid, IHdEventsFilesAccess> _fileReaderBuilderByFileContentIdentifier;
		/// <summary>
		/// Created lazily by Instance.
		/// </summary>
		private static         HdEventsProvider                                  _instance;

		private static readonly Regex _standardFileRegEx =
			new Regex(HdEventsProvider.STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);

		private static readonly Regex _variableSizeFileRegEx = new Regex(HdEventsProvider.VARIABLE_SIZE_FILE_REG_EX,
			RegexOptions.IgnoreCase);

		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(HdEventsProvider));

		/// <summary>
		/// Identifies the events mapping package whose upgrades are registered in the static
		/// constructor.
		/// </summary>
		public static          PackageIdentifier          HdEventsMappingPackageIdentifier =
			PackageIdentifier.CreatePackageIdentifier(new Guid("00000000-0000-0000-0000-000000000000"));


		/// <summary>
		/// Set up in the static constructor with the element definitions it can store.
		/// </summary>
		public static PersistanceManager EventsFilesMappingPersistanceManager;
		public static string             EventsFilesMappingFileName = "HdEventsFilesMapping";

		public static Dictionary<LantariaEventType, IHdEventsFileDefinition> AvailableEventFilesDefinitionByEventType
		{
			get { return _availableEventFilesDefinitionByEventType; }
		}

		public static Dictionary<IHdEventsFileDefinition, HdEventsProvider.HdEventsFilesWriterBuilder>
			FilesWriterByEventType
		{
			get { return _filesWriterByEventType; }
		}

		/// <summary>
		/// Creates the instance on first access and returns that same instance afterwards.
		/// </summary>
		public static HdEventsProvider Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new HdEventsProvider();
				}

				return _instance;
			}
		}

		/// <summary>
		/// Runs once before the first use of the type. The tables built here are what CreateWriter,
		/// GetFileReaderBuilder and the public table properties read.
		/// </summary>
		static HdEventsProvider()
		{
			HdEventsProvider._availableEventFilesDefinitionByEventType = new Dictionary<LantariaEventType, IHdEventsFileDefinition>()
			{
				{ LantariaEventType.Alarm, HdAlarmEventsFileV2Definition.FileDefinition },
				{ LantariaEventType.SystemGenerated, HdSystemEventsFile.FileDefinition },
				{ LantariaEventType.UserGenerated, HdUserEventsFile.FileDefinition },
				{ LantariaEventType.DataDiagnostic, HdDiagnosticEventsFile.FileDefinition }
			};

			// Every definition in the previous table has an entry here, so the second lookup in
			// the event-type overload of CreateWriter succeeds for all four types.
			HdEventsProvider._filesWriterByEventType = new Dictionary<IHdEventsFileDefinition, HdEventsFilesWriterBuilder>()
			{
				{
					HdAlarmEventsFileV2Definition.FileDefinition,
					(a, l, m, o, ng, ecg) =>
						new HdAlarmEventsFileWriter(a, l, m, o, ng, ecg)
				},
				{
					HdDiagnosticEventsFile.FileDefinition,
					(a, l, m, o, ng, ecg) =>
						new HdEventsFilesWriter_1(a, l, m, o, ng, ecg)
				},
				{
					HdSystemEventsFile.FileDefinition,
					(a, l, m, o, ng, ecg) =>
						new HdSystemEventsFilesWriter(a, l, m, o, ng, ecg)
				},
				{
					HdUserEventsFile.FileDefinition,
					(a, l, m, o, ng, ecg) =>
						new HdUserEventsFilesWriter(a, l, m, o, ng, ecg)
				}
			};

			HdEventsProvider._fileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, IHdEventsFilesAccess>()
			{
				{ HdAlarmEventsFileV2Definition.FileDefinition.FileContentIdentifier.Identifier, new HdAlarmEventsReader() },
				{ HdDiagnosticEventsFile.FileDefinition.FileContentIdentifier.Identifier, new HdEventsReader_1() },
				{ HdSystemEventsFile.FileDefinition.FileContentIdentifier.Identifier, new HdSystemEventsFilesReaderFactory() },
				{ HdUserEventsFile.FileDefinition.FileContentIdentifier.Identifier, new HdUserEventsFilesReaderFactory() }
			};

			// The same resource manager serves both resource names registered below.
			ResourceManager manager = new ResourceManager(typeof(HdEventsProvider));

			LantariaResourceHelper.RegisterResourceProvider("HdEventsFilesDescription", manager);
			LantariaResourceHelper.RegisterResourceProvider("HdEventsFilesDiagnostics", manager);

			HdEventsProvider.EventsFilesMappingPersistanceManager = new PersistanceManager("HdEventsFilesMapping");
			HdEventsProvider.EventsFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
				HdEventsFilesMapping.PersistanceDefinition);
			HdEventsProvider.EventsFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
				HdFilesMapping.PersistanceDefinition);
			HdEventsProvider.EventsFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
				HdFileMapping.PersistanceDefinition);
			HdEventsProvider.EventsFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
				EntityIdentifier.PersistanceDefinition);
			// Registers the upgrades from EventsMappingUpgrades under the mapping package
			// identifier.
			HdEventsProvider.EventsFilesMappingPersistanceManager.UpgradeManager.RegisterPackageUpgrade(
				HdEventsProvider.HdEventsMappingPackageIdentifier,
				EventsMappingUpgrades.GetPackagesUpgrades());
		}

		/// <summary>
		/// Builds a relative path for a new events file and its variable-size companion from the
		/// current time. Gateway configurations get a subfolder named after the configuration
		/// identifier. Example: a non-gateway Alarm file at revision 2 becomes
		/// Events/Events_Alarm_rev_2_ followed by the date_time_ms stamp and .bin. Its companion is
		/// Events/Events_Alarm_variableSizeData_rev_2_ with the same stamp.
		/// </summary>
		public string GetNewEventsFilesPath(
			LantariaConfigurationIdentifier configurationIdentifier, LantariaEventType eventType, int revision,
			IEnumerable<string> existingFilesOfTheSameEventsGroup, out string variableSizeDataFilePath)
		{
			string fileDate;

			// Loops until the stamped path is not among the existing files. The stamp has
			// millisecond resolution, so a retry gets a new name only once the clock moves on. A
			// null list skips the check, and only the standard path is compared, not the
			// variable-size one.
			do
			{
				DateTime now = LantariaEnvironment.Instance.Now;
				fileDate = now.ToString(FILE_NAME_DATE_TIME_FORMAT);
				if (configurationIdentifier.IsGatewayConfiguration)
				{
					string filePath =
						$"{FOLDER_PATH}/{configurationIdentifier.ConfigurationIdentifier}/Events_{eventType}_rev_{revision}_{fileDate}.bin";
					if (existingFilesOfTheSameEventsGroup?.Contains(filePath) == true)
					{
						//We found an existing path with the exact same time, let's re-try another one
						continue;
					}

					variableSizeDataFilePath =
						$"{FOLDER_PATH}/{configurationIdentifier.ConfigurationIdentifier}/Events_{eventType}_variableSizeData_rev_{revision}_{fileDate}.bin";
					return filePath;
				}
				else
				{
					string filePath = $"{FOLDER_PATH}/Events_{eventType}_rev_{revision}_{fileDate}.bin";
					if (existingFilesOfTheSameEventsGroup != null &&
					    existingFilesOfTheSameEventsGroup.Contains(filePath))
					{
						//We found an existing path with the exact same time, let's re-try another one
						continue;
					}

					variableSizeDataFilePath =
						$"{FOLDER_PATH}/Events_{eventType}_variableSizeData_rev_{revision}_{fileDate}.bin";
					return filePath;
				}
			} while (true);
		}

		/// <summary>
		/// Groups the files of the Events folder using this class's two regular expressions. It is
		/// virtual, so a subclass can supply other parsing.
		/// </summary>
		public virtual Dictionary<LantariaEventType, List<(string FilePath, string VariableLengthDataFilePath, int Revision)>>
			GroupStandardAndVariableSizeFiles(
				IFilesArchive filesArchive) =>
			HdEventsProvider.GroupStandardAndVariableSizeFiles(filesArchive, FOLDER_PATH,
                 (string name, out IHdEventsFileInfo eventFileInfo) =>
                    TryParseFileInformation(name, HdEventsProvider._standardFileRegEx, out eventFileInfo),
                 (string name, out IHdEventsFileInfo eventFileInfo) =>
                    TryParseFileInformation(name, HdEventsProvider._variableSizeFileRegEx, out eventFileInfo));

		public virtual bool TryParseStandardFileInformation(string fileName, out IHdEventsFileInfo eventsFileInfo)
		{
			return TryParseFileInformation(fileName, HdEventsProvider._standardFileRegEx, out eventsFileInfo);
		}

		public virtual bool TryParseVariableSizeFileInformation(string fileName, out IHdEventsFileInfo eventsFileInfo)
		{
			return TryParseFileInformation(fileName, HdEventsProvider._variableSizeFileRegEx, out eventsFileInfo);
		}

		/// <summary>
		/// Resolves the writer in two steps: event type to file definition, then file definition to
		/// builder. filesLock must not be null, and the other arguments are passed to the builder
		/// unchecked.
		/// </summary>
		public static HdEventsFilesWriter CreateWriter(LantariaEventType eventType, IFilesLock filesLock,
			IFilesArchive filesArchive,
			IHdEventsFilesMapping filesMapping, IHdEventsFileOptions eventsFileOptions,
			HdEventsFilesWriter.FileNamesGetter fileNamesGetter, EventEntityCacheGroup eventEntityCacheGroup)
		{
			if (filesLock == null)
			{
				throw new ArgumentNullException(nameof(filesLock));
			}

			if (!AvailableEventFilesDefinitionByEventType.TryGetValue(eventType, out IHdEventsFileDefinition format))
			{
				throw new ArgumentException("This type of event is not recognized!", nameof(eventType));
			}

			// Fails only if a definition lacks a builder; with the tables as built, all four event
			// types have one.
			if (!FilesWriterByEventType.TryGetValue(format, out HdEventsFilesWriterBuilder filesWriterBuilder))
			{
				throw new ArgumentException("This type of event is not recognized!", nameof(eventType));
			}

			return filesWriterBuilder(filesArchive, filesLock, filesMapping, eventsFileOptions, fileNamesGetter,
				eventEntityCacheGroup);
		}

		/// <summary>
		/// Turns the event entities to be touched into the lock identifiers of their event types.
		/// </summary>
		public static IEnumerable<EventLockIdentifier> GetLockIdentifiers(
			EventEntityCacheGroup eventEntityCacheGroup,
			IEnumerable<ILantariaEventEntityIdentifier> entityIdentifiers)
		{
			//If no filters are applied, we lock all the message types
			if (entityIdentifiers == null)
			{
				return new[]
				{
					EventLockIdentifier.SystemInstance, EventLockIdentifier.UserInstance,
					EventLockIdentifier.AlarmInstance,
					EventLockIdentifier.DataDiagnosticInstance
				};
			}

			// Each event type appears once, however many entities share it. An empty list of
			// identifiers gives an empty result, and identifiers not found in the active
			// configuration add nothing.
			HashSet<LantariaEventType> eventType = new HashSet<LantariaEventType>();

			foreach (ILantariaEventEntityIdentifier identifier in entityIdentifiers)
			{
				if (eventEntityCacheGroup.TryGetEntityFromActiveConfiguration(identifier.DefinitionId,
					    identifier.ConfigurationNodeId,
					    out ILantariaEventEntity entity, out _))
				{
					eventType.Add(entity.Type);
				}
			}

			// Any event type without a lock identifier makes GetLockIdentifier throw.
			return eventType.Distinct().Select(GetLockIdentifier).ToArray();
		}

		/// <summary>
		/// Returns one shared lock instance per event type; any other value throws.
		/// </summary>
		public static EventLockIdentifier GetLockIdentifier(LantariaEventType lantariaEventType)
		{
			switch (lantariaEventType)
			{
				case LantariaEventType.SystemGenerated:
					return EventLockIdentifier.SystemInstance;
				case LantariaEventType.UserGenerated:
					return EventLockIdentifier.UserInstance;
				case LantariaEventType.Alarm:
					return EventLockIdentifier.AlarmInstance;
				case LantariaEventType.DataDiagnostic:
					return EventLockIdentifier.DataDiagnosticInstance;
				default:
					throw new ArgumentOutOfRangeException("Unrecognized event type", lantariaEventType, null);
			}
		}

		/// <summary>
		/// Finds the builder by scanning the writer table for a definition whose content identifier
		/// equals fileTypeIdentifier, and the first match wins. In this overload the options
		/// parameter comes before the mapping, unlike the event-type overload.
		/// </summary>
		public static HdEventsFilesWriter CreateWriter(
			Guid fileTypeIdentifier, IFilesLock filesLock, IFilesArchive filesArchive,
			IHdEventsFileOptions eventsFileOptions,
			IHdEventsFilesMapping filesMapping, HdEventsFilesWriter.FileNamesGetter fileNamesGetter,
			EventEntityCacheGroup eventEntityCacheGroup)
		{
			if (filesLock == null)
			{
				throw new ArgumentNullException(nameof(filesLock));
			}

			var writerBuilder = FilesWriterByEventType
				.Where(w => w.Key.FileContentIdentifier.Identifier.Equals(fileTypeIdentifier))
				.Select(w => w.Value)
				.FirstOrDefault();

			// With no match, FirstOrDefault leaves the delegate null.
			if (writerBuilder == null)
				throw new ArgumentException("This type of file is not recognized!", nameof(fileTypeIdentifier));

			return writerBuilder(filesArchive, filesLock, filesMapping, eventsFileOptions, fileNamesGetter,
				eventEntityCacheGroup);
		}

		/// <summary>
		/// Creates only the top-level Events folder; gateway subfolders are not created here.
		/// </summary>
		public virtual void CreateFolderIfNeeded(IFilesArchive filesArchive)
		{
			filesArchive.CreateDirectory(HdEventsProvider.FOLDER_PATH);
		}

		/// <summary>
		/// Throws ArgumentException for an identifier that is not in the reader table.
		/// </summary>
		internal static IHdEventsFilesAccess GetFileReaderBuilder(Guid fileType)
		{
			if (!HdEventsProvider._fileReaderBuilderByFileContentIdentifier.TryGetValue(fileType,
				    out IHdEventsFilesAccess builder))
			{
				throw new ArgumentException("This file format is not recognized!", nameof(fileType));
			}

			return builder;
		}

		/// <summary>
		/// Pairs each standard file with the variable-size file whose parsed info is an equal
		/// dictionary key, then groups the pairs by event type. Either path of a pair may be null.
		/// Example: Events_Alarm_rev_2_T.bin and Events_Alarm_variableSizeData_rev_2_T.bin, both
		/// with stamp T, give one Alarm entry holding both paths and revision 2.
		/// </summary>
		protected static Dictionary<LantariaEventType, List<(string FilePath, string VariableLengthDataFilePath, int Revision)>>
			GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive, string folder,
				FileInformationParser standardFileInformationParser,
				FileInformationParser variableSizeInformationParser)
		{
			IEnumerable<string> allFiles = filesArchive.GetFilesList(folder, false);
			var standardAndVariableSizeFiles =
				new Dictionary<IHdEventsFileInfo, (string EventPath, string VariableLengthDataPath, int Revision)>();
			// Names are sorted first, so pairing follows the sorted order.
			foreach (var file in allFiles.OrderBy(f => f))
			{
				IHdEventsFileInfo eventFileInfo;
				if (standardFileInformationParser(file, out eventFileInfo))
				{
					// If the variable-size file came first, its path and revision are kept and
					// this path is added. A second standard file with equal info replaces the
					// earlier standard path.
					if (standardAndVariableSizeFiles.TryGetValue(eventFileInfo, out var otherVariableFile))
					{
						standardAndVariableSizeFiles[eventFileInfo] =
							(file, otherVariableFile.VariableLengthDataPath, otherVariableFile.Revision);
					}
					else
					{
						standardAndVariableSizeFiles[eventFileInfo] =
							(file, null, eventFileInfo.ConfigurationRevision);
					}
				}
				else if (variableSizeInformationParser(file, out eventFileInfo))
				{
					// Mirrors the standard branch: the revision is kept from whichever file of the
					// pair was seen first.
					if (standardAndVariableSizeFiles.TryGetValue(eventFileInfo, out var otherEventFile))
					{
						standardAndVariableSizeFiles[eventFileInfo] =
							(otherEventFile.EventPath, file, otherEventFile.Revision);
					}
					else
					{
						standardAndVariableSizeFiles[eventFileInfo] =
							(null, file, eventFileInfo.ConfigurationRevision);
					}
				}
				else
				{
					// Unrecognized names are logged and left out of the result.
					_logger.Error("File has not been recognized! [Name: {0}]", file);
				}
			}

			var eventFilesPathsGroupedByType
				= new Dictionary<LantariaEventType, List<(string FilePath, string VariableLengthDataFilePath, int Revision)>>(
					standardAndVariableSizeFiles.Count);
			foreach (KeyValuePair<IHdEventsFileInfo, (string EventPath, string VariableLengthDataPath, int Revision)>
			         pair in
			         standardAndVariableSizeFiles)
			{
				// A list is created the first time an event type is seen.
				if (!eventFilesPathsGroupedByType.TryGetValue(pair.Key.EventType,
					    out List<(string FilePath, string VariableLengthDataFilePath, int Revision)> eventFilePathsList))
				{
					eventFilePathsList = new List<(string FilePath, string VariableLengthDataFilePath, int Revision)>();
					eventFilesPathsGroupedByType.Add(pair.Key.EventType, eventFilePathsList);
				}

				eventFilePathsList.Add(pair.Value);
			}

			return eventFilesPathsGroupedByType;
		}

		/// <summary>
		/// Returns false with null info in four cases: the name doesn't match, the type capture
		/// isn't a LantariaEventType name, the revision isn't an int, or the stamp isn't a valid
		/// date.
		/// </summary>
		protected bool TryParseFileInformation(string fileName, Regex regex, out IHdEventsFileInfo eventFileInfo)
		{
			if (!regex.IsMatch(fileName))
			{
				eventFileInfo = null;
				return false;
			}

			MatchCollection matches = regex.Matches(fileName);
			// Six groups means the whole match plus the five captures. Example: a name ending in
			// Events_Alarm_rev_4_ followed by a stamp gives type Alarm and revision 4.
			if (matches.Count == 1 && matches[0].Groups.Count == 6 &&
			    Enum.TryParse<LantariaEventType>(matches[0].Groups[1].Value, out var eventType) &&
			    int.TryParse(matches[0].Groups[2].Value, out var revision))
			{
				string      dateTimeString =
					$"{matches[0].Groups[3].Value}_{matches[0].Groups[4].Value}_{matches[0].Groups[5].Value}"; //Format is yyyyMMdd_HHmmss_fff
				// AssumeUniversal reads the stamp as UTC but returns it converted to local time.
				// ToUniversalTime then brings it back to the written UTC value with UTC kind.
				if (DateTime.TryParseExact(dateTimeString, HdEventsProvider.FILE_NAME_DATE_TIME_FORMAT,
					LantariaCultureInfo.CurrentCulture,
					DateTimeStyles.AssumeUniversal, out var date))
				{
					date = date.ToUniversalTime();
					eventFileInfo = new HdEventsFileInfo(eventType, revision, date);
					return true;
				}
				else
				{
					HdEventsProvider._logger.Error(
						string.Format("File name has not been recognized as it does not contain a valid date.[Name: {0}, DateTimeFormat: {1}]",
							dateTimeString, HdEventsProvider.FILE_NAME_DATE_TIME_FORMAT), Array.Empty<object>());
					eventFileInfo = null;
					return false;
				}
			}

			eventFileInfo = null;

			return false;
		}
	}
}
