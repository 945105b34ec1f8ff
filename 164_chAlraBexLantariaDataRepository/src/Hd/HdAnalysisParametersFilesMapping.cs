/*
 * Keeps a lock-guarded map from configuration node id to the HdFileMapping that describes that
 * node's data file, and can rebuild or persist that map. The full constructor creates the archive
 * folder and asks the injected getter for each node's file names. It then opens each standard
 * file, reads its header, and stores a mapping built from the header's type, version and revision.
 * Later calls add, find, remove or retime entries, and SaveModifications hands the whole object to
 * FilesMappingPersister. The static PersistanceDefinition exposes the dictionary, so a persistence
 * layer can rebuild an instance through the parameterless constructor.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
	using ch.AlraBex.Lantaria.Persistance.Definitions;
	using System.Collections.Generic;
	using System.Linq;
	using ch.AlraBex.Lantaria.DataRepository.Hd.AnalysisParametersAccess.FilesAccess;
	using AlraBex.Lantaria.ObjectDefinition;

	public class HdAnalysisParametersFilesMapping : IDefinedObject, IDefinitionCapableObject, IHdAnalysisParametersFilesMapping
	{
		/// <summary>
		/// Runs before any files are scanned, so the folder exists when InitializeDataFilesMapping
		/// opens files. Both delegates stay null on instances made by the parameterless
		/// constructor.
		/// </summary>
		private readonly Action<IFilesArchive>                                 _filesMappingFolderCreator;
		private readonly Func<IFilesArchive, IEnumerable<HdAnalysisParametersFileInfo>> _standardAndVariableSizeFilesGetter;

		/// <summary>
		/// Must be set before SaveModifications is called, which throws otherwise; neither
		/// constructor assigns it.
		/// </summary>
		public Action<IFilesArchive, HdAnalysisParametersFilesMapping> FilesMappingPersister { get; set; }
		public IFilesArchive                                           FilesArchive         { get; set; }

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Returns an array copied under the lock, so callers can enumerate it while other threads
		/// change the dictionary.
		/// </summary>
		public IEnumerable<IHdFileMapping> FileMappings
		{
			get
			{
				lock (_filesMappingByConfigurationNodeId)
				{
					return _filesMappingByConfigurationNodeId.Values.ToArray();
				}
			}
		}

		/// <summary>
		/// Built in the static constructor. Its single dictionary property reads, adds to and
		/// removes from _filesMappingByConfigurationNodeId directly, without the lock that the
		/// instance methods take.
		/// </summary>
		public static PersistedElementDefinition<HdAnalysisParametersFilesMapping> PersistanceDefinition;

		private static readonly Logger _logger;

		/// <summary>
		/// Also serves as the lock object for the instance methods. InitializeDataFilesMapping
		/// writes to it without locking because it runs inside the constructor.
		/// </summary>
		private readonly Dictionary<Guid, HdFileMapping> _filesMappingByConfigurationNodeId = new Dictionary<Guid, HdFileMapping>();

		static HdAnalysisParametersFilesMapping()
		{
			var propertyDefinitions = new IPropertyDefinition<HdAnalysisParametersFilesMapping>[]
			{
				new DictionaryDefinition<HdAnalysisParametersFilesMapping, Guid, HdFileMapping>("FilesMappingByConfigurationNodeId",
				                                                                                m => m._filesMappingByConfigurationNodeId,
				                                                                                (m, k, v) => m._filesMappingByConfigurationNodeId.Add(k, v),
				                                                                                (n, k) => n._filesMappingByConfigurationNodeId.Remove(k))
			};

			PersistanceDefinition = new PersistedElementDefinition<HdAnalysisParametersFilesMapping>("HdAnalysisParametersFilesMapping",
			                                                                                         propertyDefinitions,
			                                                                                         () => new HdAnalysisParametersFilesMapping(),
			                                                                                         null,
			                                                                                         null);

			_logger = LoggerProvider.GetLogger("AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesMapping");
		}

		/// <summary>
		/// Used by the persistence factory in PersistanceDefinition. No folder is created, no files
		/// are scanned, and FilesArchive stays null until it is assigned.
		/// </summary>
		public HdAnalysisParametersFilesMapping()
		{
		}

		public HdAnalysisParametersFilesMapping(IFilesArchive filesArchive,
		                                        Action<IFilesArchive> filesMappingFolderCreator,
		                                        Func<IFilesArchive, IEnumerable<HdAnalysisParametersFileInfo>> standardAndVariableSizeFilesGetter)
		{
			_filesMappingFolderCreator      = filesMappingFolderCreator      ?? throw new ArgumentNullException(nameof(filesMappingFolderCreator));
			_standardAndVariableSizeFilesGetter = standardAndVariableSizeFilesGetter ?? throw new ArgumentNullException(nameof(standardAndVariableSizeFilesGetter));
			FilesArchive                        = filesArchive                   ?? throw new ArgumentNullException(nameof(filesArchive));

			InitializeDataFilesMapping();
		}

		/// <summary>
		/// Both ends of the time range get the same timestamp, so the mapping then covers a single
		/// instant; no lock is taken. Any other IHdFileMapping implementation throws
		/// ArgumentException.
		/// </summary>
		public void SetMappingInformation(IHdFileMapping fileMapping,
		                                  Guid           configurationNodeId,
		                                  DateTime       timeStamp)
		{
			if (!(fileMapping is HdFileMapping concreteFileMapping))
			{
				throw new ArgumentException("fileMapping is not HdFileMapping!", nameof(fileMapping));
			}

			concreteFileMapping.TimeRangeFrom = timeStamp;
			concreteFileMapping.TimeRangeTo   = timeStamp;
		}

		public void RemoveMappingInformation(IHdFileMapping fileMapping)
		{
			if (!(fileMapping is HdFileMapping concreteFileMapping))
			{
				throw new ArgumentException("fileInformation is not HdFileMapping!", nameof(fileMapping));
			}

			concreteFileMapping.ResetFromTo();
		}

		/// <summary>
		/// Matches on FileTypeIdentifier and removes repeats using HdFileMapping's equality.
		/// Returns false when no mapping has that type; the out value is then an empty array, not
		/// null.
		/// </summary>
		public Boolean TryGetFilesMappings(Guid fileTypeIdentifier, out IEnumerable<IHdFileMapping> fileMappings)
		{
			lock (_filesMappingByConfigurationNodeId)
			{
				// The query is evaluated into a copy while the lock is held, so Any() here and the
				// caller both enumerate that copy.
				fileMappings = _filesMappingByConfigurationNodeId.Select(p => p.Value)
				                                                 .Where(m => m.FileTypeIdentifier.Equals(fileTypeIdentifier))
				                                                 .Distinct()
				                                                 .ToArray();
			}

			return fileMappings.Any();
		}

		/// <summary>
		/// A direct key lookup; on a miss the out value is null.
		/// </summary>
		public Boolean TryGetFileMappings(Guid configurationNodeId, out IHdFileMapping fileMapping)
		{
			lock (_filesMappingByConfigurationNodeId)
			{
				if (_filesMappingByConfigurationNodeId.TryGetValue(configurationNodeId, out HdFileMapping tmp))
				{
					fileMapping = tmp;
					return true;
				}
			}

			fileMapping = null;
			return false;
		}

		/// <summary>
		/// Removing an unknown id does nothing.
		/// </summary>
		public void RemoveMapping(Guid configurationNodeId)
		{
			lock (_filesMappingByConfigurationNodeId)
			{
				_filesMappingByConfigurationNodeId.Remove(configurationNodeId);
			}
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the node id already has a mapping, so an
		/// existing entry must be removed first. Type and version come from the definition rather
		/// than from a file header, and no revision is passed.
		/// </summary>
		public IHdFileMapping CreateFileMapping(Guid                        configurationNodeId,
		                                        String                      filePath,
		                                        IHdAnalysisParametersFileDefinition fileDefinition,
		                                        String                      variableSizeDataFilePath)
		{
			var mapping = new HdFileMapping(filePath,
			                                fileDefinition.FileContentIdentifier.Identifier,
			                                fileDefinition.CurrentFileVersion,
			                                variableSizeDataFilePath);

			lock (_filesMappingByConfigurationNodeId)
			{
				_filesMappingByConfigurationNodeId.Add(configurationNodeId, mapping);
			}

			return mapping;
		}

		/// <summary>
		/// Scans every entry with Equals, so the cost grows with the map. A miss yields the default
		/// pair (empty Guid key, null value), which the field-wise comparison detects; the out
		/// value is then Guid.Empty.
		/// </summary>
		public Boolean TryGetConfigurationNodeId(IHdFileMapping fileMapping, out Guid configurationNodeId)
		{
			lock (_filesMappingByConfigurationNodeId)
			{
				KeyValuePair<Guid, HdFileMapping> keyValuePair = _filesMappingByConfigurationNodeId.FirstOrDefault(p => p.Value.Equals(fileMapping));
				if (!Equals(keyValuePair, default(KeyValuePair<Guid, HdFileMapping>)))
				{
					configurationNodeId = keyValuePair.Key;
					return true;
				}
			}

			configurationNodeId = Guid.Empty;
			return false;
		}

		/// <summary>
		/// Both preconditions throw. Any exception from the persister itself is only logged, so a
		/// caller cannot tell a failed save from a successful one.
		/// </summary>
		public void SaveModifications()
		{
			if (FilesMappingPersister == null)
			{
				throw new InvalidOperationException("FilesMappingPersister not defined!");
			}

			if (FilesArchive == null)
			{
				throw new InvalidOperationException("FilesArchive not defined!");
			}
			
			try
			{
				FilesMappingPersister(FilesArchive, this);
			}
			catch (Exception exception)
			{
				_logger.Error(exception, $"Unable to save timed archive files mapping!");
			}
		}

		/// <summary>
		/// A file with no name, one that cannot be opened, or one whose header cannot be read is
		/// logged and skipped, so the map may hold fewer entries than the getter returned.
		/// Assigning through the indexer means a repeated node id keeps the last file read.
		/// </summary>
		private void InitializeDataFilesMapping()
		{
			_logger.Debug("Initialize data files mapping...");
			_filesMappingFolderCreator(FilesArchive);

			IEnumerable<HdAnalysisParametersFileInfo> standardFiles = _standardAndVariableSizeFilesGetter(FilesArchive);

			foreach (HdAnalysisParametersFileInfo fileInfo in standardFiles)
			{
				if (String.IsNullOrEmpty(fileInfo.StandardFileName))
				{
					_logger.Warning("StandardFileName '{0}' is null or empty!", fileInfo.StandardFileName);
					continue;
				}

				if (!FilesArchive.TryOpenFile(fileInfo.StandardFileName, out System.IO.Stream stream, out FileArchiveStreamMode mode, true, FileArchiveStreamMode.SafeFinalizerFileStream))
				{
					_logger.Error("Unable to open existing file in archive: '{0}'", fileInfo.StandardFileName);
					continue;
				}

				HdAnalysisParametersHeader fileHeader;
				// Disposing the BinaryReader also closes the archive stream, including on the
				// continue path, so no file stays open after its header is read.
				using (var binaryReader = new System.IO.BinaryReader(stream))
				{
					if (!HdAnalysisParametersFileHeaderInformation.TryReadHeader(binaryReader, out fileHeader))
					{
						_logger.Error("Unable to read file header information. Will skip file '{0}'!", fileInfo.StandardFileName);
						continue;
					}
				}

				// Chooses the HdFileMapping overload that also records the variable-size file
				// name.
				if (fileInfo.HasVariableSizeFile)
				{
					_filesMappingByConfigurationNodeId[fileInfo.ConfigurationNodeId] = new HdFileMapping(fileInfo.StandardFileName,
					                                                                                        fileHeader.FileTypeIdentifier,
					                                                                                        fileHeader.FileVersion,
					                                                                                        fileInfo.VariableSizeFileName,
					                                                                                        fileHeader.Revision);
				}
				else
				{
					_filesMappingByConfigurationNodeId[fileInfo.ConfigurationNodeId] = new HdFileMapping(fileInfo.StandardFileName,
					                                                                                        fileHeader.FileTypeIdentifier,
					                                                                                        fileHeader.FileVersion,
					                                                                                        fileHeader.Revision);
				}

				_logger.Trace("Data file '{0}' mapping initialized.", fileInfo.StandardFileName);
			}
		}
	}
}
