/*
 * Converts an XMC waveform data file from version 1 to version 2 by rewriting the fixed-size rows
 * of the standard file. The header is read and written back with version 2. Each old row is read
 * as three parts, and the middle 8 bytes are dropped. In their place the row gets the minimum and
 * maximum amplitude and the times at which they occur. These are computed from the amplitudes that
 * the row points to in the variable-size file, which is only read here. A header or amplitude read
 * failure, or any exception, stops the conversion and returns false.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

/// <summary>
/// XMC waveform data file updater from version 1 to version 2
/// </summary>
internal class XmcWaveformRemoveUnsedTimestampsColumnUpdater : HdDataRepositoryDataFileUpdater
{
    private static readonly Version m_fromVersion = new Version(1, 0);
    private static readonly Version m_toVersion = new Version(2, 0);

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcWaveformRemoveUnsedTimestampsColumnUpdater));

    /// <summary>
    /// Bytes the version 1 header occupies; the running count skips this many instead of measuring
    /// what was read, so the loop bound relies on it matching the header layout.
    /// </summary>
    private const int HEADER_SIZE_V1 = 48;

    public override bool RequireVariableSizeFile { get; } = true;

    /// <summary>
    /// An old row is read as these three consecutive parts, 73 + 8 + 16 = 97 bytes; the first and
    /// last parts are copied unchanged and the middle one is discarded.
    /// </summary>
    public static readonly int SizeOfPart1 = 73;
    public static readonly int SizeOfPart2 = 8;
    public static readonly int SizeOfPart3 = 16;

    public XmcWaveformRemoveUnsedTimestampsColumnUpdater()
        : base(m_fromVersion, m_toVersion, XmcWaveformDataFileDefinition.FileDefinition.FileContentIdentifier) { }

    protected override bool SetNewFileContentToNewStream(IHdDataRepository dataRepository,
        string filePath, string variableSizeFilePath, Stream streamOfFileToUpdate, Stream streamContainingTheNewContentOfFile,
        Stream streamOfVariableSizeDataFileToUpdate, Stream streamContainingTheNewContentOfVariableSizeDataFile)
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

        // The loop compares a running byte count with this length rather than asking the stream,
        // so the count must advance by exactly what each row consumes.
        var lengthOfStream = streamOfFileToUpdate.Length;

        var standardInputBinaryReader = new BinaryReader(streamOfFileToUpdate);
        var standardVariableSizeDataInputBinaryReader = new BinaryReader(streamOfVariableSizeDataFileToUpdate);
        var standardOutputBinaryWriter = new BinaryWriter(streamContainingTheNewContentOfFile);

        var currentPositionInStream = 0L;

        standardInputBinaryReader.BaseStream.Seek(currentPositionInStream, SeekOrigin.Begin);

        // A header that cannot be read ends the conversion before anything is written to the
        // output.
        if (!TryReadHeader(standardInputBinaryReader, out var fileTypeIdentifier, out var fileVersion, out var configurationNodeId, out var configurationNodeRevision, out var minTimestamp, out var maxTimestamp))
        {
            _logger.Error(
                $"Unable to read header in (variable part) file, format is not correct for '{filePath}, will be deleted during backup restoration'.");
            return false;
        }

        currentPositionInStream += HEADER_SIZE_V1;

        WriteHeader(standardOutputBinaryWriter, fileTypeIdentifier, m_toVersion, configurationNodeId, configurationNodeRevision, minTimestamp, maxTimestamp);

        // A trailing partial row leaves at least one part short, so a BitConverter call below
        // throws and the catch ends the conversion.
        while (currentPositionInStream < lengthOfStream)
        {
            try
            {
                var standardTimestampPart1 = standardInputBinaryReader.ReadBytes(SizeOfPart1);
                standardInputBinaryReader.ReadBytes(SizeOfPart2);
                var standardTimestampPart3 = standardInputBinaryReader.ReadBytes(SizeOfPart3);
                currentPositionInStream += SizeOfPart1 + SizeOfPart2 + SizeOfPart3;

                // Fields are read at fixed byte offsets of the first part: ticks at 0, a float
                // frequency at 12 and the end delta ticks at 37; the variable-size file position
                // is the last 8 bytes of the third part.
                var timestamp = new DateTime(BitConverter.ToInt64(standardTimestampPart1, 0), DateTimeKind.Utc);
                var samplingFrequency = BitConverter.ToSingle(standardTimestampPart1, 12);
                var endDeltaTime = BitConverter.ToInt64(standardTimestampPart1, 37);
                var variableSizeDatafilePosition = BitConverter.ToInt64(standardTimestampPart3, 8);

                // The reader seeks to the position stored in the old row, so rows may reference
                // the variable file in any order.
                if (!TryParseVariableSizeDataRowFromVersion1(standardVariableSizeDataInputBinaryReader, variableSizeDatafilePosition, out float[] amplitudeValues))
                {
                    return false;
                }

                LantariaMath.GetMinMaxValuesWithIndexes(amplitudeValues, out var min, out var minIndex, out var max,
                    out var maxIndex);

                // Example: a frequency of 1000 gives a step of 1 / 2560, about 0.00039 per point.
                var step = 1 / (samplingFrequency * 2.56f);
                var minTimestampValue = ComputeWaveformTimeValue(timestamp, TimeSpan.FromTicks(endDeltaTime),
                    amplitudeValues.Length, minIndex, step);
                var maxTimestampValue = ComputeWaveformTimeValue(timestamp, TimeSpan.FromTicks(endDeltaTime),
                    amplitudeValues.Length, maxIndex, step);

                // New row layout: first part, min, min time, max, max time, then third part.
                standardOutputBinaryWriter.Write(standardTimestampPart1);

                standardOutputBinaryWriter.Write(min);

                HdHelper.SerializeDateTime(standardOutputBinaryWriter, minTimestampValue);

                standardOutputBinaryWriter.Write(max);

                HdHelper.SerializeDateTime(standardOutputBinaryWriter, maxTimestampValue);

                standardOutputBinaryWriter.Write(standardTimestampPart3);
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Reads the six header fields in order and stops at the first one that fails, logging it;
    /// outputs not yet read keep their defaults.
    /// </summary>
    internal static bool TryReadHeader(BinaryReader binaryReader, out Guid fileTypeIdentifier, out Version fileVersion, out int configurationNodeId,
        out int configurationNodeRevision, out DateTime oldestDataTimestamp, out DateTime newestDataTimestamp)
    {
        fileVersion = null;
        configurationNodeId = 0;
        configurationNodeRevision = 0;
        oldestDataTimestamp = new DateTime();
        newestDataTimestamp = new DateTime();

        if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
        {
            _logger.Error("Could not deserialize FileTypeIdentifier");
            return false;
        }
        if (!HdHelper.TryDeserializeVersion(binaryReader, out fileVersion))
        {
            _logger.Error("Could not deserialize FileVersion");
            return false;
        }
        if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId))
        {
            _logger.Error("Could not deserialize ConfigurationNodeId");
            return false;
        }
        if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision))
        {
            _logger.Error("Could not deserialize ConfigurationNodeId");
            return false;
        }
        if (!HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp))
        {
            _logger.Error("Could not deserialize OldestDataTimestamp");
            return false;
        }
        if (!HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp))
        {
            _logger.Error("Could not deserialize NewestDataTimestamp");
            return false;
        }

        return true;
    }

    private static bool TryParseVariableSizeDataRowFromVersion1(BinaryReader binaryReader,
        long positionInVariableSizeDataStream, out float[] value)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out value);
    }

    /// <summary>
    /// Times a point backwards from the last one, which sits at timestamp minus endDeltaTime; each
    /// earlier point is one step further back. The value returned by
    /// Microsecond.ConvertFromReference is multiplied by 10 because a tick is 100 ns. Example: with
    /// 1024 points, index 1023 gives timestamp - endDeltaTime, and index 0 lies 1023 steps before
    /// that.
    /// </summary>
    private static DateTime ComputeWaveformTimeValue(DateTime timestamp, TimeSpan endDeltaTime, int pointCount,
        int indexOfPoint, float step)
    {
        return timestamp - endDeltaTime - TimeSpan.FromTicks(
            (long)Lantaria.SystemUnitsProvider.Units.Microsecond.ConvertFromReference((pointCount - indexOfPoint - 1) * step) * 10);
    }

    /// <summary>
    /// Writes the fields in the order TryReadHeader reads them, so the new header can be read back
    /// the same way.
    /// </summary>
    private static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, int dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp)
    {
        HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
        HdHelper.SerializeVersion(binaryWriter, fileVersion);
        binaryWriter.Write(dataEntityId);
        binaryWriter.Write(dataEntityRevision);
        HdHelper.SerializeDateTime(binaryWriter, oldestDataTimestamp);
        HdHelper.SerializeDateTime(binaryWriter, newestDataTimestamp);
    }
}
