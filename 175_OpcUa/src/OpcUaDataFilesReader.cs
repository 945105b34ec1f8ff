/*
 * Turns stored OPC UA rows back into OpcUaScalarDataItem objects for one data entity. Each row
 * arrives as its timestamp plus the remaining bytes. TryParse decodes all fields through
 * OpcUaDataFile.TryParseRow. The prioritization path and the amplitude-dimension path read only
 * the amplitude, through TryParseRowAmplitude. Requests for other dimensions fall back to the base
 * reader.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Data;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;

using System;
using System.Collections.Generic;

internal class OpcUaDataFilesReader : HdStaticDataFilesReader<OpcUaScalarDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaDataFilesReader));
    protected override int RowSize => OpcUaDataFile.RowSize;

    public OpcUaDataFilesReader(IEnumerable<IHdFileMapping> fileMappings,
                         IFilesArchive filesArchive,
                         IFilesLock filesLock,
                         IFileHeaderInformation fileHeaderInformation,
                         OpcUaScalarDataEntity dataEntity,
                         DataEntityCacheGroup dataEntityCacheGroup,
                         IEnumerable<TimeRange> timeRanges,
                         FileArchiveStreamMode streamMode,
                         params IDataFilterConstraint[] filterConstraints)
          : base(fileMappings: fileMappings,
                   filesArchive: filesArchive,
                   filesLock: filesLock,
                   fileHeaderInformation: fileHeaderInformation,
                   dataEntity: dataEntity,
                   dataEntityCacheGroup: dataEntityCacheGroup,
                   timeRanges: timeRanges,
                   streamMode: streamMode,
                   filterConstraints: filterConstraints)
    { }

    /// <summary>
    /// On a decode failure this returns false with a null item, after logging the row's timestamp
    /// and file index. The hasOriginalTimestamp flag is discarded, so the decoded original
    /// timestamp is passed to the item whatever the flag says.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        dataItem = null;

        if (!OpcUaDataFile.TryParseRow(rowBytesWithoutTimestamp, out float amplitude, out SeverityLevel severityLevel, out OpcUaQuality opcQuality, out bool _, out DateTime originalTimestamp))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            return false;
        }

        OpcUaScalarDataItem scalarDataItem = new OpcUaScalarDataItem(this.DataEntity,
            timestamp,
            amplitude,
            opcQuality,
            originalTimestamp);
        scalarDataItem.SeverityLevel = severityLevel;

        dataItem = scalarDataItem;

        return true;
    }

    /// <summary>
    /// The prioritization value is the row's amplitude. It is read straight from its fixed offset
    /// without decoding the other fields.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        return OpcUaDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    }

    /// <summary>
    /// Only the Amplitude dimension is answered here, from the fixed amplitude offset. Every other
    /// identifier goes to the base implementation.
    /// </summary>
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        // The static Equals applies the identifier's own equality after its null checks, rather
        // than comparing references.
        if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
        {
            return OpcUaDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }
}
