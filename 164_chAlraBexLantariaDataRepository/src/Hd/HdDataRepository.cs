using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Properties;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using Resources = ch.AlraBex.Lantaria.DataRepository.Hd.Properties.Resources;
	/// <summary>
	/// Base for a file-archive repository. Derived types supply the archive, the typed accesses and
	/// the cache groups, while this class owns version checking, the updater list and the creation
	/// of update workers.
	/// </summary>
	public abstract class HdDataRepository<TAnalysisParametersAccess, TConfigurationAccess, TDataAccess, TEventsAccess, TGeneralInformationsAccess, TIdentifier, TStatesAccess>
		: IHdDataRepository
		where TAnalysisParametersAccess : IHdAnalysisParametersAccess
		where TConfigurationAccess : IHdConfigurationAccess
		where TDataAccess : IHdDataAccess
		where TEventsAccess : IHdEventsAccess
		where TGeneralInformationsAccess : IGeneralInformationsAccess
		where TIdentifier : IHdDataRepositoryIdentifier
		where TStatesAccess : IHdStatesAccess
	{
		#region Protected Fields

		/// <summary>
		/// Header sizes and the common row part are byte counts passed to the file updaters.
		/// Changing them changes how existing v1 files are read during an upgrade.
		/// </summary>
		private const int EVENT_HEADER_SIZE = 44;
		private const int ANALYSIS_PARAMETERS_HEADER_SIZE = 24;
		private const int COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART = 48;
		private const string DATA_REPOSITORY_VERSION_FILE_NAME = "Version";
		private readonly List<HdDataRepositoryUpdaterBackgroundWorker> _createdUpdaterBackgroundWorkers = new List<HdDataRepositoryUpdaterBackgroundWorker>();


		/// <summary>
		/// Updaters offered to every update worker. Derived types can append to this list through
		/// RegisterUpdaters, so a new updater only needs to be added here or registered there. The
		/// worker receives a copy of the list, not the list itself.
		/// </summary>
		private readonly List<IHdDataRepositoryUpdater> _dataRepositoryUpdaters = new List<IHdDataRepositoryUpdater>
		{
			new HdDataRepositoryStructuralUpdaterV20To21(),                    // 2.0 -> 2.1
			new HdDataRepositoryStructuralUpdaterV20To21_Events(),             // 2.0 -> 2.1 Events
			new HdDataRepositoryStructuralUpdaterV24To30(),
			new HdDataRepositoryStructuralUpdaterV22ToV23(),
			new HdDataRepositoryStructuralUpdaterV23ToV30(), // V2.3 -> V3.0

			new GenericHdRepositoryUpdaterForStatesFilesV1ToV2(HdStatesFileDefinition.FileDefinition.FileContentIdentifier),
			new GenericHdRepositoryUpdaterForStatesFilesV2ToV3(HdStatesFileDefinition.FileDefinition.FileContentIdentifier),

			new GenericHdRepositoryUpdaterForEventsFilesV1ToV2(HdAlarmEventsFileV2Definition.FileDefinition.FileContentIdentifier, EVENT_HEADER_SIZE, 2),
			new GenericHdRepositoryUpdaterForEventsFilesV1ToV2(global::HdUserEventsFile.FileDefinition.FileContentIdentifier, EVENT_HEADER_SIZE, 2),
			new GenericHdRepositoryUpdaterForEventsFilesV1ToV2(global::HdSystemEventsFile.FileDefinition.FileContentIdentifier, EVENT_HEADER_SIZE, 0),

			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdCartesianPairAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				ANALYSIS_PARAMETERS_HEADER_SIZE,
				COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART + 8),

			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdFrequencyLineAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				ANALYSIS_PARAMETERS_HEADER_SIZE,
				COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART + 8),
			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdOrbitAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				ANALYSIS_PARAMETERS_HEADER_SIZE,
				COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART + 8),
			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdPhasorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				ANALYSIS_PARAMETERS_HEADER_SIZE,
				COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART + 12),
			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdScalarAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				ANALYSIS_PARAMETERS_HEADER_SIZE,
				COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART + 4),
			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdaSpectrumAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				ANALYSIS_PARAMETERS_HEADER_SIZE,
				COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART + 9),
			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdaVectorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				24,
				56),
			new GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(
				new Version(1, 0), new Version(2, 0),
				HdWaveformAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier,
				ANALYSIS_PARAMETERS_HEADER_SIZE,
				COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART + 8),

			new GenericHdRepositoryUpdaterForAnalysisParametersFilesV2ToV3(HdOrbitAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier),
			new GenericHdRepositoryUpdaterForAnalysisParametersFilesV2ToV3(HdWaveformAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier),

			new HdDataRepositoryUpdaterV10ToV11(),
			new StructuralUpdaterV11ToV20(),
			new HdUpdater_V1_1_To_V2_0_Group(),
			new HdRepository6to7UpdaterXMSHD3100(),
		};

		/// <summary>
		/// Refreshed by every CheckDataRepositoryVersion call. It stays null until the first call,
		/// so GetBackgroundWorkerUpdater and IsUpdateRequired always run that check before reading
		/// it.
		/// </summary>
		private IEnumerable<IHdDataRepositoryUpdaterDescriptor> _dataRepositoryUpdaterDescriptors;

		private bool _isDataRepositoryTooRecent;
		/// <summary>
		/// -1 is never a real revision, so the first active configuration always passes the change
		/// test in HandleConfigurationChange.
		/// </summary>
		private int _lastActiveConfigurationRevision = -1;

		private readonly Logger _logger = LoggerProvider.GetLogger("LANTARIA.HdDataRepository");

		#endregion

		#region Public Events

		/// <summary>
		///     Occurs when the size of the repository is about to be too big for the limit of the host file system. (Warning at 90%
		///     full)
		/// </summary>
		public abstract event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

		#endregion

		#region Public Properties

		/// <summary>
		///     The version of the current HdData.
		/// </summary>
		public abstract Version CurrentHdVersion { get; }

		public abstract IFilesAccess FilesAccess { get; }

		public abstract IFilesArchive FilesArchive { get; }

		public abstract TAnalysisParametersAccess AnalysisParametersAccess { get; }

		public abstract TConfigurationAccess ConfigurationAccess { get; }

		public abstract TDataAccess DataAccess { get; }

		public abstract TEventsAccess EventsAccess { get; }

		public abstract TGeneralInformationsAccess GeneralInformationsAccess { get; }

		public abstract TIdentifier Identifier { get; }

		public abstract TStatesAccess StatesAccess { get; }

		#endregion
		#region Protected Properties

		protected abstract DataEntityCacheGroup DataEntityCacheGroup { get; }
		protected abstract EventEntityCacheGroup EventEntityCacheGroup { get; }
		protected abstract StateEntityCacheGroup StateEntityCacheGroup { get; }

		/// <summary>
		///     Gets or sets a value indicating whether this instance is data repository up to date.
		/// </summary>
		/// <value>
		///     <c>true</c> if this instance is data repository up to date; otherwise, <c>false</c>.
		/// </value>
		protected abstract bool IsDataRepositoryUpToDate { get; set; }

		#endregion

		#region Public Methods

		public abstract void Dispose();

		#endregion

		#region Protected Methods

		protected abstract void PrepareRepositoryForUpdate();
		protected abstract void FinalizeUpdateOfRepository();
		protected abstract void ResetFileMappings();

		#endregion

		#region IHdDataRepository

		/// <summary>
		///     The version of the current HdData.
		/// </summary>
		public Version DataRepositoryVersion
		{
			get
			{
				Stream stream;
				FileArchiveStreamMode mode;
				// A missing Version file counts as 1.0, the oldest format, so an archive with no
				// version file always gets an upgrade descriptor.
				if (FilesArchive.TryOpenFile(DATA_REPOSITORY_VERSION_FILE_NAME, out stream, out mode))
				{
					using (stream)
					using (TextReader textReader = new StreamReader(stream))
					{
						string stringVersion = textReader.ReadLine();
						Version version;
						// Only the first line is parsed. An empty file (null line) and unparsable
						// text both throw, instead of falling back to 1.0.
						if (null == stringVersion || !Version.TryParse(stringVersion, out version))
						{
							throw new InvalidVersionException(Resources.HdDataRepository_InvalidVersionMessage);
						}

						return version;
					}
				}

				return new Version(1, 0);
			}

            set
            {
                using (var stream = new MemoryStream())
                {
                    using (TextWriter textWriter = new StreamWriter(stream))
                    {
                        // Only major.minor is written, e.g. 3.0 becomes "3.0". A build or revision
                        // part in the value is dropped, so reading back gives a two-part Version.
                        textWriter.Write(value.ToString(2));
                        // Flush before handing the stream to the archive, otherwise the writer's
                        // buffered text would not yet be in the memory stream.
                        textWriter.Flush();

                        FilesArchive.SetFile(DATA_REPOSITORY_VERSION_FILE_NAME, stream, false);
                    }
                }
            }
		}

		#endregion

		#region IDataRepository

		/// <summary>
		///     Gets the analysis parameters access to the repository corresponding to the <see cref="CurrentHdVersion" />.
		/// </summary>
		/// <value>
		///     The analysis parameters access.
		/// </value>
		IAnalysisParametersAccess IDataRepository.AnalysisParametersAccess => AnalysisParametersAccess;

		/// <summary>
		///     Gets the configuration access to the repository corresponding to the <see cref="CurrentHdVersion" />.
		/// </summary>
		/// <value>
		///     The configuration access.
		/// </value>
		IConfigurationAccess IDataRepository.ConfigurationAccess => ConfigurationAccess;

		/// <summary>
		///     Gets the data access to the repository corresponding to the <see cref="CurrentHdVersion" />.
		/// </summary>
		/// <value>
		///     The data access.
		/// </value>
		IDataAccess IDataRepository.DataAccess => DataAccess;

		/// <summary>
		///     Gets the events access to the repository corresponding to the <see cref="CurrentHdVersion" />.
		/// </summary>
		/// <value>
		///     The events access.
		/// </value>
		IEventsAccess IDataRepository.EventsAccess => EventsAccess;

		/// <summary>
		///     Gets the general informations access to the repository corresponding to the <see cref="CurrentHdVersion" />.
		/// </summary>
		/// <value>
		///     The general informations access.
		/// </value>
		IGeneralInformationsAccess IDataRepository.GeneralInformationsAccess => GeneralInformationsAccess;

		/// <summary>
		///     Gets the identifier repository corresponding to the file path of the data repository.
		/// </summary>
		/// <value>
		///     The identifier.
		/// </value>
		IDataRepositoryIdentifier IDataRepository.Identifier => Identifier;

		/// <summary>
		///     Gets the states access to the repository corresponding to the <see cref="CurrentHdVersion" />.
		/// </summary>
		/// <value>
		///     The states access.
		/// </value>
		IStatesAccess IDataRepository.StatesAccess => StatesAccess;

		IHdAnalysisParametersAccess IHdDataRepository.AnalysisParametersAccess => AnalysisParametersAccess;

		IHdConfigurationAccess IHdDataRepository.ConfigurationAccess => ConfigurationAccess;

		IHdDataAccess IHdDataRepository.DataAccess => DataAccess;

		IHdEventsAccess IHdDataRepository.EventsAccess => EventsAccess;

		IHdDataRepositoryIdentifier IHdDataRepository.Identifier => Identifier;

		IHdStatesAccess IHdDataRepository.StatesAccess => StatesAccess;

		/// <summary>
		///     Gets or sets the time to wait between fluching the database (milliseconds).
		/// </summary>
		/// <value>
		///     The time to wait between file flush (milliseconds).
		/// </value>
		public int TimeToWaitBetweenFileFlush
		{
			// These delegate to HdFilesFlushManager, so a setting made through one repository
			// instance affects the manager shared by others too.
			get => HdFilesFlushManager.WaitTimeBetweenFlushInMs;
            set => HdFilesFlushManager.WaitTimeBetweenFlushInMs = value;
        }

		public int TimeToWaitBetweenFileFlushCycle
		{
			get => HdFilesFlushManager.WaitTimeBetweenFlushCycleInMs;
            set => HdFilesFlushManager.WaitTimeBetweenFlushCycleInMs = value;
        }

		/// <summary>
		/// Recomputes the descriptors so the worker gets the current state of the archive. Each
		/// worker is tracked so ClearUpdaterWorkers can dispose it later.
		/// </summary>
		public IDataRepositoryUpdateBackgroundWorker GetBackgroundWorkerUpdater()
		{
			CheckDataRepositoryVersion();
			var updaters = new List<IHdDataRepositoryUpdater>();
			GetUpdaters(updaters);

			var worker = new HdDataRepositoryUpdaterBackgroundWorker(this, _dataRepositoryUpdaterDescriptors, updaters);
			worker.PreparingDataRepositoryUpdate += WorkerOnPreparingDataRepositoryUpdate;
			worker.FinalizingDataRepositoryUpdate += WorkerOnFinalizingDataRepositoryUpdate;
			// The completion handler unsubscribes all three handlers so a finished worker no
			// longer calls back into this repository. The worker stays in the tracking list until
			// ClearUpdaterWorkers runs.
			worker.RunWorkerCompleted += OnUpdateWorkerCompleted;
			_createdUpdaterBackgroundWorkers.Add(worker);
			return worker;
		}

		public virtual void ForceFlush()
		{
			HdFilesFlushManager.ForceFlush();
		}

		/// <summary>
		///     Determines whether the update of the hd data repository is required and retrieves the descriptors of the updates if
		///     needed.
		/// </summary>
		/// <param name="updateDescriptors">The update descriptors.</param>
		/// <param name="isDataRepositoryTooRecent"></param>
		/// <returns>
		///     <c>true</c> if an update is required; otherwise, <c>false</c>.
		/// </returns>
		public bool IsUpdateRequired(out IEnumerable<IDataRepositoryUpdaterDescriptor> updateDescriptors, out bool isDataRepositoryTooRecent)
		{
			// Reads the archive on every call, which can throw IOException or
			// InvalidVersionException. The out values are snapshots taken at this call.
			CheckDataRepositoryVersion();
			updateDescriptors = _dataRepositoryUpdaterDescriptors;
			isDataRepositoryTooRecent = _isDataRepositoryTooRecent;

			// Too-recent data alone leaves the descriptor list empty, so the result can be false
			// while isDataRepositoryTooRecent is true. Callers must check both values.
			return !IsDataRepositoryUpToDate;
		}

		/// <summary>
		///     Attempts to retrieve the activation date of the earliest configuration from the file archive.
		/// </summary>
		/// <param name="firstActivation">The first activation date.</param>
		/// <returns>
		///     <c>true</c> if a configuration is present in the archive and the activation date is sucessfully retrieved;
		///     otherwise, <c>false</c>.
		/// </returns>
		public bool TryGetActivationDateOfEarliestConfiguration(out DateTime firstActivation)
		{
			firstActivation = default;

			// get the minimum revision from a config reader.
			IConfigurationReader configurationReader = ConfigurationAccess.GetReader();
			if (null == configurationReader)
			{
				return false;
			}

			IEnumerable<int> revisions = configurationReader.GetRevisions();
			if (!revisions.Any())
			{
				return false;
			}

			// The lowest revision number is taken as the earliest configuration. Activation dates
			// are not compared.
			var minRevision = revisions.Min();

			ConfigurationInformation configurationInformation;
			if (configurationReader.TryGetConfigurationInformation(minRevision, out configurationInformation))
			{
				firstActivation = configurationInformation.ActivationDate;
				// A default date is logged but still returned as success.
				if (firstActivation == default)
				{
					_logger.Error("The activation date is default!");
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Reads every revision only for the side effect of throwing if the configuration data
		/// cannot be read. The result is discarded.
		/// </summary>
		public void CheckIfCorrupted()
		{
			this.ConfigurationAccess.GetReader().GetRevisions();
		}

		/// <summary>
		///     Attempts to get the range of the repository.
		/// </summary>
		/// <param name="timeRange">The time range.</param>
		/// <returns>
		///     <c>True</c> if the range is sucessfully retrieved; otherwise <c>False</c>.
		/// </returns>
		public bool TryGetRange(out TimeRange timeRange)
		{
			// Starting at the opposite extremes makes the first range found replace both bounds.
			// For example, data 10–20 and events 5–15 merge to 5–20.
			var foundRange = false;

			var minimum = DateTime.MaxValue;
			var maximum = DateTime.MinValue;

			if (DataAccess.TryGetDataRange(out timeRange))
			{
				if (timeRange.Min < minimum)
				{
					minimum = timeRange.Min;
				}

				if (timeRange.Max > maximum)
				{
					maximum = timeRange.Max;
				}

				foundRange = true;
			}

			if (EventsAccess.TryGetEventsRange(out timeRange))
			{
				if (timeRange.Min < minimum)
				{
					minimum = timeRange.Min;
				}

				if (timeRange.Max > maximum)
				{
					maximum = timeRange.Max;
				}

				foundRange = true;
			}

			if (foundRange)
			{
				timeRange = new TimeRange(minimum, maximum);
				return true;
			}

			// If neither data nor events has a range, the result is false with null, never an
			// empty range.
			timeRange = null;
			return false;
		}
		#endregion

		#region Protected Methods

		protected virtual void GetUpdaters(List<IHdDataRepositoryUpdater> updaters)
		{
			updaters.AddRange(_dataRepositoryUpdaters);
		}

		/// <summary>
		///     Checks the version of the data repository before allowing any operation on it.
		/// </summary>
		/// <exception cref="System.IO.IOException">If the XML content of the archive can not be parsed.</exception>
		protected void CheckDataRepositoryVersion()
		{
			try
			{
				_dataRepositoryUpdaterDescriptors = GetDataRepositoryUpdateDescriptors(out _isDataRepositoryTooRecent);
			}
			catch (XmlPersistanceParsingException e)
			{
				// Rethrown as IOException so callers only handle I/O failures, with the parse
				// error kept as the inner exception.
				throw new IOException(Resources.HdDataRepository_XmlErrorSolution, e);
			}

			// Up to date exactly when no descriptor was produced. A too-recent archive produces
			// none for the main version, so it counts as up to date here.
			IsDataRepositoryUpToDate = !_dataRepositoryUpdaterDescriptors.Any();
		}

		protected void ClearUpdaterWorkers()
		{
			foreach (HdDataRepositoryUpdaterBackgroundWorker worker in _createdUpdaterBackgroundWorkers)
			{
				worker?.Dispose();
			}

			_createdUpdaterBackgroundWorkers.Clear();
		}

		protected virtual IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool isDataRepositoryTooRecent)
		{
			isDataRepositoryTooRecent = false;

			var updateDescriptors = new List<IHdDataRepositoryUpdaterDescriptor>();

			Version version = DataRepositoryVersion;
			// Both versions come from the stored file. A newer stored version only sets the flag,
			// because there is no downgrade descriptor.
			if (DataRepositoryVersion != CurrentHdVersion)
			{
				if (DataRepositoryVersion > CurrentHdVersion)
				{
					isDataRepositoryTooRecent = true;
				}
				else
				{
					updateDescriptors.Add(new HdDataRepositoryUpdaterDescriptor(this, version, CurrentHdVersion, "The data repository version is too old."));
				}
			}

			// Each access adds its own file-level descriptors, and its too-recent flags are
			// OR-combined, so any one newer file marks the whole repository too recent.
			updateDescriptors.AddRange(DataAccess.GetDataRepositoryUpdateDescriptors(out bool isRecent));
			isDataRepositoryTooRecent |= isRecent;

			updateDescriptors.AddRange(EventsAccess.GetDataRepositoryUpdateDescriptors(out isRecent));
			isDataRepositoryTooRecent |= isRecent;

			updateDescriptors.AddRange(StatesAccess.GetDataRepositoryUpdateDescriptors(out isRecent));
			isDataRepositoryTooRecent |= isRecent;

			updateDescriptors.AddRange(AnalysisParametersAccess.GetDataRepositoryUpdateDescriptors(out isRecent));
			isDataRepositoryTooRecent |= isRecent;

			return updateDescriptors;
		}

		protected void RegisterUpdaters(IEnumerable<IHdDataRepositoryUpdater> updaters)
		{
			// An empty sequence leaves the list unchanged. A null argument throws from Any().
			if (updaters.Any())
			{
				_dataRepositoryUpdaters.AddRange(updaters);
			}
		}

		protected void HandleConfigurationChange(LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier)
		{
			// Only a new active revision resets the caches. Repeated notifications for the same
			// revision, or inactive configurations, do nothing.
			if (configuration != null &&
				configuration.Status == ConfigurationStatus.Active &&
				_lastActiveConfigurationRevision != configuration.Revision)
			{
				_lastActiveConfigurationRevision = configuration.Revision;

				DataEntityCacheGroup.HandleActiveConfigurationChanged(configuration, configurationIdentifier);
				StateEntityCacheGroup.HandleActiveConfigurationChanged(configuration, configurationIdentifier);
				EventEntityCacheGroup.HandleActiveConfigurationChanged(configuration, configurationIdentifier);
			}
		}

		#endregion

		#region Private Methods

		private void WorkerOnFinalizingDataRepositoryUpdate(object sender, IDataRepositoryUpdaterBackgroundWorkerExecutionContext e)
		{
			// The order matters. Mappings are reset before the archive is finalized, and the
			// version is checked last so the update state reflects the upgraded files. Progress
			// runs 0 to 3 over these three steps.
			e.FinalizingProgressChanged(0, 3, Resources.HdDataRepositoryUpdaterBackgroundWorker_FinalizingResettingFileMappingsMessage);
			ResetFileMappings();

			e.FinalizingProgressChanged(1, 3, Resources.HdDataRepositoryUpdaterBackgroundWorker_FinalizingArchiveMessage);
			FinalizeUpdateOfRepository();

			e.FinalizingProgressChanged(2, 3, Resources.HdDataRepositoryUpdaterBackgroundWorker_FinalizingVersionCheckMessage);
			CheckDataRepositoryVersion();

			e.FinalizingProgressChanged(3, 3, Resources.HdDataRepositoryUpdaterBackgroundWorker_DoneUpdateMessage);
		}

		private void WorkerOnPreparingDataRepositoryUpdate(object sender, IDataRepositoryUpdaterBackgroundWorkerExecutionContext e)
		{
			// Archive is preparing for update
			e.PreparingProgressChanged(0, 1, Resources.HdDataRepositoryUpdaterBackgroundWorker_PreparingArchiveMessage);
			PrepareRepositoryForUpdate();
			e.PreparingProgressChanged(1, 1, Resources.HdDataRepositoryUpdaterBackgroundWorker_DoneUpdateMessage);
		}

		private void OnUpdateWorkerCompleted(object sender, CompletionProgressChangedEventArgs e)
		{
			if (sender is HdDataRepositoryUpdaterBackgroundWorker worker)
			{
				worker.PreparingDataRepositoryUpdate -= WorkerOnPreparingDataRepositoryUpdate;
				worker.FinalizingDataRepositoryUpdate -= WorkerOnFinalizingDataRepositoryUpdate;
				worker.RunWorkerCompleted -= OnUpdateWorkerCompleted;
			}
		}

		#endregion
	}
}
