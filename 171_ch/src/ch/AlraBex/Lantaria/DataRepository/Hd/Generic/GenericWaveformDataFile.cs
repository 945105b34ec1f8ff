/*
 * Defines the binary row layout of generic waveform data files and the parsers for it. TryParseRow
 * decodes the fixed part of a row, read after its timestamp, into sampling settings, speed values,
 * flags and statistics. It also yields an offset into a separate variable-size stream.
 * TryParseVariableSizeDataRow seeks to that offset and decodes the sample array in the file's data
 * format. TryParseMinMaxValues reads only the two extremes at their fixed offsets, avoiding a full
 * parse. GenericWaveformDataFileRowWriter writes the same fields in the same order.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Generic;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	public static class GenericWaveformDataFile
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericWaveformDataFile));

		public static readonly Version FileVersion = new Version(2, 0);

        /// <summary>
        /// The 8-byte timestamp plus 61 bytes of fields: int 4, float 4, bool 1, two speed floats
        /// 8, uint flags 4, float 4, DateTime 8, float 4, DateTime 8, two floats 8 and a long 8.
        /// </summary>
        public static readonly int RowSize = 69;

		/// <summary>
		/// Fields are read sequentially, with positionInRow advanced by each field's byte width.
		/// The first failure logs the offset and returns false, leaving later outputs at the
		/// defaults set below.
		/// </summary>
		public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out StandardSamplingSettings samplingSettings,
			out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, 
			out GenericDataFlags dataFlags, out float minValue, out DateTime timeOfMinValue, 
			out float maxValue, out DateTime timeOfMaxValue, out float meanValue, out float stdDeviation, 
			out long positionInVariableSizeDataStream)
		{
			var positionInRow= 0;

			// Every out value gets a default before any parsing, so a false result still assigns
			// them all: NaN floats, default DateTimes, null settings and a zero stream position.
			samplingSettings = null;
			hasSpeed = false;
			startSpeedValue = float.NaN;
			endSpeedValue = float.NaN;
			dataFlags = GenericDataFlags.None;
            minValue = float.NaN;
			timeOfMinValue = default(DateTime);
			maxValue = float.NaN;
			timeOfMaxValue = default(DateTime);
			meanValue = float.NaN;
			stdDeviation = float.NaN;
			positionInVariableSizeDataStream = 0;

			int samplingModeInt;
			if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, positionInRow, out samplingModeInt))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseInt)}': Parsing of int (sampling mode) failed, at position {positionInRow} " +
				              $"in a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 4;

			float sampleRate;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out sampleRate))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseFloat)}': Parsing of int (sample rate) failed, at position {positionInRow} " +
				              $"in a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 4;

			// The stored float is passed as the third argument, and 2.56 times it as the second;
			// for example, a stored 1000 gives 2560 and 1000.
			samplingSettings = new StandardSamplingSettings((SamplingMode)samplingModeInt, 2.56f * sampleRate, sampleRate);

			if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, positionInRow, out hasSpeed))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseBoolean)}': Parsing of bool (hasSpeed) failed, at position {positionInRow} in " +
				              $"a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 1;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out startSpeedValue))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseFloat)}': Parsing of float (startSpeedValue index) failed, at position {positionInRow} in " +
				              $"a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

            positionInRow += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out endSpeedValue))
            {
                _logger.Error($"Error when calling '{nameof(HdHelper.TryParseFloat)}': Parsing of float (endSpeedValue value) failed, at position {positionInRow} in " +
                              $"a row of size {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            positionInRow += 4;

            // The flags are read as a 4-byte uint and cast to the enum, matching the uint the
            // writer stores.
            if (!HdHelper.TryParseEnumFromUInt<GenericDataFlags>(rowBytesWithoutTimestamp, positionInRow, out dataFlags))
            {
                _logger.Error($"Error when calling '{nameof(HdHelper.TryParseUInt)}': Parsing of uint (dataFlags) failed, at position {positionInRow} in " +
                              $"a row of size {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            positionInRow += 4;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out minValue))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseFloat)}': Parsing of float (minValue) failed, at position {positionInRow} in " +
				              $"a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 4;

			if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, positionInRow, out timeOfMinValue))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseDateTime)}': Parsing of DateTime (timeOfMinValue) failed, at position {positionInRow} " +
				              $"in a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 8;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out maxValue))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseFloat)}': Parsing of float (maxValue) failed, at position {positionInRow} in " +
				              $"a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 4;

			if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, positionInRow, out timeOfMaxValue))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseDateTime)}': Parsing of DateTime (timeOfMaxValue) failed, at position {positionInRow} " +
				              $"in a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 8;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out meanValue))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseFloat)}': Parsing of float (meanValue) failed, at position {positionInRow} in " +
				              $"a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 4;

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out stdDeviation))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseFloat)}': Parsing of float (stdDeviation) failed, at position {positionInRow} in " +
				              $"a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			positionInRow += 4;

			// The last field, at offset 53, is an 8-byte position into the variable-size stream,
			// ending the row at byte 61.
			if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, positionInRow, out positionInVariableSizeDataStream))
			{
				_logger.Error($"Error when calling '{nameof(HdHelper.TryParseLong)}': Parsing of long (positionInVariableSizeDataStream) failed, at position {positionInRow} " +
				              $"in a row of size {rowBytesWithoutTimestamp.Length}.");
				return false;
			}

			return true;
		}

		/// <summary>
		/// The shared reader is repositioned before decoding, so each call depends only on the
		/// given offset and not on earlier reads. Any exception is logged, yields null values and
		/// returns false, including the one thrown for an unsupported format.
		/// </summary>
		public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, int length, HdDataFormat dataFormat, 
			float rangeMin, float rangeMax, out float[] values)
		{
			try
			{
				binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

				switch (dataFormat)
				{
					case HdDataFormat.Float:
						return HdHelper.TryDeserializeFloatArray(binaryReader, length, out values);

					case HdDataFormat.ScaledUInt16:
						return HdHelper.TryDeserializeScaledUInt16ToFloatArray(binaryReader, rangeMin, rangeMax, length, out values);

					default:
						throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
				}
			}
			catch (Exception exception)
			{
				_logger.Error(exception, $"Error when trying to parse a variable size data field of length {length} from position {positionInVariableSizeDataStream}.");
				values = null;
				return false;
			}
		}

		/// <summary>
		/// Offset 21 skips mode, rate, speed flag, both speeds and the flags; adding 4 + 8 skips
		/// minValue and its DateTime, landing at offset 33.
		/// </summary>
		public static bool TryParseMinMaxValues(byte[] rowBytesWithoutTimestamp, out float minValue, out float maxValue)
		{
			int positionInRow = 4 + 4 + 1 + 4 + 4 + 4;

			bool result = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out minValue);

			positionInRow += 4 + 8;

			// The non-short-circuit & runs the second parse even when the first failed. On any
			// failure, both outputs are reset to 0.
			if (result & HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInRow, out maxValue))
			{
				return true;
			}

			minValue = 0;
			maxValue = 0;
			return false;
		}
	}
}
