using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	/// <summary>
	/// Reads generic waveform rows into data items. For each file it caches the waveform header,
	/// which supplies point count, data format and scale range, when the reader is at the file's
	/// start. Later rows are decoded using that header. In header-only mode, only row fields are
	/// used and the sample array is not loaded. The row's min-max spread serves as the
	/// prioritization value.
	/// </summary>
	internal class GenericWaveformDataFilesReader : HdDynamicDataFilesReader<GenericWaveformDataEntity>
	{
		/// <summary>
		/// Headers keyed by file mapping index; filled by TryReadFileHeader and required by
		/// TryParse.
		/// </summary>
		private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericWaveformDataFilesReader));

		protected override int RowSize
		{
			get { return GenericWaveformDataFile.RowSize; }
		}

		public GenericWaveformDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
			GenericWaveformDataEntity dataEntity, 
            DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : 
            base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity,  dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			// A row from a file whose header was not read or cached throws rather than returning
			// false.
			if (!_headersByFileIndex.TryGetValue(fileIndex, out WaveformDataHeader fileHeader) || fileHeader == null)
			{
				throw new InvalidOperationException($"Missing '{nameof(WaveformDataHeader)}' instance corresponding to the file index!");
			}

			float[] variableSizeDataValuesArray = null;

			if (!GenericWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp, out var samplingSettings, out var hasSpeed, out float startSpeedValue, out float endSpeedValue, 
				out var dataFlags, out var minValue, out var timeOfMinValue,
				out var maxValue, out var timeOfMaxValue, out var meanValue,  out var stdDeviation,
				out var positionInVariableSizeDataStream))
			{
				LogRowParseError(_logger, timestamp, fileIndex);
                
				dataItem = null;
				return false;
			}

            // The samples are read only outside header-only mode, taking PointCount values from
            // the row's stream position with the header's format and scale.
            if (!HeaderOnly && !GenericWaveformDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream,
                    fileHeader.PointCount, fileHeader.DataFormat, fileHeader.ScaleRange.Min, fileHeader.ScaleRange.Max, out variableSizeDataValuesArray))
			{
				dataItem = null;
				return false;
			}

			// Values stay null only in header-only mode, which yields an item holding just entity
			// and timestamp; otherwise null values fail the parse.
			if (variableSizeDataValuesArray == null)
			{
				if (!HeaderOnly)
				{
					dataItem = null;
					return false;
				}
				else
				{
					dataItem = new GenericWaveformDataItem(DataEntity, timestamp);
				}
			}
			else
			{
				// The speed values are passed only when the row's speed flag is set, and null
				// otherwise.
				dataItem = new GenericWaveformDataItem(DataEntity, timestamp, dataFlags, variableSizeDataValuesArray, samplingSettings, 
					hasSpeed ? startSpeedValue : null, hasSpeed ? endSpeedValue : null);
			}

			return true;
		}

		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (GenericWaveformDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out var minValue, out var maxValue))
			{
				// The absolute spread is used, so for example min -2 and max 3 give 5.
				value = Math.Abs(maxValue - minValue);
				return true;
			}

			value = 0;
			return false;
		}

		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader fileHeader))
				{
					_logger.Error("Couldn't read the header of a " + ReaderName + " file.");
					return false;
				}

				// The first header cached for a file index is kept; later reads of the same index
				// do not replace it.
				if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
				{
					_headersByFileIndex.Add(CurrentFileMappingIndex, fileHeader);
				}

				PositionInFile += HeaderSizeInBytes;
			}
			
			return true;
		}
	}
}
