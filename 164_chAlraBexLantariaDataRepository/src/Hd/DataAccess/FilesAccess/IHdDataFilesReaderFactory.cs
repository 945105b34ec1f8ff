/*
 * Declares a factory that builds readers for the data files of one content identifier, data type
 * and file version, which it exposes as properties so callers can pick the matching factory. Its
 * two methods turn file mappings, an archive, a lock and header information into either a full
 * reader or a counter reader. Both can be narrowed by time ranges and filter constraints.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess
{
    public interface IHdDataFilesReaderFactory
    {
        DataRepositoryContentIdentifier DataRepositoryContentIdentifier { get; }
        DataType DataType { get; }
        Version Version { get; }

        /// <summary>
        /// filterConstraints is a params array, so callers may pass no constraints at all, and the
        /// method then receives an empty array.
        /// </summary>
        IHdDataFilesReader CreateReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints);

        IHdDataCounterFileReader CreateCounterReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints);
    }
}
