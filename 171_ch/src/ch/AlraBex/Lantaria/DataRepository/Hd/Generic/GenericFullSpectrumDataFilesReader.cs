/*
 * Rebuilds full spectrum items from data files by reading the header once per file, then parsing
 * each row and, unless only headers are requested, its X and Y spectra. The header read in
 * TryReadFileHeader gives the data format and scale range used to decode spectra, so it must come
 * before any row. Speed filtering reads only the speed fields through TryParseRowSpeed.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
  public class GenericFullSpectrumDataFilesReader : HdDynamicDataFilesReader<GenericFullSpectrumDataEntity>
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger("GenericFullSpectrumDataFilesReader");
    /// <summary>
    /// Set by TryReadFileHeader at the start of each file and required by TryParse.
    /// </summary>
    private DataHeaderWithDataFormat? _header;

    public GenericFullSpectrumDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
      GenericFullSpectrumDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
      : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
    {
    }

    protected override int RowSize => GenericFullSpectrumDataFile.RowSize;

    /// <summary>
    /// On success, returns a full spectrum item wrapping one X and one Y spectrum item that share
    /// the timestamp, sampling settings and speeds. Speeds are passed as null when the row has no
    /// speed.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
    {
      if (_header == null)
        throw new InvalidOperationException($"Unable to call {nameof(TryParse)} before header is successfully parsed");

      // Left null in header-only mode, which selects the timestamp-only items built below.
      var xSpectrumPolarValue = (LantariaPolarValue[]?)null;
      var ySpectrumPolarValue = (LantariaPolarValue[]?)null;

      if (!GenericFullSpectrumDataFile.TryParseRow(rowBytesWithoutTimestamp, out var samplingSettings, out var hasSpeed,
            out var startSpeedValue, out var endSpeedValue, out var xSpectrumDataFlags, out var ySpectrumDataFlags,
            out var positionInVariableSizeDataStream))
      {
        LogRowParseError(_logger, timestamp, fileIndex);
        dataItem = null;
        return false;
      }

      if (!HeaderOnly)
      {
        // The variable-size reader belongs to the same file index as the row, because the stored
        // offset is relative to that file's stream.
        if (!GenericFullSpectrumDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex),
              positionInVariableSizeDataStream, _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out xSpectrumPolarValue, out ySpectrumPolarValue))
        {
          dataItem = null;
          return false;
        }

        if (xSpectrumPolarValue == null || ySpectrumPolarValue == null)
        {
          dataItem = null;
          return false;
        }
      }
      GenericSpectrumDataItem? xSpectrumDataItem;

      // A null spectrum is accepted only in header-only mode. Otherwise the checks above have
      // already returned false, so this branch keeps the item valid if those checks change.
      if (xSpectrumPolarValue == null)
      {
        if (!HeaderOnly)
        {
          dataItem = null;
          return false;
        }
        xSpectrumDataItem = new GenericSpectrumDataItem(DataEntity.XSpectrum, timestamp);
      }
      else
      {
        xSpectrumDataItem = new GenericSpectrumDataItem(DataEntity.XSpectrum, timestamp, xSpectrumDataFlags, xSpectrumPolarValue, samplingSettings, hasSpeed ? startSpeedValue : default(float?), hasSpeed ? endSpeedValue : default(float?));
      }

      GenericSpectrumDataItem? ySpectrumDataItem;

      if (ySpectrumPolarValue == null)
      {
        if (!HeaderOnly)
        {
          dataItem = null;
          return false;
        }
        ySpectrumDataItem = new GenericSpectrumDataItem(DataEntity.YSpectrum, timestamp);
      }
      else
      {
        ySpectrumDataItem = new GenericSpectrumDataItem(DataEntity.YSpectrum, timestamp, ySpectrumDataFlags, ySpectrumPolarValue, samplingSettings, hasSpeed ? startSpeedValue : default(float?), hasSpeed ? endSpeedValue : default(float?));
      }

      dataItem = new GenericFullSpectrumDataItem(DataEntity, timestamp, xSpectrumDataItem, ySpectrumDataItem);

      return true;
    }

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed) => GenericFullSpectrumDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

    protected override bool TryReadFileHeader()
    {
      if (IsBeginningOfFile())
      {
        if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
        {
          _logger.Error($"Unable to parse header from current file of {ReaderName}");
          return false;
        }
        // Moves the row position past the header so the first row is read from the right offset.
        // Files not at their beginning are left as they are.
        PositionInFile += HeaderSizeInBytes;
      }

      return true;
    }
  }
}
