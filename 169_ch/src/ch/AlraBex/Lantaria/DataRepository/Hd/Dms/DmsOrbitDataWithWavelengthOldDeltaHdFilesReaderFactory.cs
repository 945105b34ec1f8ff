/*
 * Registers the version 3.0 counterpart of the orbit data factory: it reports the same content
 * identifier and data type as the 4.0 factory but creates the 3.0 file reader and the version 3
 * counter reader. Arguments pass through unchanged, apart from the cast of the data entity.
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
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsOrbitDataWithWavelengthOldDeltaHdFilesReaderFactory : IHdDataFilesReaderFactory
{
    #region properties

    public DataRepositoryContentIdentifier DataRepositoryContentIdentifier => DmsDataRepositoryContentIdentifierProvider.DmsOrbitDataRepositoryContentIdentifier;

    public DataType DataType => DataType.Orbit;

    /// <summary>
    /// Version 3.0 is what tells this factory apart from the 4.0 one, since both report the same
    /// content identifier and data type. A new but equal Version is returned on each access.
    /// </summary>
    public Version Version => new Version(3, 0);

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
        // Same cast as the 4.0 factory: a non-null entity of another type throws
        // InvalidCastException.
        return new DmsOrbitDataFileReaderV30(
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
        // The version 3 counter reader takes the same arguments as the version 4 one, without
        // entity, cache group, header-only flag or stream mode.
        return new global::AlraBex.DataRepository.Hd.Dms.DmsOrbitDataCounterFilesReaderV3(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints);
    }

    #endregion
}
