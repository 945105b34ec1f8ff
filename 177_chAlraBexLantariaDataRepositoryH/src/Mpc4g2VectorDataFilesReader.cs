/*
 * Turns raw Mpc4g2 vector rows from HD files into data items, or into single float values, for the
 * HdStaticDataFilesReader base. Row decoding is delegated to Mpc4g2VectorDataRow for the polar
 * value (amplitude and phase) and to Mpc4g2StaticDataRow for the speed. This class only maps those
 * results onto a Mpc4g2VectorDataItem or onto one requested dimension. Parse failures are logged
 * under FFT-VECTOR and reported as false.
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

internal class Mpc4g2VectorDataFilesReader : 
    HdStaticDataFilesReader<IMpc4g2VectorDataEntity>
{
  private static readonly Logger _logger = LoggerProvider.GetLogger("FFT-VECTOR");

  /// <summary>
  /// 26 bytes including the timestamp: the 18 static bytes plus the amplitude and angle floats.
  /// </summary>
  protected override int RowSize => Mpc4g2VectorDataRow.RowSize;

  public Mpc4g2VectorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IMpc4g2VectorDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
    : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
  {

  }

  protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
  {
    bool hasSpeed;
    float speed;
    Mpc4g2DataFlags flags;
    LantariaPolarValue polarValue;
    SeverityLevel severityLevel;
    if (!Mpc4g2VectorDataRow.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out polarValue, out severityLevel))
    {
      // A row that fails to parse is logged with its timestamp and file index, and no item is
      // produced.
      this.LogRowParseError(_logger, timestamp, fileIndex);
      dataItem = null;
      return false;
    }
    // The speed is kept only when the hasSpeed flag is set, even though its bytes are always read;
    // otherwise the item gets a null speed.
    dataItem = new Mpc4g2VectorDataItem(this.DataEntity, timestamp, new LantariaPolarValue?(polarValue), flags, hasSpeed ? new float?(speed) : new float?())
    {
      SeverityLevel = severityLevel
    };
    return true;
  }

  /// <summary>
  /// Amplitude, at array offset 10, serves as this row's prioritization value.
  /// </summary>
  protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
  {
    return Mpc4g2VectorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
  }

  /// <summary>
  /// Returns NoValue for a row whose hasSpeed flag is false, so callers can tell a missing speed
  /// from a broken row.
  /// </summary>
  protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
  {
    return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
  }

  /// <summary>
  /// Reads just the field the dimension needs. RotationSpeed is true only on Success, so a row
  /// without speed returns false.
  /// </summary>
  protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
  {
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
      return Mpc4g2VectorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
      return Mpc4g2StaticDataRow.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.Phase))
      return Mpc4g2VectorDataRow.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
    // X and Y each need both amplitude and phase and go through
    // LantariaPolarValue.ConvertToCartesian. If either read fails, the value is 0 and the result
    // is false.
    if (object.Equals(dimensionIdentifier, DimensionIdentifier.X))
    {
      if (Mpc4g2VectorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out float amplitude) && Mpc4g2VectorDataRow.TryParseRowPhase(rowBytesWithoutTimestamp, out float phase))
      {
        value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
        return true;
      }
      value = 0.0f;
      return false;
    }
    // Every other dimension, Frequency included, goes to the base implementation.
    if (!object.Equals(dimensionIdentifier, DimensionIdentifier.Y))
      return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    if (Mpc4g2VectorDataRow.TryParseRowAmplitude(rowBytesWithoutTimestamp, out float yAmplitude) && Mpc4g2VectorDataRow.TryParseRowPhase(rowBytesWithoutTimestamp, out float yPhase))
    {
      value = new LantariaPolarValue(yAmplitude, yPhase).ConvertToCartesian().Y;
      return true;
    }
    value = 0.0f;
    return false;
  }
}
