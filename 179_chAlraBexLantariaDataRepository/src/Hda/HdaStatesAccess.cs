/*
 * Gives access to the states stored in an archive repository. Readers, counters and statistics
 * readers are created per call over the same files archive, states files mapping and state entity
 * cache group. A single states writer is created lazily and shared behind wrappers. The states
 * files mapping is loaded from, or created in, the archive at construction and whenever it is
 * reset. It is given the archive and a persist callback so it can write itself back. Dispose
 * disposes the shared writer and saves pending mapping changes when the archive is writable.
 */
using Aethon.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	internal sealed class HdaStatesAccess : HdStatesAccess<IHdaStatesWriter>, IHdaStatesAccess
	{
		private readonly HdaDataRepository _dataRepository;
		private readonly StateEntityCacheGroup _stateEntityCacheGroup;
		private HdaStatesWriter _statesWriter;
		/// <summary>
		/// Passed to readers and the statistics reader as the end time stamp for states that are
		/// still open; SetCreationDate changes it only for readers created afterwards.
		/// </summary>
		private DateTime _creationTime;
		/// <summary>
		/// Null when the repository major version differs from the current one, or when the mapping
		/// file is missing or unreadable and the versions are not exactly equal.
		/// </summary>
		private HdStatesFilesMapping _filesMapping;

		public override HdStatesFilesMapping FilesMapping => _filesMapping;

		public override bool SupportsWrite => false;

		/// <summary>
		/// With enforceFilesMappingReset set, the stored mapping file is deleted first, so a new
		/// mapping is built instead of loading the old one.
		/// </summary>
		public HdaStatesAccess(HdaDataRepository dataRepository, StateEntityCacheGroup stateEntityCacheGroup, DateTime creationTime, bool enforceFilesMappingReset = false)
			: base(dataRepository)
		{
			_dataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
			_stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException(nameof(stateEntityCacheGroup));
			_creationTime = creationTime;
			if (enforceFilesMappingReset)
			{
				ResetAndInitializeFileMappings();
			}
			else
			{
				InitializeFileMappingsIfNeeded();
			}
		}

		public override IStatesReader GetReader(StatesFilter filter, bool callingThreadAlreadyHoldLock = false)
		{
			return new HdaStatesReader(_stateEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, _creationTime, callingThreadAlreadyHoldLock);
		}

		public override long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default, bool callingThreadAlreadyHoldLock = false)
		{
			using (HdaStatesCounter hdaStatesCounter = new HdaStatesCounter(_stateEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock))
			{
				return hdaStatesCounter.Count(cancellationToken);
			}
		}

		public override long GetStatesCount(IHdStatesFileDefinition fileDefinition, TimeRange timeRange, CancellationToken cancellationToken = default, bool callingThreadAlreadyHoldLock = false)
		{
			using (HdaStatesCounter hdaStatesCounter = new HdaStatesCounter(fileDefinition, timeRange, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock))
			{
				return hdaStatesCounter.Count(cancellationToken);
			}
		}

		public override bool HasStates(StatesFilter filter, bool callingThreadAlreadyHoldLock = false)
		{
			using (HdaStatesCounter hdaStatesCounter = new HdaStatesCounter(_stateEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock))
			{
				return hdaStatesCounter.HasItems();
			}
		}

		public override IHdStatesStatisticsReader GetStatisticsReader()
		{
			return new HdaStatesStatisticsReader(_dataRepository.FilesArchive, FilesMapping, _stateEntityCacheGroup, _creationTime);
		}

		/// <summary>
		/// The caller's options object is modified in place. The writer is built only on the first
		/// call; later calls reuse it and ignore their options and lock flag. Each call returns a
		/// new wrapper, and disposing a wrapper leaves the shared writer open.
		/// </summary>
		public override IHdaStatesWriter GetWriter(IHdStatesFileOptions statesFileOptions, bool callingThreadAlreadyHoldLock = false)
		{
			statesFileOptions.SupportInsertAsUpdate = true;
			if (_statesWriter == null)
			{
				// When the caller already holds the lock, no locker is passed; otherwise a no-op
				// locker is used.
				_statesWriter = new HdaStatesWriter(_dataRepository.FilesArchive, callingThreadAlreadyHoldLock ? null : NoopFilesLocker<StateLockIdentifier>.Instance, FilesMapping, _stateEntityCacheGroup, statesFileOptions);
			}

			return new HdaStatesWriterWrapper(_statesWriter);
		}

		public void SetCreationDate(DateTime creationDate)
		{
			_creationTime = creationDate;
		}

		IHdStatesWriter IHdStatesAccess.GetWriter(bool callingThreadAlreadyHoldLock)
		{
			return GetWriter(new HdStatesFileOptions() { SupportInsertAsUpdate = true }, callingThreadAlreadyHoldLock);
		}

		public override IHdaStatesWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
		{
			return GetWriter(new HdStatesFileOptions() { SupportInsertAsUpdate = true }, callingThreadAlreadyHoldLock);
		}

		public override void ResetAndInitializeFileMappings()
		{
			// Removing the file makes the following initialization find no mapping, so a fresh one
			// is created when the versions match exactly.
			_dataRepository.FilesArchive.RemoveFile(HdStatesProvider.StatesFilesMappingFileName);
			InitializeFileMappingsIfNeeded();
		}

		protected override void InitializeFileMappingsIfNeeded()
		{
			// Check for archive version before opening file...
			if (_dataRepository.CurrentHdVersion.Major != _dataRepository.DataRepositoryVersion.Major)
			{
				_filesMapping = null;
				return;
			}
			if (_dataRepository.FilesArchive.TryOpenFile(HdStatesProvider.StatesFilesMappingFileName, out var fileStream, out _))
			{
				try
				{
					_filesMapping = HdStatesProvider.StatesFilesMappingPersistanceManager.Load<HdStatesFilesMapping>(fileStream, out _);
				}
				catch (Exception e)
				{
					_logger.Error(e, $"Error loading file mapping for HdaDataRepository -> new file mapping will be created.");
					_filesMapping = null;
				}
				finally
				{
					fileStream.Dispose();
				}
			}
			else
			{
				_filesMapping = null;
			}

			// Only an exact version match creates a new mapping, and it is written to the archive
			// at once. A repository with the same major but a different minor version keeps a null
			// mapping when its file is missing or unreadable.
			if (_filesMapping == null && _dataRepository.CurrentHdVersion == _dataRepository.DataRepositoryVersion)
			{
				_filesMapping = new HdStatesFilesMapping(_dataRepository.FilesArchive, null, HdStatesProvider.Instance);
				PersistFilesMapping(_dataRepository.FilesArchive, _filesMapping);
			}

			if (_filesMapping != null)
			{
				// Set on both loaded and new mappings, so the mapping can write itself back
				// through PersistFilesMapping.
				_filesMapping.FilesArchive = _dataRepository.FilesArchive;
				_filesMapping.FilesMappingPersister = PersistFilesMapping;
			}
		}

		public void Dispose()
		{
			// The writer is disposed before the mapping is saved.
			_statesWriter?.Dispose();

			IFilesArchive filesArchive = _dataRepository.FilesArchive;
			if (((filesArchive != null) && ((filesArchive.FileAccess == FileAccess.ReadWrite) || (filesArchive.FileAccess == FileAccess.Write))) && (_filesMapping != null))
			{
				HdStatesFilesMapping filesMappingToSave = _filesMapping;
				// The field is cleared before saving, so a second Dispose call does not save the
				// mapping again.
				_filesMapping = null;
				filesMappingToSave.SaveModifications();
			}
		}

		/// <summary>
		/// Serializes the mapping into memory, then replaces the mapping file in the archive in one
		/// SetFile call; it also serves as the mapping's persist callback.
		/// </summary>
		private void PersistFilesMapping(IFilesArchive filesArchive, HdStatesFilesMapping statesFilesMapping)
		{
			using (var memoryStream = new SmallBlockMemoryStream())
			{
				HdStatesProvider.StatesFilesMappingPersistanceManager.Save(memoryStream, statesFilesMapping);
				filesArchive.SetFile(HdStatesProvider.StatesFilesMappingFileName, memoryStream, false);
			}
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
