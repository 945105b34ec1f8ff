/*
 * Decodes the fixed-size rows of the waveform data file, with the timestamp already removed, and
 * reads the variable-length sample arrays those rows point to. The row layout has byte offsets 0
 * sampling mode, 4 divisor or frequency, 8 span, 12 speed flag, 13 start speed, 17 end speed, 21
 * data flags, 25 min, 29 time of min, 37 max, 41 time of max, 49 mean, 53 standard deviation and
 * 57 stream position. TryParseRow walks this layout in full, while TryParseMinMaxValues and
 * TryParseRowSpeed jump straight to fixed offsets in it. Each parser reports failure through its
 * return value instead of throwing.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation
{
    /// <summary>
    /// Helper class for WaveformData data file.
    /// </summary>
    internal static class WaveformDataFileHelper
    {
        /// <summary>
        /// The dated version of the Waveform data file.
        /// </summary>
        public static readonly Version FileVersion = new Version(1, 0);
        /// <summary>
        /// The row size in bytes of the Waveform data file.
        /// </summary>
        public static readonly int RowSize = 8/*Timestamp*/ + 12/*Sampling settings*/ + 9/*Speed*/ + 4/*Data flags*/ + 24/*MinMax with times*/ + 8/*Mean StdDev*/ + 8/*position in variable size data stream*/;

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(17462));

        /// <summary>
        /// Every out value is given a NaN or default value before parsing, so each one is assigned
        /// even on an early return. After a failure, the fields parsed before the failing one keep
        /// their parsed values; for example, samplingSettings is already built if parsing stops at
        /// the speed flag.
        /// </summary>
        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out StandardSamplingSettings samplingSettings, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, out DemodulationDataFlags dataFlags, out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out float meanValue, out float stdDeviation, out long positionInVariableSizeDataStream)
        {
            // This cursor advances by the width of each field just read. Any change to a field
            // width must also change the hard-coded offsets in TryParseMinMaxValues and
            // TryParseRowSpeed.
            var position = 0;
            hasSpeed = false;
			samplingSettings = null;
            startSpeedValue = float.NaN;
            endSpeedValue = float.NaN;
            dataFlags = 0;
            minValue = float.NaN;
            timeOfMinValue = default(DateTime);
            maxValue = float.NaN;
            timeOfMaxValue = default(DateTime);
            meanValue = float.NaN;
            stdDeviation = float.NaN;
            positionInVariableSizeDataStream = 0;
            int samplingMode;
            float samplingDivisorOrFrequency;
            float span;
            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, position, out samplingMode))
            {
                _logger.Error(StringTable.Get(19788) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
                return false;
            }
            position += 4;
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out samplingDivisorOrFrequency))
            {
                _logger.Error(StringTable.Get(20197) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
                return false;
            }
            position += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out span))
            {
                _logger.Error(StringTable.Get(20138) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
                return false;
            }
            position += 4;
			// The constructor takes span before divisor or frequency, although the file stores the
			// divisor or frequency at offset 4 and the span at offset 8.
			samplingSettings = new StandardSamplingSettings((SamplingMode)samplingMode, span, samplingDivisorOrFrequency);
			if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, position, out hasSpeed))
            {
                _logger.Error(StringTable.Get(20075) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
                return false;
            }
            // The speed flag occupies a single byte, so the cursor moves by 1 here, to offset 13.
            position++;
            // Both speed values are read even when hasSpeed is false, because their bytes are
            // present in every row. TryParseRow returns whatever they hold, while TryParseRowSpeed
            // ignores them when the flag is false.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out startSpeedValue))
            {
                _logger.Error(StringTable.Get(19984) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
                return false;
            }
            position += 4;
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out endSpeedValue))
            {
                _logger.Error(StringTable.Get(18907) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
                return false;
            }
            position += 4;
			if (!HdHelper.TryParseEnumFromUInt<DemodulationDataFlags>(rowBytesWithoutTimestamp, position, out dataFlags))
            {
                _logger.Error(StringTable.Get(18844) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
            position += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out minValue))
            {
                _logger.Error(StringTable.Get(18763) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
            position += 4;
			// Each extreme is stored as a 4-byte float followed by its 8-byte DateTime.
			if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, position, out timeOfMinValue))
            {
                _logger.Error(StringTable.Get(18806) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
            position += 8;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out maxValue))
            {
                _logger.Error(StringTable.Get(18740) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
            position += 4;
			if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, position, out timeOfMaxValue))
            {
                _logger.Error(StringTable.Get(18663) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
            position += 8;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out meanValue))
            {
                _logger.Error(StringTable.Get(18597) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
            position += 4;
			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out stdDeviation))
            {
                _logger.Error(StringTable.Get(18513) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
            position += 4;
			// The stream position is the last field, at offset 57 and ending at 65. Adding the
			// 8-byte timestamp gives the 73-byte RowSize.
			if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, position, out positionInVariableSizeDataStream))
            {
                _logger.Error(StringTable.Get(18453) + position + StringTable.Get(20206) + rowBytesWithoutTimestamp.Length + StringTable.Get(20203));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Seeks the reader's base stream to the absolute position stored in a row, then reads
		/// length values as raw floats or as scaled UInt16 mapped into rangeMin to rangeMax. The
		/// stream is left after the values read. Any exception, including one from the seek or from
		/// reading past the end, is logged and turned into false with null values.
		/// </summary>
		public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, int length, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] values)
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
						// This throw happens inside the try, so an unknown format also ends in the
						// catch and returns false.
						throw new ArgumentOutOfRangeException(StringTable.Get(19310), dataFormat, null);
				}
			}
			catch (Exception ex)
			{
                _logger.Error(ex, StringTable.Get(17527) + length + StringTable.Get(17436) + positionInVariableSizeDataStream);
				values = null;
				return false;
			}
		}

		/// <summary>
		/// Reads min at offset 25 (12 + 9 + 4) and max at 37 (25 + 4 + 8), skipping the time of the
		/// minimum. Both reads are attempted even if the first fails. On any failure both outputs
		/// are set to 0, not to the NaN that TryParseRow uses.
		/// </summary>
		public static bool TryParseMinMaxValues(byte[] rowBytesWithoutTimestamp, out float minValue, out float maxValue)
        {
            var position = 12/*Sampling settings*/ + 9/*Speed*/ + 4/*Data flags*/;
            var isSuccessful = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out minValue);
            position += 4/*Min Value*/ + 8/*Time of Min Value*/;
            isSuccessful &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out maxValue);

            if (isSuccessful)
            {
                return true;
            }

            minValue = 0;
            maxValue = 0;
            return false;
        }

        /// <summary>
        /// Returns one of three results: ParseError if the flag or either speed can't be read,
        /// NoValue if the row has no speed, or Success with the mean of start and end speed. For
        /// example, a start of 1200 and an end of 1260 give 1230.
        /// </summary>
        public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            var position = 12/*Sampling settings*/;
            bool hasSpeed;
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, position, out hasSpeed))
            {
                speed = float.NaN;
                return ParseBlockValueResult.ParseError;
            }
            position++;
            if (!hasSpeed)
            {
                speed = float.NaN;
                return ParseBlockValueResult.NoValue;
            }

            var canConvert = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out var startSpeed);
            position += 4;
            var endSpeed = float.NaN;
            // The end speed is read only if the start speed parsed, so a failed start speed skips
            // the second read and leads straight to ParseError.
            if (canConvert)
            {
                canConvert &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out endSpeed);
            }
            if (canConvert)
            {
                speed = (startSpeed + endSpeed) / 2.0f;
                return ParseBlockValueResult.Success;
            }
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }
    }
}
