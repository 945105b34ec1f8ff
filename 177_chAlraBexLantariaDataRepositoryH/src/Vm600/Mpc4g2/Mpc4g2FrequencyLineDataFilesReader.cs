/*
 * Reads stored frequency-line rows and turns them into Mpc4g2FrequencyLineDataItem objects for one
 * entity. The base static-files reader supplies the raw bytes of each row without its timestamp.
 * This class decodes them through Mpc4g2FrequencyLineDataFileRowReader and Mpc4g2StaticDataRow.
 * Besides building whole items, it answers narrower requests: a prioritization value, which is
 * amplitude; a speed value; and a single float chosen by dimension. These read one field at a
 * fixed offset and do not parse the whole row. Any dimension it does not handle is passed back to
 * the base reader.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2FrequencyLineDataFilesReader : HdStaticDataFilesReader<IMpc4g2FrequencyLineDataEntity>
  {
    private static readonly Logger _logger;
    protected override int RowSize
    {
      get
      {
        return Mpc4g2FrequencyLineDataFileRowReader.RowSize;
      }
    }
    public Mpc4g2FrequencyLineDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IMpc4g2FrequencyLineDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
    : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
    }

    /// <summary>
    /// Builds a full item from one row. If parsing fails, the error is logged with the row's
    /// timestamp and file index, and the method returns false with a null item.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
      bool hasSpeed;
      float speed;
      Mpc4g2DataFlags flags;
      LantariaFrequencyLineValue frequencyLineValue;
      SeverityLevel severityLevel;
      if(!Mpc4g2FrequencyLineDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out frequencyLineValue, out severityLevel))
      {
        LogRowParseError(_logger, timestamp, fileIndex);
        dataItem = null;
        return false;
      }

      // When no speed was recorded, the item gets null instead of the stored speed bytes. Severity
      // is not part of the constructor, so it is set in the initializer.
      dataItem = new Mpc4g2FrequencyLineDataItem(DataEntity, timestamp, frequencyLineValue, flags, hasSpeed ? speed : null)
      {
        SeverityLevel = severityLevel
      };
      return true;
    }

    /// <summary>
    /// Amplitude serves as the prioritization value, read alone at its fixed offset.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
      return Mpc4g2FrequencyLineDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    }

    /// <summary>
    /// Speed parsing comes from the shared static part, so its result type is ParseBlockValueResult
    /// rather than a bool.
    /// </summary>
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
      return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    /// <summary>
    /// Dispatches on the dimension using object.Equals, so a null identifier simply matches nothing
    /// and falls through to the base. For rotation speed, only ParseBlockValueResult.Success counts
    /// as true; any other result gives false.
    /// </summary>
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
      if(object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
        return Mpc4g2FrequencyLineDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
      if(object.Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
        return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
      if(object.Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
        return Mpc4g2FrequencyLineDataFileRowReader.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);
      return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }

    static Mpc4g2FrequencyLineDataFilesReader()
    {
      // The logger name differs from the class name by the missing plural s.
      _logger = LoggerProvider.GetLogger("Mpc4g2FrequencyLineDataFileReader");
    }
  }
}
