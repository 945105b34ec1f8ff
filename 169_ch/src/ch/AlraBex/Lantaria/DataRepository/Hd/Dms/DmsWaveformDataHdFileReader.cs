/*
 * Reads rows of DMS waveform data from version 6.0 HD files, extending the indexed waveform files
 * reader. For each file, TryReadFileHeader must run at the start of the file so that the file's
 * waveform header is stored by file mapping index. TryParse then looks up that header and decodes
 * the fixed-size row with TryParseRow. Unless only headers are wanted, it also fetches the sample
 * array from the file's variable-size data stream, at the position the row gives. The stored
 * headers are the state shared between these steps, and a row whose file index has no header makes
 * TryParse throw.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

#endregion

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
	internal class DmsWaveformDataHdFileReader : HdWaveformIndexedDataFilesReader
	{
		#region Constructors and Destructor

		public DmsWaveformDataHdFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
			IDmsWaveformDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<Lantaria.Common.Configuration.Range.TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
			// The base reader is built first, then every mapping must carry file version 6.0,
			// because RowSize and the row offsets below only match that layout. An empty mapping
			// sequence passes, since All returns true for it.
			if (!fileMappings.All(fm => Equals(fm.FileVersion, _version)))
			{
				throw new InvalidOperationException("Some file versions in the mapping are not equal to the current version of the file header.");
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Decodes the fixed part of one row, returning false and logging the offset at the first
		/// field that fails. Parsing starts at offset 8, so the first 8 bytes of the array are
		/// skipped. Traced from the increments, the fields sit at these offsets: flag 8, speeds 9
		/// and 13, data flags 17, delta times 21 and 29, sampling frequencies 37 and 41, DC values
		/// 45 and 49, CMV values 53 and 57, point count 61, min 65 and its time 69, max 77 and its
		/// time 81, two unused floats 89 and 93, stream position 97.
		/// </summary>
		internal static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue,
			out DmsDataFlags dataFlags, out TimeSpan startDeltaTime, out TimeSpan endDeltaTime, out float startSamplingFrequency, out float endSamplingFrequency, out float startDcValue,
			out float endDcValue, out float startCmvValue, out float endCmvValue, out int pointCountPerRotation, out float minValue, out DateTime timeOfMinValue, out float maxValue,
			out DateTime timeOfMaxValue, out long positionInVariableSizeDataStream)
		{
			var index = 8;
			// Every output except hasSpeed gets a default before parsing. On an early failure,
			// fields not yet reached stay NaN, zero or default times, while those before the
			// failure keep their parsed values.
			startSpeedValue = float.NaN;
			endSpeedValue = float.NaN;
			dataFlags = 0x00;
			startDeltaTime = new TimeSpan();
			endDeltaTime = new TimeSpan();
			startSamplingFrequency = float.NaN;
			endSamplingFrequency = float.NaN;
			startDcValue = float.NaN;
			endDcValue = float.NaN;
			startCmvValue = float.NaN;
			endCmvValue = float.NaN;
			pointCountPerRotation = 0;
			minValue = float.NaN;
			timeOfMinValue = new DateTime();
			maxValue = float.NaN;
			timeOfMaxValue = new DateTime();
			positionInVariableSizeDataStream = 0;
			if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed))
			{
				_logger.Error($"Error while trying to parse a boolean at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			// The boolean takes one byte, so the index moves by one. Later steps move by 4 for
			// 32-bit values and by 8 for time spans, date times and longs.
			index++;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startSpeedValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endSpeedValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out dataFlags))
			{
				_logger.Error($"Error while trying to parse an enum as UInt32 at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, index, out startDeltaTime))
			{
				_logger.Error($"Error while trying to parse a timespan at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 8;
			if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, index, out endDeltaTime))
			{
				_logger.Error($"Error while trying to parse a timespan at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 8;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startSamplingFrequency))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endSamplingFrequency))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startDcValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endDcValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startCmvValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endCmvValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out pointCountPerRotation))
			{
				_logger.Error($"Error while trying to parse an int at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out minValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, index, out timeOfMinValue))
			{
				_logger.Error($"Error while trying to parse a local date time at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 8;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out maxValue))
			{
				_logger.Error($"Error while trying to parse a float at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, index, out timeOfMaxValue))
			{
				_logger.Error($"Error while trying to parse a local date time at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 8;
			// These two floats are only checked for parsing, and their values are discarded.
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out _))
			{
				_logger.Error($"Error while trying to parse a local date time at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out _))
			{
				_logger.Error($"Error while trying to parse a local date time at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			index += 4;
			// Offset of this row's sample block in the file's variable-size data stream, used by
			// TryParse to fetch the samples.
			if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, index, out positionInVariableSizeDataStream))
			{
				_logger.Error($"Error while trying to parse a long at file position {index} in a row of {rowBytesWithoutTimestamp.Length} bytes");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds one data item from a row, using the header stored for the row's file to get the
		/// point count, data format and scale range needed to decode the samples.
		/// </summary>
		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			// A missing or null header means TryReadFileHeader stored none for this file index.
			// The code treats this as a broken read order and throws, instead of rejecting the
			// row.
			if (!_headersByFileIndex.TryGetValue(fileIndex, out var header) || header == null)
			{
				throw new InvalidOperationException("The header corresponding to the file index is not available. This should not happen.");
			}

			float[] data = null;
			// The times of the min and max values are parsed here but not used.
			if (!TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var startSpeedValue, out var endSpeedValue,
					out var dataFlags, out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency,
					out var endSamplingFrequency, out var startDcValue, out var endDcValue, out var startCmvValue,
					out var endCmvValue, out var pointCountPerRotation, out var minValue, out _,
					out var maxValue, out _, out var dataPositionInVariableSizeDataStream))
			{
				LogRowParseError(_logger, timestamp, fileIndex);
				dataItem = null;
				return false;
			}

			// In header-only mode the sample block is never read and data stays null. Otherwise a
			// failed sample read rejects the row without logging here.
			if (!HeaderOnly && !TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), dataPositionInVariableSizeDataStream, header.PointCount, header.DataFormat, header.ScaleRange.Min, header.ScaleRange.Max, out data))
			{
				dataItem = null;
				return false;
			}

			// The absolute time is the timestamp minus the end delta. For example, 1,000,000 ticks
			// minus an end delta of 250,000 ticks gives 750,000 ticks. An end delta larger than
			// the timestamp would give negative ticks, which the DateTime constructor rejects with
			// an exception.
			var dataAbsoluteTime = new DateTime(timestamp.Ticks - endDeltaTime.Ticks);
			// With samples, the item carries every row field plus sampling settings derived from
			// the point count per rotation and the start sampling frequency. Without samples, as
			// in header-only mode, it holds only the entity and timestamp, and the parsed row
			// fields are dropped.
			dataItem = data != null ?
				new DmsWaveformDataItem(DataEntity, timestamp, data, DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed,
					startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags, pointCountPerRotation, dataAbsoluteTime) :
				new DmsWaveformDataItem(DataEntity, timestamp);

			return true;
		}

		/// <summary>
		/// Reads a header only when the reader is at the start of a file. At any other position it
		/// returns true without reading anything.
		/// </summary>
		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader header))
				{
					_logger.Error("Error while trying to read the header of file reader " + ReaderName + ". The file may be corrupted, and will not be read a this time.");
					return false;
				}

				// Only the first header read for a mapping index is kept, so reading the same file
				// again does not replace it.
				if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
				{
					_headersByFileIndex.Add(CurrentFileMappingIndex, header);
				}

				// Moving past the header leaves the position at the first row.
				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		#endregion

		/// <summary>
		/// The single supported file version, used both by the constructor check and to select the
		/// row size.
		/// </summary>
		private static readonly Version _version = new Version(6, 0);
		private static readonly Logger _logger = LoggerProvider.GetLogger("DataRepository");
		/// <summary>
		/// Headers keyed by file mapping index. TryReadFileHeader fills it and TryParse reads it,
		/// and entries are never removed.
		/// </summary>
		private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

		/// <summary>
		/// Bytes per row, as listed for version 6.0 in the file definition.
		/// </summary>
		protected override int RowSize { get; } = DataRepository.Hd.Dms.DmsWaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;
	}
}
