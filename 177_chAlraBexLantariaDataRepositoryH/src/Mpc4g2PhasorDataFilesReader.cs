/*
 * Turns raw Mpc4g2 phasor rows from HD files into data items, or into single float values, for the
 * HdStaticDataFilesReader base. Row decoding is delegated to Mpc4g2PhasorDataRow for the phasor
 * fields and to Mpc4g2StaticDataRow for the speed. This class only maps those results onto a
 * Mpc4g2PhasorDataItem or onto one requested dimension. Each override gets the row bytes without
 * the timestamp, so the helpers' offsets start right after it. Parse failures are logged under
 * FFT-PHASOR and reported as false.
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

internal class Mpc4g2PhasorDataFilesReader : 
    HdStaticDataFilesReader<IMpc4g2PhasorDataEntity>
{
  private static readonly Logger _logger = LoggerProvider.GetLogger("FFT-PHASOR");

  /// <summary>
  /// Full row length including the timestamp: the 18 static bytes plus 12 bytes of amplitude, phase
  /// and frequency, 30 in all.
  /// </summary>
  protected override int RowSize => Mpc4g2PhasorDataRow.RowSize;

  public Mpc4g2PhasorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IMpc4g2PhasorDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
    : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
  {

  }

  protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
  {
    bool hasSpeed;
    float speed;
    Mpc4g2DataFlags flags;
    LantariaPhasorValue phasorValue;
    SeverityLevel severityLevel;
    // A row that fails to parse is logged with its timestamp and file index, and no item is
    // produced.
    if (!Mpc4g2PhasorDataRow.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out phasorValue, out severityLevel))
    {
      this.LogRowParseError(_logger, timestamp, fileIndex);
      dataItem = null;
      return false;
    }
    // The speed float is read from every row but kept only when the hasSpeed flag is set;
    // otherwise the item gets a null speed.
    dataItem = new Mpc4g2PhasorDataItem(this.DataEntity, timestamp, new LantariaPhasorValue?(phasorValue), flags, hasSpeed ? new float?(speed) : new float?())
    {
      SeverityLevel = severityLevel
    };
    return true;
  }

  /// <summary>
  /// Amplitude, read at array offset 10, serves as this row's prioritization value.
  /// </summary>
  protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
  {
    return Mpc4g2PhasorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
  }

  /// <summary>
  /// Returns NoValue when the hasSpeed flag is false, which keeps a missing speed apart from a
  /// broken row.
  /// </summary>
  protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
  {
    return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
  }

  /// <summary>
  /// Reads only the field the requested dimension needs instead of parsing the whole row.
  /// RotationSpeed counts as found only on Success, so a row without speed returns false.
  /// </summary>
  protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
  {
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
      return Mpc4g2PhasorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
      return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.Phase))
      return Mpc4g2PhasorDataRow.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
      return Mpc4g2PhasorDataRow.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);
    // X and Y both need amplitude and phase and convert them through
    // LantariaPolarValue.ConvertToCartesian. If either read fails, the value is 0 and the result
    // is false.
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.X))
    {
      if (Mpc4g2PhasorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out float amplitude) && Mpc4g2PhasorDataRow.TryParseRowPhase(rowBytesWithoutTimestamp, out float phase))
      {
        value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
        return true;
      }
      value = 0.0f;
      return false;
    }
    // Any dimension not handled above goes to the base implementation.
    if (!object.Equals(dimensionIdentifier, DimensionIdentifier.Y))
      return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    if (Mpc4g2PhasorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out float yAmplitude) && Mpc4g2PhasorDataRow.TryParseRowPhase(rowBytesWithoutTimestamp, out float yPhase))
    {
      value = new LantariaPolarValue(yAmplitude, yPhase).ConvertToCartesian().Y;
      return true;
    }
    value = 0.0f;
    return false;
  }
}
