/*
 * Reads spectrum rows from dynamic data files and turns each into a CmSpectrumDataItem. At the
 * start of each file the header is read and kept, because its data format and scale range are
 * needed to decode values from the variable-size stream. Each row is parsed for its fixed fields,
 * and unless HeaderOnly is set, the values are then loaded at the row's stored offset.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  internal class CmSpectrumDataFilesReader : HdDynamicDataFilesReader<CmSpectrumDataEntity>
  {
    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(DrCmStrings.DATA_ORIGIN_NAME);
    /// <summary>
    /// Set by TryReadFileHeader and replaced at each new file, so values are always decoded with
    /// the current file's format.
    /// </summary>
    private DataAccess.FilesAccess.FileHeader.DataHeaderWithDataFormat _header;

    #endregion


    #region Constructors

    public CmSpectrumDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, CmSpectrumDataEntity dataEntity,
      DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
      : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
    {
    }

    #endregion


    #region Overrides

    protected override int RowSize => CmSpectrumDataFileHelper.RowSize;


    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
	    // TryParse must not run before TryReadFileHeader has read a header; if it does, it throws
	    // instead of guessing a format.
	    if (_header == null)
	    {
		    throw new InvalidOperationException("_header not read yet.");
	    }

      float[] values = null;

	    if (!CmSpectrumDataFileHelper.TryParseRow(rowBytesWithoutTimestamp, out var samplingSettings, out bool hasSpeed, out float speedValue, out DataFlags flags, out long positionInVariableSizeDataStream))
	    {
		    LogRowParseError(_logger, timestamp, fileIndex);
		    dataItem = null;
		    return false;
	    }

		  // With HeaderOnly set, the variable-size stream is not touched and the item is built
		  // with null values.
		  if (!HeaderOnly)
		  {
			  if (!CmSpectrumDataFileHelper.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream, _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out values))
			  {
				  // A failure to read values returns false here without logging, unlike a failure
				  // in the fixed row.
				  dataItem = null;
				  return false;
			  }
		  }

      // Speed is passed as null when the row says it is absent.
      dataItem = new CmSpectrumDataItem(DataEntity, timestamp, values, samplingSettings, hasSpeed ? speedValue : null, flags);
      return true;
    }


    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
			return CmSpectrumDataFileHelper.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }


    protected override bool TryReadFileHeader()
    {
      // Checks the header of the file
      if (IsBeginningOfFile())
      {
        // The header is read straight into _header, so a failed read leaves the field in whatever
        // state TryReadHeader sets.
        if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
        {
          _logger.Error($"Error while reading {ReaderName} header file, the name or version of the file can ne be recognized");
          return false;
        }
        // Moving past the header lines up the row position with the first data row.
        PositionInFile += HeaderSizeInBytes;
      }

      return true;
    }

    #endregion
  }
}
