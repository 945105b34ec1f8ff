/*
 * Decodes fixed-size binary rows of an orbit data file into an X and a Y waveform item wrapped in
 * one orbit item. A header read at the start of each file supplies the data format and scale
 * range. Each row then yields speed, flags, delta times, sampling frequencies, DC and CMV values,
 * a point count and an offset into a separate variable-size stream. Unless only headers are
 * wanted, that offset is used to fetch the X and Y sample arrays. TryReadFileHeader must have set
 * the header before TryParse runs, or TryParse throws.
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
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FileParsing
{
  /// <summary>
  /// Inherits HeaderOnly, PositionInFile, DataEntity and the binary readers from its base, and
  /// overrides the row size, the header read and the row parse for format version 1.0.
  /// </summary>
  internal class Mpc4g2OrbitDataFileReader : Mpc4g2OrbitDataFilesReaderBase
  {
    #region Fields

    /// <summary>
    /// Key into the file definition's version table; RowSize is taken from the entry for this
    /// version.
    /// </summary>
    private static readonly Version _version = new Version(1, 0);
    /// <summary>
    /// Static, so one logger serves every reader instance and the static TryParseRow.
    /// </summary>
    private static readonly Logger _logger =
      LoggerProvider.GetLogger("Mpc4g2OrbitDataFileReader");

    /// <summary>
    /// Set only by TryReadFileHeader; its data format and scale range are passed to the
    /// variable-size read for every row of the file.
    /// </summary>
    private Hd.DataAccess.FilesAccess.FileHeader.DataHeaderWithDataFormat _header;

    #endregion

    /// <summary>
    /// Taken from the version 1.0 entry, so it changes only if that definition does.
    /// </summary>
    protected override int RowSize { get; } =
      Mpc4g2OrbitDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

    public Mpc4g2OrbitDataFileReader(
      IEnumerable<IHdFileMapping> fileMappings,
      IFilesArchive filesArchive,
      IFilesLock filesLock,
      IFileHeaderInformation fileHeaderInformation,
      Mpc4g2OrbitDataEntity dataEntity,
      DataEntityCacheGroup dataEntityCacheGroup,
      IEnumerable<TimeRange> timeRanges,
      bool headerOnly,
      FileArchiveStreamMode streamMode,
      params IDataFilterConstraint[] filterConstraints)
      : base(
      fileMappings,
      filesArchive,
      filesLock,
      fileHeaderInformation,
      dataEntity,
      dataEntityCacheGroup,
      timeRanges,
      headerOnly,
      streamMode,
      filterConstraints)
    {
    }

    /// <summary>
    /// Reads the fields in a fixed order, each at the offset just after the previous one, and stops
    /// at the first field that fails, logging the byte offset and row length. The flag is 1 byte
    /// wide; the floats, flags and int are 4 bytes; the delta times and the long are 8 bytes. The
    /// fields therefore start at 8, 9, 13, 17, 21, 25, 33, 41, 45, 49, 53, 57, 61, 65 and 69, so
    /// the last one occupies bytes 69 to 76.
    /// </summary>
    internal static bool TryParseRow(byte[] rowBytesWithoutTimestamp,
      out bool hasSpeed,
      out float startSpeedValue,
      out float endSpeedValue,
      out Mpc4g2DataFlags xWaveformDataFlags,
      out Mpc4g2DataFlags yWaveformDataFlags,
      out TimeSpan startDeltaTime,
      out TimeSpan endDeltaTime,
      out float startSamplingFrequency,
      out float endSamplingFrequency,
      out float startDcValue,
      out float endDcValue,
      out float startCmvValue,
      out float endCmvValue,
      out int pointCountPerRotation,
      out long positionInVariableSizeDataStream)
    {
      // Fields start at offset 8, not 0; every later offset is counted from here.
      var currentRead = 8;

      // Every out value gets a default first, so the method can return false from any step.
      // Callers then see NaN for unread floats and zero for unread flags, times and counts.
      startSpeedValue = float.NaN;
      endSpeedValue = float.NaN;
      xWaveformDataFlags = 0u;
      yWaveformDataFlags = 0u;
      startDeltaTime = new TimeSpan();
      endDeltaTime = new TimeSpan();
      startSamplingFrequency = float.NaN;
      endSamplingFrequency = float.NaN;
      startDcValue = float.NaN;
      endDcValue = float.NaN;
      startCmvValue = float.NaN;
      endCmvValue = float.NaN;
      pointCountPerRotation = default;
      positionInVariableSizeDataStream = default;

      if (!HdHelper.TryParseBoolean(
          rowBytesWithoutTimestamp, currentRead, out hasSpeed))
      {
        _logger.Error(
          $"Parsing error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      // The flag takes one byte, unlike the four-byte fields that follow.
      ++currentRead;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out startSpeedValue))
      {
        _logger.Error(
          $"Speed parsing error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out endSpeedValue))
      {
        _logger.Error(
          $"Speed parsing error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseEnumFromUInt(
          rowBytesWithoutTimestamp, currentRead, out xWaveformDataFlags))
      {
        _logger.Error(
          $"Flags estimator parsing error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseEnumFromUInt(
          rowBytesWithoutTimestamp, currentRead, out yWaveformDataFlags))
      {
        _logger.Error(
          $"Flags estimator parsing error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      // The delta times and the stream position below are eight bytes wide; changing any width
      // shifts all later offsets and the row size.
      if (!HdHelper.TryParseTimeSpan(
        rowBytesWithoutTimestamp, currentRead, out startDeltaTime))
      {
        _logger.Error(
          $"Timestamp parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 8;

      if (!HdHelper.TryParseTimeSpan(
        rowBytesWithoutTimestamp, currentRead, out endDeltaTime))
      {
        _logger.Error(
          $"Time span parsing error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 8;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out startSamplingFrequency))
      {
        _logger.Error(
          $"Sampling frequency parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out endSamplingFrequency))
      {
        _logger.Error(
          $"Sampling frequency parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out startDcValue))
      {
        _logger.Error(
          $"DC parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out endDcValue))
      {
        _logger.Error(
          $"DC parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out startCmvValue))
      {
        _logger.Error(
          $"DC parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseFloat(
          rowBytesWithoutTimestamp, currentRead, out endCmvValue))
      {
        _logger.Error(
          $"Cmv parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseInt(
        rowBytesWithoutTimestamp, currentRead, out pointCountPerRotation))
      {
        _logger.Error(
          $"Timestamp parse error at byte: {currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      currentRead += 4;

      if (!HdHelper.TryParseLong(
          rowBytesWithoutTimestamp, currentRead,
          out positionInVariableSizeDataStream))
      {
        _logger.Error(
          $"Position in variable size data stream parse error at byte: " +
          $"{currentRead} in row of length {rowBytesWithoutTimestamp.Length}!");
        return false;
      }

      return true;
    }

    protected override bool TryParse(
      DateTime timestamp,
      byte[] rowBytesWithoutTimestamp,
      int fileIndex,
      out ILantariaDataItem dataItem)
    {
      // Rows cannot be decoded without the header's format and scale range, so parsing before a
      // header has been read is treated as a caller error.
      if (_header == null)
      {
        throw new InvalidOperationException("Missing header");
      }

      float[] xData = null;
      float[] yData = null;

      if (!TryParseRow(
        rowBytesWithoutTimestamp,
        out var hasSpeed,
        out var startSpeedValue,
        out var endSpeedValue,
        out var xWaveformDataFlags,
        out var yWaveformDataFlags,
        out var startDeltaTime,
        out var endDeltaTime,
        out var startSamplingFrequency,
        out var endSamplingFrequency,
        out var startDcValue,
        out var endDcValue,
        out var startCmvValue,
        out var endCmvValue,
        out var pointCountPerRotation,
        out var positionInVariableSizeDataStream))
      {
        // Only a failure in the fixed-size part is logged here; a failing variable-size read below
        // returns false without logging in this method.
        LogRowParseError(_logger, timestamp, fileIndex);
        dataItem = null;
        return false;
      }

      // In header-only mode the variable-size stream is not read, and xData and yData stay null.
      if (!HeaderOnly)
      {
        // Passes the row's stored position, the header's data format and its scale minimum and
        // maximum to read both axes from this file's variable-size stream.
        if (!TryParseVariableSizeDataRow(
          GetVariableSizeDataBinaryReader(fileIndex),
          positionInVariableSizeDataStream, _header.DataFormat,
          _header.ScaleRange.Min, _header.ScaleRange.Max, out xData, out yData))
        {
          dataItem = null;
          return false;
        }

        // A read that succeeds but leaves either array missing rejects the whole row. An orbit
        // item thus has sample data for both axes or for neither.
        if (xData == null || yData == null)
        {
          dataItem = null;
          return false;
        }
      }

      // The start time is the row timestamp moved back by the start delta; for example, 1,000,000
      // ticks minus 250,000 gives 750,000. The new DateTime has Unspecified kind, and a delta
      // larger than the timestamp makes the constructor throw.
      var startTime =
        new DateTime(timestamp.Ticks - startDeltaTime.Ticks);

      // With no samples, only the entity and timestamp are kept. Otherwise X gets every row value,
      // its own flags, and sampling settings built from the point count and the start sampling
      // frequency.
      var xWaveform =
        xData == null ?
          new Mpc4g2WaveformDataItem(
            DataEntity.XWaveform, timestamp) :
          new Mpc4g2WaveformDataItem(
            DataEntity.XWaveform,
            timestamp,
            xData,
            Mpc4g2SamplingSettings.GetSamplingSettings(
              pointCountPerRotation, startSamplingFrequency),
            hasSpeed,
            startSpeedValue,
            endSpeedValue,
            startDeltaTime,
            endDeltaTime,
            startSamplingFrequency,
            endSamplingFrequency,
            startDcValue,
            endDcValue,
            startCmvValue,
            endCmvValue,
            xWaveformDataFlags,
            pointCountPerRotation,
            startTime);

      // Built like X but with the Y samples and Y flags; both axes share every other row value,
      // including the sampling settings.
      var yWaveform =
        yData == null ?
          new Mpc4g2WaveformDataItem(
            DataEntity.YWaveform, timestamp) :
          new Mpc4g2WaveformDataItem(
            DataEntity.YWaveform,
            timestamp,
            yData,
            Mpc4g2SamplingSettings.GetSamplingSettings(
              pointCountPerRotation, startSamplingFrequency),
            hasSpeed,
            startSpeedValue,
            endSpeedValue,
            startDeltaTime,
            endDeltaTime,
            startSamplingFrequency,
            endSamplingFrequency,
            startDcValue,
            endDcValue,
            startCmvValue,
            endCmvValue,
            yWaveformDataFlags,
            pointCountPerRotation,
            startTime);

      // Both waveforms are wrapped under the reader's entity with the row timestamp.
      dataItem =
        new Mpc4g2OrbitDataItem(
          DataEntity,
          timestamp,
          xWaveform,
          yWaveform);

      return true;
    }

    protected override bool TryReadFileHeader()
    {
      // The header is read only at the start of a file; later calls keep the header already
      // stored.
      if (IsBeginningOfFile())
      {
        if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(
          CurrentBinaryReader, out _header))
        {
          _logger.Error(
            $"Error while reading header of {ReaderName}, header is invalid!");
          return false;
        }

        // Moves PositionInFile past the header bytes, so row positions are counted after it.
        PositionInFile += HeaderSizeInBytes;
      }

      // Reached when the reader is past the start of the file or the header was read; either way
      // reading may continue.
      return true;
    }
  }
}
