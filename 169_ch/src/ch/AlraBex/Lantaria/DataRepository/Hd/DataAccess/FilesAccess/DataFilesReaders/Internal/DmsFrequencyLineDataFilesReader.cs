/*
 * Turns raw frequency-line rows into data items and reads single values from a row without
 * building an item. TryParse decodes the whole row through DmsFrequencyLineDataFile. The
 * prioritization, speed and float-value hooks each read one field at a fixed offset for the base
 * reader. Any dimension other than amplitude, rotation speed and frequency is left to the base
 * implementation.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders.Internal;

class DmsFrequencyLineDataFilesReader : HdStaticDataFilesReader<IDmsFrequencyLineDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsFrequencyLineDataFilesReader));
    /// <summary>
    /// This is the same 26-byte row the counter and writer use; the parsers index into the row with
    /// the timestamp removed, amplitude at byte 10 and frequency at byte 14, each 4 bytes, which
    /// ends the row at byte 18.
    /// </summary>
    protected override int RowSize => 26;

    public DmsFrequencyLineDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            IDmsFrequencyLineDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
    }

    /// <summary>
    /// When the row can't be decoded, it logs the timestamp and file index, sets the item to null
    /// and returns false.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        if (!DmsFrequencyLineDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var frequencyLineValue, out var severityLevel))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // Speed is passed as null when the row marks it unavailable, so a stored speed counts only
        // when its flag is set, and severity is set through the initializer.
        dataItem = new DmsFrequencyLineDataItem(DataEntity, timestamp, frequencyLineValue, flags, hasSpeed ? speed : null)
                   {
                       SeverityLevel = severityLevel
                   };

        return true;
    }

    /// <summary>
    /// Prioritization uses the amplitude, the float at offset 10.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        return DmsFrequencyLineDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    }

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    /// <summary>
    /// Maps a requested dimension to the field it is read from. Rotation speed counts as found only
    /// when the speed parser reports Success, so any other ParseBlockValueResult gives false.
    /// </summary>
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
        {
            return DmsFrequencyLineDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }
        else if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
        {
            return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
        }
        else if (Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
        {
            return DmsFrequencyLineDataFile.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);
        }
        else
        {
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
