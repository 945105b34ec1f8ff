/*
 * Supplies the generic HD reader builder with two factories for the hydro vector entity. One
 * builds a HydroVectorDataFilesReader for reading rows, and the other builds a counter reader for
 * counting them. Both are fixed delegates held in get-only properties and created once per builder
 * instance.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

internal class HydroVectorDataFilesReaderBuilder : HdDataFilesReaderBuilder<HydroVectorDataEntity>
{
	/// <summary>
	/// Every argument except headerOnly is passed on unchanged and in the same order, because the
	/// reader's constructor has no header-only parameter.
	/// </summary>
	protected override DataFileReaderConstructor ReaderConstructor { get; } = delegate(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, HydroVectorDataEntity entity, DataEntityCacheGroup entityCache, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, IDataFilterConstraint[] filterConstraints)
	{
		return new HydroVectorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
	};

	/// <summary>
	/// Counting goes through HydroHdDataCounterFilesReader with the same mappings, time ranges and filters, but
	/// without the entity or cache.
	/// </summary>
	protected override DataFileCounterConstructor CounterConstructor { get; } = (IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, IDataFilterConstraint[] filterConstraints) => new HydroHdDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
