using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Reads filtered orbit rows into items; builds on the dynamic reader, which also takes a
/// header-only flag.
/// </summary>
public class DmsFilteredOrbitDataFilesReader : HdDynamicDataFilesReader<IDmsFilteredOrbitDataEntity>
{
    public DmsFilteredOrbitDataFilesReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IDmsFilteredOrbitDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        bool headerOnly,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup,
            timeRanges, headerOnly, streamMode, filterConstraints)
    {
    }

    /// <summary>
    /// Must match the row size in the file definition and the row writer.
    /// </summary>
    protected override int RowSize => 34;

    protected override bool TryParse(
        DateTime timestamp,
        byte[] rowBytesWithoutTimestamp,
        int fileIndex,
        out ILantariaDataItem dataItem)
    {
        if (!DmsFilteredOrbitDataFile.TryParseRow(rowBytesWithoutTimestamp,
                out bool hasSpeed,
                out float speed,
                out DmsDataFlags flags,
                out bool hasMeasurement,
                out float xAmplitude,
                out float xPhase,
                out float yAmplitude,
                out float yPhase))
        {
            // Logs with timestamp and file index so a bad row can be located; the row is skipped,
            // not treated as fatal.
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // Speed becomes null when the row marks it as absent; measurement values are passed on
        // together with their flag.
        dataItem = new DmsFilteredOrbitDataItem(
            DataEntity,
            timestamp,
            hasMeasurement,
            xAmplitude,
            xPhase,
            yAmplitude,
            yPhase,
            hasSpeed ? speed : null,
            flags);
        return true;
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsFilteredOrbitDataFilesReader));
}
}
