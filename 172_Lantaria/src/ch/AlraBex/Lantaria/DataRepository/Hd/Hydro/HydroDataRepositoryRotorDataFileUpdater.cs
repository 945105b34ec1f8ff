/*
 * Converts a rotor data file from version 2.0 to 3.0. It copies the header with the new version,
 * then walks the fixed-size rows. For each row it follows an offset into the variable-size data
 * file, reads the waveform arrays and computes min-gap and pole values and their timestamps. It
 * inserts these into a wider output row. Any header, row or variable-size read failure logs and
 * returns false, ending the conversion of that file.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Update rotor file V2.0 to V3.0.
/// </summary>
internal class HydroDataRepositoryRotorDataFileUpdater : HdDataRepositoryDataFileUpdater
{
    private static readonly Version _fromVersion = new Version(2, 0);
    private static readonly Version _toVersion = new Version(3, 0);
    private static readonly Logger _logger =
        LoggerProvider.GetLogger(nameof(HydroDataRepositoryRotorDataFileUpdater));
    /// <summary>
    /// Byte count the position counter advances past the header; it must equal what TryReadHeader
    /// consumes, since the loop bound is tracked by this counter rather than read back from the
    /// stream.
    /// </summary>
    private const int HEADER_SIZE_V2 = 48;
    /// <summary>
    /// Fixed leading block of each V2 row; fields are picked from it at byte offsets 0, 8, 12, 16,
    /// 17 and 26, and it is copied unchanged into the output row.
    /// </summary>
    private static readonly int _sizeOfPart1 = 90;
    /// <summary>
    /// Int64 offset of this row's data in the variable-size file, copied unchanged to the end of
    /// the output row.
    /// </summary>
    private static readonly int _sizeOfPart2 = 8; // length VariableSizeDataIndex

    /// <summary>
    /// Rows cannot be converted without the variable-size file, because the waveform used for the
    /// new values lives there.
    /// </summary>
    public override bool RequireVariableSizeFile => true;

    public HydroDataRepositoryRotorDataFileUpdater()
        : base(_fromVersion, _toVersion, HydroDataRepositoryContentIdentifierProvider.HydroRotorDataRepositoryContentIdentifier)
    {
    }

    protected override bool SetNewFileContentToNewStream(IHdDataRepository dataRepository, string filePath, string variableSizeFilePath, Stream streamOfFileToUpdate, Stream streamContainingTheNewContentOfFile, Stream streamOfVariableSizeDataFileToUpdate, Stream streamContainingTheNewContentOfVariableSizeDataFile)
    {
        if (streamOfFileToUpdate == null)
        {
            throw new ArgumentNullException(nameof(streamOfFileToUpdate));
        }

        if (streamContainingTheNewContentOfFile == null)
        {
            throw new ArgumentNullException(nameof(streamContainingTheNewContentOfFile));
        }

        if (streamOfVariableSizeDataFileToUpdate == null)
        {
            throw new ArgumentNullException(nameof(streamOfVariableSizeDataFileToUpdate));
        }

        BinaryReader inputFileReader = new BinaryReader(streamOfFileToUpdate);
        BinaryReader variableInputFileReader = new BinaryReader(streamOfVariableSizeDataFileToUpdate);
        BinaryWriter outputFileWriter = new BinaryWriter(streamContainingTheNewContentOfFile);

        var currentPosition = 0L;
        // Rewinds so the header is read from byte 0 whatever the stream position was.
        inputFileReader.BaseStream.Seek(currentPosition, SeekOrigin.Begin);
        // The loop reads 98-byte records (90 + 8) until this length; a truncated last record
        // yields short arrays, so a BitConverter call throws and the catch returns false.
        var endPosition = streamOfFileToUpdate.Length;

        // Decode and write header
        if (!TryReadHeader(inputFileReader, out System.Guid dataTypeIdentifier, out Version fileVersion, out var dataEntityId,
                out var dataEntityRevision, out var oldestTimestamp, out var newestTimestamp))
        {
            _logger.Error("Decoding header info fail," + filePath + "FileVersion still in old version!");
            return false;
        }

        currentPosition += HEADER_SIZE_V2;

        // Every header field read is written back unchanged except the version, which is replaced
        // by 3.0.
        WriteHeader(outputFileWriter, dataTypeIdentifier, _toVersion, dataEntityId, dataEntityRevision, oldestTimestamp,
            newestTimestamp);

        // Decode data content and write them
        while (currentPosition < endPosition)
        {
            try
            {
                byte[] part1Bytes = inputFileReader.ReadBytes(_sizeOfPart1);
                currentPosition += _sizeOfPart1;
                byte[] part2Bytes = inputFileReader.ReadBytes(_sizeOfPart2);
                currentPosition += _sizeOfPart2;

                var timestampWaveform = new DateTime(BitConverter.ToInt64(part1Bytes, 0), DateTimeKind.Utc);
                var samplingMode = (SamplingMode)BitConverter.ToInt32(part1Bytes, 8);
                var samplingInterval = BitConverter.ToSingle(part1Bytes, 12);
                var hasSpeed = BitConverter.ToBoolean(part1Bytes, 16);
                var speed = BitConverter.ToSingle(part1Bytes, 17);
                var pointCount = BitConverter.ToInt32(part1Bytes, 26);
                // Absolute position in the variable-size stream where this row's arrays start.
                var variableStaticSize = BitConverter.ToInt64(part2Bytes, 0);

                // Parse variable size
                if (!TryParseVariableSizeDataRow(variableInputFileReader, variableStaticSize, out var waveform,
                        out var poleValues, out var waveformMinGapValuesIndexes, out var waveformPoleValuesIndexes))
                {
                    // A bad variable-size row aborts the whole file, not just this row.
                    return false;
                }

                // Compute new data value and write them
                HdHelper.ComputeRotorDataStatisticsValues(waveform, waveformMinGapValuesIndexes, out var minGapValue, out var minGapValueAndPosition, out var poleValue,
                    out var poleValueAndPosition);

                var newSamplingSettings = new global::ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.StandardSamplingSettings(samplingMode,
                    samplingInterval * 2.56f, samplingInterval);

                DateTime minGapValueTimestamp;
                DateTime poleValueTimestamp;
                // Speed is passed only when the row's flag says it is present; otherwise null.
                if (LantariaMath.TryGetStepTimeValue(newSamplingSettings.Mode, newSamplingSettings, hasSpeed ? speed : null,
                        out var step))
                {
                    // The position outputs of the statistics call serve as point indexes into the
                    // waveform to date each value.
                    minGapValueTimestamp = ComputeWaveformTimeValue(timestampWaveform, TimeSpan.Zero, pointCount,
                        minGapValueAndPosition,
                        step);
                    poleValueTimestamp = ComputeWaveformTimeValue(timestampWaveform, TimeSpan.Zero, pointCount,
                        poleValueAndPosition, step);
                }
                else
                {
                    // Unable to get step so we keep previous timestamp
                    minGapValueTimestamp = timestampWaveform;
                    poleValueTimestamp = timestampWaveform;
                }

                // Write
                outputFileWriter.Write(part1Bytes);
                outputFileWriter.Write(minGapValue);
                HdHelper.SerializeDateTime(outputFileWriter, minGapValueTimestamp!);
                outputFileWriter.Write(poleValue);
                HdHelper.SerializeDateTime(outputFileWriter, poleValueTimestamp!);
                outputFileWriter.Write(0L);
                outputFileWriter.Write(0L);
                outputFileWriter.Write(part2Bytes);
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }
        }

        return false;
    }

    private static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, System.Version fileVersion,
        int dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp)
    {
        HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
        HdHelper.SerializeVersion(binaryWriter, fileVersion);
        binaryWriter.Write(dataEntityId);
        binaryWriter.Write(dataEntityRevision);
        HdHelper.SerializeDateTime(binaryWriter, oldestDataTimestamp);
        HdHelper.SerializeDateTime(binaryWriter, newestDataTimestamp);
    }

    /// <summary>
    /// Reads the fields in the same order WriteHeader writes them; outputs are defaulted first so
    /// they are assigned on any early return.
    /// </summary>
    private static bool TryReadHeader(BinaryReader binaryReader,
        out System.Guid fileTypeIdentifier,
        out Version fileVersion,
        out int configurationNodeId,
        out int configurationNodeRevision,
        out DateTime oldestDataTimestamp,
        out DateTime newestDataTimestamp)
    {
        configurationNodeId = 0;
        configurationNodeRevision = 0;
        oldestDataTimestamp = default(DateTime);
        newestDataTimestamp = default(DateTime);

        fileVersion = null;
        if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
        {
            _logger.Error("TryReadHeader failed, try read file type identifier");
            return false;
        }

        if (!HdHelper.TryDeserializeVersion(binaryReader, out fileVersion))
        {
            _logger.Error("TryReadHeader failed, try read FileVersion");
            return false;
        }

        if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId))
        {
            _logger.Error("TryReadHeader failed, try read EntityId");
            return false;
        }

        if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision))
        {
            _logger.Error("TryReadHeader failed, try read EntityId");
            return false;
        }

        if (!HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp, false))
        {
            _logger.Error("TryReadHeader failed, try read OldestTimestamp");
            return false;
        }

        if (!HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp, false))
        {
            _logger.Error("TryReadHeader failed, try read NewestTimestamp");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Seeks the reader to the given absolute position and reads, in order, a float array, two int
    /// arrays and a float array. The &amp;&amp; chain stops at the first failure, which is why the
    /// later outputs are preset to null, as every out parameter must be assigned.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream,

        out float[] minGapValues, out int[] poleValues, out int[] minGapValuesIndexes, out float[] poleValuesIndexes)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        poleValues = null;
        minGapValuesIndexes = null;
        poleValuesIndexes = null;

        return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out minGapValues) &&
               HdHelper.TryDeserializeIntArray(binaryReader, out poleValues) &&
               HdHelper.TryDeserializeIntArray(binaryReader, out minGapValuesIndexes) &&
               HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out poleValuesIndexes);
    }

    /// <summary>
    /// Treats timestamp as the time of the last point and steps back one step per point after
    /// indexOfPoint. With pointCount 1000, index 999 gives zero offset; index 0 goes back 999
    /// steps. The product is converted to microseconds and multiplied by 10 because a tick is 100
    /// ns, so 250 µs becomes 2500 ticks.
    /// </summary>
    private static DateTime ComputeWaveformTimeValue(DateTime timestamp, TimeSpan endDeltaTime, Int32 pointCount,
        Int32 indexOfPoint, Single step)
    {
        return timestamp - endDeltaTime - TimeSpan.FromTicks(
            (Int64)SystemUnitsProvider.Units.Microsecond.ConvertFromReference((pointCount - indexOfPoint - 1) * step) * 10);
    }
}
