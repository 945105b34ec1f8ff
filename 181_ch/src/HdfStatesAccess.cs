/*
 * Gives read, count, statistics, purge and write access to the states stored in an Hdf repository.
 * All of these work through one lazily built HdStatesFilesMapping. Readers and counters are
 * created fresh per call and get the archive, the mapping and the caller's lock flag. The single
 * writer is created once and shared. A second, temporary mapping is built at construction for
 * purging. Dispose closes the writer before saving the mapping's modifications.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using Aethon.IO;

internal sealed class HdfStatesAccess : HdStatesAccess<IHdfStatesWriter>, IHdfStatesAccess, IHdStatesAccess, ch.AlraBex.Lantaria.DataRepository.IStatesAccess, IHdAccess, IDisposable
{
	private readonly ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository _dataRepository;

	private readonly StateEntityCacheGroup _stateEntityCacheGroup;

	private HdStatesFilesMapping _filesMapping;

	private HdfStatesWriter _statesWriter;

	/// <summary>
	/// This can be null when HdStatesFilesMappingCreator rejects the saved mapping and cannot build
	/// a new one. Readers and counters then receive null.
	/// </summary>
	public override HdStatesFilesMapping FilesMapping => _filesMapping;

	public HdStatesFilesMapping TemporaryFilesMapping { get; }

	public override bool SupportsWrite => true;

	public HdfStatesAccess(ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepository dataRepository, StateEntityCacheGroup stateEntityCacheGroup, bool enforceFilesMappingReset = false)
		: base(dataRepository)
	{
		_dataRepository = dataRepository ?? throw new ArgumentNullException("dataRepository");
		_stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException("stateEntityCacheGroup");
		// When a reset is forced, any mapping is discarded and rebuilt. Otherwise the mapping is
		// built only if none exists yet.
		if (enforceFilesMappingReset)
		{
			ResetAndInitializeFileMappings();
		}
		else
		{
			InitializeFileMappingsIfNeeded();
		}
		// Each construction clears the "HdLive" directory through HdStatesFilesMappingGetter.
		TemporaryFilesMapping = HdStatesFilesMappingGetter.Create(dataRepository.FilesArchive);
	}

	public override ch.AlraBex.Lantaria.DataRepository.IStatesReader GetReader(StatesFilter filter, bool callingThreadAlreadyHoldLock = false)
	{
		return new HdfStatesReader(_stateEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
	}

	public ch.AlraBex.Lantaria.DataRepository.IStatesReader GetReader(IEnumerable<IHdFileMapping> fileMappingsToRead, bool callingThreadAlreadyHoldLock = false)
	{
		return new HdfStatesReader(_stateEntityCacheGroup, fileMappingsToRead, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
	}

	public override long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false)
	{
		using HdfStatesCounter counter = new HdfStatesCounter(_stateEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
		return counter.Count(cancellationToken);
	}

	public override bool HasStates(StatesFilter filter, bool callingThreadAlreadyHoldLock = false)
	{
		using HdfStatesCounter counter = new HdfStatesCounter(_stateEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
		return counter.HasItems();
	}

	public override long GetStatesCount(IHdStatesFileDefinition fileDefinition, TimeRange timeRange, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false)
	{
		using HdfStatesCounter counter = new HdfStatesCounter(fileDefinition, timeRange, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
		return counter.Count(cancellationToken);
	}

	public long GetStatesCount(IEnumerable<IHdFileMapping> fileMappingsToRead, TimeRange timeRange, bool callingThreadAlreadyHoldLock = false)
	{
		using HdfStatesCounter counter = new HdfStatesCounter(fileMappingsToRead, timeRange, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
		return counter.Count(CancellationToken.None);
	}

	public override IHdStatesStatisticsReader GetStatisticsReader()
	{
		return new HdfStatesStatisticsReader(_dataRepository.FilesArchive, FilesMapping, _stateEntityCacheGroup);
	}

	public PurgeInformation Purge(ch.AlraBex.Lantaria.DataRepository.DataRepositoryContentIdentifier contentIdentifier, TimeRange rangeToPurge)
	{
		// The purge gets both the main mapping and the temporary one, along with this instance.
		return new ch.AlraBex.Lantaria.DataRepository.Hdf.PurgeHdfStatesAccess(FilesMapping, contentIdentifier, rangeToPurge, base.StatesFileDefinitions, _dataRepository.FilesArchive, new HdStatesFileOptions(), this, _stateEntityCacheGroup, TemporaryFilesMapping).Purge();
	}

	/// <summary>
	/// Only the first call builds the writer, so the options and lock flag of later calls are
	/// ignored. When the caller already holds the lock, no locker is passed.
	/// </summary>
	public override IHdfStatesWriter GetWriter(IHdStatesFileOptions statesFileOptions, bool callingThreadAlreadyHoldLock = false)
	{
		if (_statesWriter == null)
		{
			_statesWriter = new HdfStatesWriter(_dataRepository.FilesArchive, callingThreadAlreadyHoldLock ? null : HdfFilesLocker<StateLockIdentifier>.Instance, FilesMapping, _stateEntityCacheGroup, statesFileOptions);
		}
		// Callers get a wrapper around the shared writer. The shared writer itself is disposed
		// only in Dispose.
		return new NonDisposingHdfStatesWriter(_statesWriter);
	}

	public void UpdateLeftovers()
	{
		// Leftovers are stamped with the environment's current time.
		GetWriter(false).UpdateLeftovers(ch.AlraBex.Lantaria.LantariaEnvironment.Instance.Now);
	}

	public override void ResetAndInitializeFileMappings()
	{
		_filesMapping = null;
		InitializeFileMappingsIfNeeded();
	}

	protected override void InitializeFileMappingsIfNeeded()
	{
		if (_filesMapping == null)
		{
			// Leftovers found while building the mapping are stamped with the last known server
			// time, not the local clock.
			_filesMapping = HdStatesFilesMappingCreator.Create(_dataRepository, _dataRepository.GeneralInformationsAccess.LastKnownServerTime);
		}
	}

	public void Dispose()
	{
		_statesWriter?.Dispose();
		FilesMapping?.SaveModifications();
	}
}
