/*
 * Turns raw Mpc4g2 scalar rows from HD files into Mpc4g2ScalarDataItem objects, or into single
 * float values, for the HdStaticDataFilesReader base. Whole-row and amplitude parsing go through
 * Mpc4g2ScalarDataFileRowReader, while the speed is read with Mpc4g2StaticDataRow from the leading
 * fields shared with the other row types. Parse failures are logged under FFT-SCALAR and returned
 * as false.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class Mpc4g2ScalarDataFilesReader :
    HdStaticDataFilesReader<IMpc4g2ScalarDataEntity>
{
  private static readonly Logger _logger = LoggerProvider.GetLogger("FFT-SCALAR");

  protected override int RowSize => Mpc4g2ScalarDataFileRowReader.RowSize;

  public Mpc4g2ScalarDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IMpc4g2ScalarDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
    : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
  {

  }

  protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
  {
    bool hasSpeed;
    float speed;
    Mpc4g2DataFlags flags;
    float amplitude;
    SeverityLevel severityLevel;
    // A row that fails to parse is logged with its timestamp and file index and yields a null
    // item.
    if (!Mpc4g2ScalarDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out amplitude, out severityLevel))
    {
      this.LogRowParseError(_logger, timestamp, fileIndex);
      dataItem = null;
      return false;
    }
    // Speed becomes null when the hasSpeed flag is false, even though the speed bytes were read.
    // The amplitude is always set.
    dataItem = new Mpc4g2ScalarDataItem(this.DataEntity, timestamp, new float?(amplitude), flags, hasSpeed ? new float?(speed) : new float?())
    {
      SeverityLevel = severityLevel
    };
    return true;
  }

  protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
  {
    // Amplitude serves as this row's prioritization value.
    return Mpc4g2ScalarDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
  }

  protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
  {
    // NoValue for a row whose hasSpeed flag is false keeps a missing speed apart from a parse
    // error.
    return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
  }

  protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
  {
    // Only Amplitude and RotationSpeed are read here. RotationSpeed yields true only on Success,
    // so rows without speed report false, and every other dimension is left to the base
    // implementation.
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
      return Mpc4g2ScalarDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    return object.Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed) ? Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success : base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
  }
}
