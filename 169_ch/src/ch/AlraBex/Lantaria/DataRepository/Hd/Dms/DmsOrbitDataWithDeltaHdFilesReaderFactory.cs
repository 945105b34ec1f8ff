/*
 * Registers how orbit data stored in layout version 4.0 is read: it reports the orbit content
 * identifier, the orbit data type and version 4.0, and creates the matching data reader and
 * counter reader. Both creation methods pass their arguments through unchanged, apart from the
 * cast of the data entity.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsOrbitDataWithDeltaHdFilesReaderFactory : IHdDataFilesReaderFactory
{
    #region properties

    public DataRepositoryContentIdentifier DataRepositoryContentIdentifier => DmsDataRepositoryContentIdentifierProvider.DmsOrbitDataRepositoryContentIdentifier;

    public DataType DataType => DataType.Orbit;

    /// <summary>
    /// Must match the 4.0 layout whose row size DmsOrbitDataWithDeltaHdFileReader uses. A new but
    /// equal Version is returned on each access.
    /// </summary>
    public Version Version => new Version(4, 0);

    #endregion

    #region methods

    public IHdDataFilesReader CreateReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        bool headerOnly,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints)
    {
        // The entity must be an IDmsUnfilteredOrbitDataEntity; a non-null entity of any other type
        // makes this cast throw InvalidCastException.
        return new DmsOrbitDataWithDeltaHdFileReader(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            (IDmsUnfilteredOrbitDataEntity)dataEntity,
            dataEntityCacheGroup,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints);
    }

    public IHdDataCounterFileReader CreateCounterReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints)
    {
        // Counting uses the version 4 counter reader, which takes no entity, cache group,
        // header-only flag or stream mode.
        return new global::AlraBex.DataRepository.Hd.Dms.DmsOrbitDataCounterFilesReaderV4(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints);
    }

    #endregion
}
