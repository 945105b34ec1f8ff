/*
 * Builds one duration-counter post-processor per active duration-counters processing block in the
 * server configuration. Each counter group is seeded with state read back from a per-group file
 * or, failing that, from the latest stored counter values. After start, a background thread saves
 * that state to disk about every 60 seconds, pausing 5 seconds between post-processors, and
 * another save runs on uninitialize. The thread and OnStop share _isRunning and _monitor: stopping
 * pulses the monitor so the thread leaves its wait and ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.DurationCounters.PostProcessing;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.DurationCounters.Properties;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.DurationCounters
{
	/// <summary>
	/// Server post-processing for duration counters processing blocks data.
	/// </summary>
	internal class DurationCountersServerPostProcessing : ServerPostProcessing
	{
		#region resources

		private readonly IPerformanceMonitoringService _performanceMonitoringService;
		private readonly IServerConfigurationManager _serverConfigurationManager;
		private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;
		private readonly IStorageManager _storageManager;

		/// <summary>
		/// Created in OnStart and set back to null in OnStop once it has been joined.
		/// </summary>
		private MonitoredThread _persisterThread;

		/// <summary>
		/// Set true before the thread starts; OnStop clears it under _monitor, and the thread reads
		/// it only while holding that lock.
		/// </summary>
		private bool _isRunning;

		#endregion

		#region ServerPostProcessing overrides

		public override ComponentIdentifier ComponentId => ComponentIdentifierDefinition.ComponentId;

		public override string Name => Properties.Resources.Component_Name;

		/// <summary>
		/// Filled by CreatePostProcessors and read by both the persister thread and OnUninitialize,
		/// which clears it only after its save.
		/// </summary>
		private readonly List<DurationCountersProcessingBlockPostProcessing> _postProcessors = new List<DurationCountersProcessingBlockPostProcessing>();

		public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[] { ComponentIdentifierProvider.ConfigurationManager, ComponentIdentifierProvider.ServerConfigurationManager };

		public override DataCreationFlag ConsumedDataType { get; } = DataCreationFlag.Scalar;

		#endregion

		public DurationCountersServerPostProcessing(IConfigurationManager configurationManager, IStorageManager storageManager,
			IPerformanceMonitoringService performanceMonitoringService, IServerConfigurationManager serverConfigurationManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
			: base(configurationManager)
		{
			_storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
			_performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException(nameof(performanceMonitoringService));
			_serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
			_alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
		}

		#region ServerPostProcessing

		protected override IEnumerable<IPostProcessing> CreatePostProcessors(LantariaConfiguration configuration, out IEnumerable<ILantariaEntity> providedEntities)
		{
			// A missing server section gives null here, which the following lines treat as no
			// blocks; inactive blocks are dropped as well.
			var processingBlocks = configuration.Server?.ProcessingBlocks.ActiveElements.OfType<Configuration.DurationCounters.DurationCountersProcessingBlock>().Where(p => p.IsActive).ToArray();
			providedEntities = GetProvidedEntitiesFromServerProcessingBlocks(processingBlocks ?? Enumerable.Empty<ServerProcessingBlock>());

			foreach (var processingBlock in processingBlocks ?? Enumerable.Empty<Configuration.DurationCounters.DurationCountersProcessingBlock>())
			{
				// Each group of the block maps to its restored or rebuilt state; ToDictionary
				// throws if the same group appears twice.
				var persistedInfo = processingBlock.DurationCountersGroups
					.ToDictionary(g => g, LoadDurationCountersPersistedInfo);

				var postProcessing = new DurationCountersProcessingBlockPostProcessing(processingBlock, persistedInfo, _performanceMonitoringService, _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName, _alarmEvaluatorFactoryService);

				_postProcessors.Add(postProcessing);
			}

			// Returns the shared list itself rather than a copy.
			return _postProcessors;
		}

		protected override bool OnStart()
		{
			// The persister thread starts only when the base start succeeds; otherwise no thread
			// exists and OnStop's null check skips the join.
			if (base.OnStart())
			{
				_isRunning = true;
				_persisterThread = new MonitoredThread(PersisterWorkerThread, $"Thread {nameof(DurationCountersServerPostProcessing)}", false);
				_persisterThread.Thread.Start();
				return true;
			}
			return false;
		}

		protected override void OnStop()
		{
			try
			{
				// Setting the flag and pulsing under the lock wakes the thread from either of its
				// waits; because the thread holds the lock while saving, this blocks until the
				// current save finishes.
				lock (_monitor)
				{
					_isRunning = false;
					Monitor.Pulse(_monitor);
				}

				// Join blocks until the thread has returned; any exception here is logged and
				// base.OnStop still runs.
				_persisterThread?.Thread.Join();
				_persisterThread = null;
			}
			catch (Exception ex)
			{
				_logger.Error(ex, $"{nameof(OnStop)} failed.");
			}

			base.OnStop();
		}

		protected override bool CheckLicense()
		{
			return true;
		}

		protected override void OnUninitialize()
		{
			// Saves every post-processor's state once more before the list is cleared, so the last
			// counter values reach disk.
			PersistDurationCountersInformation();
			_postProcessors.Clear();

			base.OnUninitialize();
		}

		#endregion

		#region private members

		private readonly object _monitor = new object();
		/// <summary>
		/// Interval the worker thread waits between persistence rounds.
		/// </summary>
		private static readonly TimeSpan _persistanceTimeout = TimeSpan.FromSeconds(60);
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DurationCountersServerPostProcessing));

		private void PersisterWorkerThread()
		{
			lock (_monitor)
			{
				while (_isRunning)
				{
					// Monitor.Wait returns true only when pulsed, which here means OnStop asked to
					// stop; on timeout a save round starts.
					if (Monitor.Wait(_monitor, _persistanceTimeout))
					{
						return;
					}

					// The lock stays held while saving; only the waits release it.
					foreach (var postProcessing in _postProcessors)
					{
						if (_isRunning)
						{
							try
							{
								PersistDurationCounterInformation(postProcessing);
							}
							catch (Exception ex)
							{
								// A failing post-processor is logged and the round moves on to the
								// next one.
								_logger.Error(ex, $"{nameof(PersisterWorkerThread)} failed.");
							}

							// Pauses 5 seconds after each post-processor: with three of them a
							// round spends about 15 seconds waiting plus save time, then the
							// 60-second wait begins again.
							if (Monitor.Wait(_monitor, TimeSpan.FromSeconds(5)))
							{
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each post-processor is tried even if an earlier one throws.
		/// </summary>
		private void PersistDurationCountersInformation()
		{
			foreach (var postProcessing in _postProcessors)
			{
				try
				{
					PersistDurationCounterInformation(postProcessing);
				}
				catch (Exception ex)
				{
					_logger.Error(ex, $"{nameof(PersistDurationCountersInformation)} failed.");
				}
			}
		}

		/// <summary>
		/// Example: a group whose Id is 7 gives Duration_counter_7.bin inside the relative folder
		/// reported for FileIdentifier.DURATIONCOUNTER_FILE.
		/// </summary>
		private string ConstructPersistedDurationCountersRelativeFilename(Configuration.DurationCounters.DurationCountersGroup group)
		{
			if (group == null)
			{
				throw new ArgumentNullException(nameof(group));
			}

			var path = _storageManager.DataRepository.FilesAccess.GetRelativePath(FileIdentifier.DURATIONCOUNTER_FILE);
			return Path.Combine(path, $"Duration_counter_{group.Id}.bin");
		}

		private void PersistDurationCounterInformation(DurationCountersProcessingBlockPostProcessing postProcessing)
		{
			// Inactive groups are skipped, and a group without an entry or with a null entry in
			// PersistedInfo writes no file.
			foreach (var durationCounterGroup in postProcessing.DurationCountersProcessingBlock.DurationCountersGroups.Where(g => g.IsActive))
			{
				// get persisted info
				var found = postProcessing.PersistedInfo.TryGetValue(durationCounterGroup, out var persistedInfo);
				if (found && persistedInfo != null)
				{
					var filename = ConstructPersistedDurationCountersRelativeFilename(durationCounterGroup);

					_storageManager.DataRepository.FilesAccess.SavePersistedObjectToDisk(DurationCountersPostProcessingPersistanceManager.Instance, persistedInfo,
						filename);
				}
			}
		}

		/// <summary>
		/// Called once per group while building post-processors; the result becomes that group's
		/// entry in PersistedInfo.
		/// </summary>
		private DurationCountersPersistedInfo LoadDurationCountersPersistedInfo(Configuration.DurationCounters.DurationCountersGroup durationCountersGroup)
		{
			var filename = ConstructPersistedDurationCountersRelativeFilename(durationCountersGroup);

			var loaded = _storageManager.DataRepository.FilesAccess.TryLoadPersistedObject(filename, DurationCountersPostProcessingPersistanceManager.Instance,
				out DurationCountersPersistedInfo persistedInfo, false);

			// A restored file is still checked against stored data, which may hold larger values
			// than the file.
			if (loaded)
			{
				CompareWithLoggedData(durationCountersGroup, persistedInfo);
			}
			else
			{
				_logger.Debug("{0}: Failed to restore past information. Initialise with current data.", Name);
				// Without a usable file the state is rebuilt from the latest stored counter
				// values.
				persistedInfo = CreateDurationCountersPersistedInfo(durationCountersGroup);
			}

			return persistedInfo;
		}

		/// <summary>
		/// Counters with no stored item, or whose latest item is not a duration-counter scalar, get
		/// no dictionary entry.
		/// </summary>
		private DurationCountersPersistedInfo CreateDurationCountersPersistedInfo(Configuration.DurationCounters.DurationCountersGroup durationCountersGroup)
		{
			var persistedInfo = new DurationCountersPersistedInfo();

			try
			{
				foreach (var durationCountersEntitiesGroup in durationCountersGroup.DurationCounterEntitiesGroups)
				{
					foreach (var entity in (durationCountersEntitiesGroup.DataCounters))
					{
						var filter = new DataFilter();
						filter.EntityIdentifiers.Add(entity.Identifier);
						// MostRecentConstraint(1) limits the reader to the newest item for this
						// entity, so a single TryRead is enough.
						filter.AddDataEntityConstraint(entity.Identifier, new MostRecentConstraint(1));

						using (var reader = _storageManager.DataAccess.GetDataReader(filter, false))
						{
							if (reader.TryRead(out ILantariaDataItem read))
							{
								if (read is Data.DurationCounters.DurationCountersScalarDataItem dcDataItem)
								{
									// The stored value is a count of seconds: a value of 90
									// becomes a DurationAboveThreshold of 1 min 30 s, stamped with
									// the item's time.
									var info = new DurationCounterInfo(entity.ThresholdValue, entity.Rectifier)
									{
										DurationAboveThreshold = TimeSpan.FromSeconds(dcDataItem.Value),
										LastCounterCreationTime = dcDataItem.TimeStamp
									};

									// Dictionary.Add throws on a repeated entity Id; the catch
									// below then logs it and the counters not yet visited are left
									// out.
									persistedInfo.CounterInfoDictionary.Add(entity.Id, info);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and whatever was built so far is returned.
				_logger.Error(ex, $"{nameof(CreateDurationCountersPersistedInfo)} for {{0}} failed.", Name);
			}

			return persistedInfo;
		}

		/// <summary>
		/// Keeps, per counter, the larger of the file's duration and the latest stored one.
		/// </summary>
		private void CompareWithLoggedData(Configuration.DurationCounters.DurationCountersGroup durationCountersGroup, DurationCountersPersistedInfo persistedInfo)
		{
			try
			{
				// Search for most recent values in storage manager

				foreach (var durationCountersEntitiesGroup in durationCountersGroup.DurationCounterEntitiesGroups)
				{
					foreach (var entity in durationCountersEntitiesGroup.DataCounters)
					{
						var filter = new DataFilter();
						filter.EntityIdentifiers.Add(entity.Identifier);
						filter.AddDataEntityConstraint(entity.Identifier, new MostRecentConstraint(1));

						using (var reader = _storageManager.DataAccess.GetDataReader(filter, false))
						{
							if (reader.TryRead(out ILantariaDataItem read))
							{
								if (read is Data.DurationCounters.DurationCountersScalarDataItem dcDataItem)
								{
									// Only counters already present in the file are updated;
									// stored counters missing from it are not added.
									if (persistedInfo.CounterInfoDictionary.TryGetValue(dcDataItem.EntityIdentifier.Id, out var info))
									{
										// Example: the file holds 120 s and the store's newest
										// value is 150, so the counter becomes 150 s with the
										// store's timestamp; a stored 100 leaves 120 s untouched.
										if (dcDataItem.Value > info.DurationAboveThreshold.TotalSeconds)
										{
											info.DurationAboveThreshold = TimeSpan.FromSeconds(dcDataItem.Value);
											info.LastCounterCreationTime = dcDataItem.TimeStamp;
											_logger.Debug("{0}: Counter {1} overwritten.", Name, dcDataItem.Configuration.Name);
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure leaves the counters updated before it in place and the rest as read
				// from the file.
				_logger.Error(ex, $"{nameof(CompareWithLoggedData)} for {{0}} failed.", Name);
			}
		}

		#endregion
	}
}
