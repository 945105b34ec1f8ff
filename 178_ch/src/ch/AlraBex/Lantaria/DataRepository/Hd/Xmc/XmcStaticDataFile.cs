/*
 * Decodes the binary rows of waveform pair files and reads the waveform arrays they point to, and
 * provides a counter for such files that also reads their header. A row holds fixed-size fields: a
 * speed flag, start and end speed, flags for the X and Y waveforms, start and end delta time,
 * sampling frequency, DC and CMV values, and points per rotation. It ends with an offset into a
 * separate variable-size data stream. TryParseRow returns that offset, and
 * TryParseVariableSizeDataRow then seeks a BinaryReader there and reads the X and then the Y
 * waveform array. The counter steps through rows by RowSize and reads the header only when
 * positioned at the start of a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    /// <summary>
    /// Holds only constants and a logger; all parsing is done by static methods on buffers and
    /// readers the caller supplies.
    /// </summary>
    internal static class XmcWaveformPairDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcStaticDataFile));

        public static readonly Version FileVersion = new Version(3, 0);

        /// <summary>
        /// Byte length of one row, used by the counter as its step size.
        /// </summary>
        public static readonly int RowSize = 85;

        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed, out float startSpeedValue, out float endSpeedValue,
            out XmcDataFlags xWaveformDataFlags, out XmcDataFlags yWaveformDataFlags,
            out TimeSpan startDeltaTime, out TimeSpan endDeltaTime,
            out float startSamplingFrequency, out float endSamplingFrequency,
            out float startDcValue, out float endDcValue,
            out float startCmvValue, out float endCmvValue,
            out int pointCountPerRotation, out long positionInVariableSizeDataStream)
        {
            // Field parsing starts at byte 8 of the row bytes. Each later offset is the sum of the
            // sizes of the fields before it, so fields must be read in exactly this order.
            // Example: hasSpeed sits at 8, start speed at 9, end speed at 13 and the X flags at
            // 17.
            var rowPosition = 8;

            startSpeedValue = endSpeedValue = float.NaN; //because usage of function in other parts or result error, we do not use 0 for speed
            // Every out value gets a default before any parsing so that an early return still
            // leaves all of them assigned. The other floating values use NaN as the speed does, so
            // a value that was never parsed cannot pass for a measured zero.
            xWaveformDataFlags = yWaveformDataFlags = 0;
            startDeltaTime = endDeltaTime = default;
            startSamplingFrequency = endSamplingFrequency = float.NaN;
            startDcValue = endDcValue = float.NaN;
            startCmvValue = endCmvValue = float.NaN;
            pointCountPerRotation = 0;
            positionInVariableSizeDataStream = 0;

            // Each step logs the field name, offset and row length and returns false at the first
            // failure. Fields before that point keep their parsed values and later fields keep
            // their defaults.
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, rowPosition, out hasSpeed))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(hasSpeed)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            // A C# bool is one byte, so the start speed begins right after the flag.
            rowPosition += sizeof(bool); //HasSpeed

            // Start speed is read whether or not hasSpeed is set; what to do with it is left to
            // the caller.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out startSpeedValue))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(startSpeedValue)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //Start speed

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out endSpeedValue))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(endSpeedValue)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //end speed

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, rowPosition, out xWaveformDataFlags))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(xWaveformDataFlags)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            // The step is the size of the XmcDataFlags type, so the offset of every later field
            // depends on that enum's underlying type.
            rowPosition += sizeof(XmcDataFlags); //xWaveformDataFlags

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, rowPosition, out yWaveformDataFlags))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(yWaveformDataFlags)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(XmcDataFlags); //yWaveformDataFlags

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, rowPosition, out startDeltaTime))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(startDeltaTime)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            // Each delta time takes a fixed 8 bytes in the row.
            rowPosition += 8; //Start DeltaTime

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, rowPosition, out endDeltaTime))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(endDeltaTime)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += 8; //End DeltaTime

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out startSamplingFrequency))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(startSamplingFrequency)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //Start SamplingFrequency

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out endSamplingFrequency))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(endSamplingFrequency)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //End SamplingFrequency

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out startDcValue))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(startDcValue)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //start DcValue

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out endDcValue))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(endDcValue)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //end DcValue

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out startCmvValue))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(startCmvValue)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //start CmvValue

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowPosition, out endCmvValue))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(endCmvValue)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(float); //end CmvValue

            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, rowPosition, out pointCountPerRotation))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(pointCountPerRotation)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            rowPosition += sizeof(int); //PointCountPerRotation

            // The last field is a 64-bit offset into the variable-size data stream. Nothing
            // follows it, so rowPosition is not advanced afterwards.
            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, rowPosition, out positionInVariableSizeDataStream))
            {
                _logger.Error($"{nameof(XmcStaticDataFile)} Could not parse {nameof(positionInVariableSizeDataStream)} in row bytes at position {rowPosition} while row length is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the waveform arrays of one row from the variable-size stream. Seeking first makes
        /// the result independent of where earlier reads left the stream. The X array is read
        /// before the Y array because the Y data follows it in the stream. rangeMin and rangeMax
        /// only matter for ScaledUInt16, where both arrays are scaled with the same range.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat,
            float rangeMin, float rangeMax, out float[] xWaveformValue, out float[] yWaveformValue)
        {
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            // Assigned up front because && stops after a failed X read, which would otherwise
            // leave the Y output unassigned. A failed X read therefore returns false with Y null.
            yWaveformValue = null;
            switch (dataFormat)
            {
                case HdDataFormat.Float:
                    return
                        HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out xWaveformValue) &&
                        HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out yWaveformValue);
                case HdDataFormat.ScaledUInt16:
                    return
                        HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out xWaveformValue) &&
                        HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out yWaveformValue);
                // An unknown format throws ArgumentOutOfRangeException instead of returning false,
                // after the stream position has already been moved.
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }
    }

    /// <summary>
    /// Differs from the other counters by overriding TryReadFileHeader, because these files begin
    /// with a header that carries a data format.
    /// </summary>
    internal class XmcWaveformPairDataFileCounter : HdDataCounterFilesReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcWaveformPairDataFileCounter));

        protected override int RowSize => XmcWaveformPairDataFile.RowSize;

        public XmcWaveformPairDataFileCounter(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        /// <summary>
        /// Reads a header only at the beginning of a file; anywhere else it reports success without
        /// touching the stream.
        /// </summary>
        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                // The parsed header is discarded, because only the success of the read matters
                // here. A failure is logged with ReaderName and stops reading.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out DataHeaderWithDataFormat _))
                {
                    _logger.Error("Could not read the file header of " + ReaderName + ".");
                    return false;
                }

                // The tracked position moves by the fixed HeaderSizeInBytes rather than by the
                // number of bytes the header reader consumed.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }
    }
}
