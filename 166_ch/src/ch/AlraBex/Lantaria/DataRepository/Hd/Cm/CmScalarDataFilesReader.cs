/*
 * Reads scalar rows from static-size data files and turns each into a CmScalarDataItem. The base
 * reader hands over the timestamp and the rest of the row bytes, and these overrides decode them
 * through CmScalarDataFileHelper and the static row reader. Prioritization uses the amplitude, and
 * per-dimension lookups read amplitude or rotation speed straight from the bytes without building
 * a data item. Any other dimension is left to the base class.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  internal class CmScalarDataFilesReader : HdStaticDataFilesReader<CmScalarDataEntity>
  {

    #region Constructors

    public CmScalarDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, CmScalarDataEntity dataEntity,
      DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
      : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
    }

    #endregion


    #region Overrides

    /// <summary>
    /// Tells the base reader how many bytes make up each row when it steps through the file.
    /// </summary>
    protected override int RowSize => CmScalarDataFileHelper.RowSize;


    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
      if (!CmScalarDataFileHelper.TryParseRow(rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DataFlags flags, out float amplitude, out var severityLevel))
      {
        // On a bad row, the error is logged with its timestamp and file index, and the item is
        // null.
        LogRowParseError(_logger, timestamp, fileIndex);
        dataItem = null;
        return false;
      }

      // Speed becomes null when the row's flag says it is absent, so the stored speed float is
      // ignored.
      dataItem = new CmScalarDataItem(DataEntity, timestamp, flags, amplitude, hasSpeed ? speed : null) { SeverityLevel = severityLevel};
      return true;
    }


    /// <summary>
    /// Ranks rows by their amplitude value, read directly without decoding the other fields.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
      return CmScalarDataFileHelper.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    }


		/// <summary>
		/// Returns Success, NoValue or ParseError, so callers can tell a missing speed from a
		/// broken row.
		/// </summary>
		protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
		{
			return CmStaticDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
		}


		protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
		{
			// Amplitude and rotation speed are served here from fixed offsets, which is cheaper
			// than a full parse.
			if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
			{
				return CmScalarDataFileHelper.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
			}

			if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
			{
				// Both NoValue and ParseError turn into false, so an absent speed and an
				// unreadable one look the same to callers.
				return CmStaticDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
			}

			return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
		}

		#endregion


		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(DrCmStrings.DATA_ORIGIN_NAME);

    #endregion
  }
}
