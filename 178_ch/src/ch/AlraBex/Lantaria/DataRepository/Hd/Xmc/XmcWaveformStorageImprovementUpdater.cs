/*
 * Converts an XMC waveform data file from version 2 to version 3, rewriting both the fixed-size
 * rows and the variable-size amplitude file. After the header is copied with the new version, each
 * 113-byte row is copied except its last 8 bytes. Those bytes are replaced by the row's position
 * in the newly written variable file. For fixed-frequency rows, samples that overlap the previous
 * converted row in time become a sample offset. That offset moves the stored position back by that
 * many floats and is passed to SerializeFloatArray along with the amplitudes. Rows whose
 * amplitudes cannot be read are skipped, and any exception ends the conversion with false.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

/// <summary>
/// XMC waveform data file updater from version 2 to version 3
/// </summary>
internal class XmcWaveformStorageImprovementUpdater : HdDataRepositoryDataFileUpdater
{
    private static readonly Version m_fromVersion = new Version(2, 0);
    private static readonly Version m_toVersion = new Version(3, 0);

    /// <summary>
    /// Fixed version 2 row size; the variable-size position is its last 8 bytes, starting at 113 -
    /// 8 = 105.
    /// </summary>
    public static readonly int RowSizeV2 = 113;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcWaveformStorageImprovementUpdater));

    /// <summary>
    /// Header bytes added to the running count rather than measured from the reader.
    /// </summary>
    private const int HEADER_SIZE_V2 = 48;
    private const int SIZE_OF_POSITION_IN_VARIABLE_SIZE = 8;

    public override bool RequireVariableSizeFile { get; } = true;

    public XmcWaveformStorageImprovementUpdater()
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

        var lengthOfStream = streamOfFileToUpdate.Length;

        var standardInputBinaryReader = new BinaryReader(streamOfFileToUpdate);
        var standardVariableSizeDataInputBinaryReader = new BinaryReader(streamOfVariableSizeDataFileToUpdate);
        var standardOutputBinaryWriter = new BinaryWriter(streamContainingTheNewContentOfFile);
        var variableOutputBinaryWriter = new BinaryWriter(streamContainingTheNewContentOfVariableSizeDataFile);

        var currentPositionInStream = 0L;

        standardInputBinaryReader.BaseStream.Seek(0, SeekOrigin.Begin);
        standardVariableSizeDataInputBinaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

        if (!TryReadHeader(standardInputBinaryReader, out var fileTypeIdentifier, out var fileVersion, out var configurationNodeId, out var configurationNodeRevision, out var minTimestamp, out var maxTimestamp))
        {
            _logger.Error(
                    $"Unable to read header in file, format is not correct for '{filePath}, will be deleted during backup restoration'.");
            return false;
        }

        currentPositionInStream += HEADER_SIZE_V2;

        WriteHeader(standardOutputBinaryWriter, fileTypeIdentifier, m_toVersion, configurationNodeId, configurationNodeRevision, minTimestamp, maxTimestamp);

        // Bytes before this index are copied unchanged; the position column from here on is
        // rewritten.
        var variableSizeDataColumnStartIndex = RowSizeV2 - SIZE_OF_POSITION_IN_VARIABLE_SIZE;
        // State of the last converted row, used to detect overlap; null until a row has been
        // written.
        DateTime? timestampPrevious = null;
        TimeSpan endDeltaTimePrevious = TimeSpan.Zero;

        while (currentPositionInStream < lengthOfStream)
        {
            try
            {
                var row = standardInputBinaryReader.ReadBytes(RowSizeV2);
                currentPositionInStream += RowSizeV2;

                var timestamp = new DateTime(BitConverter.ToInt64(row, 0), DateTimeKind.Utc);
                var samplingMode = (SamplingMode)BitConverter.ToInt32(row, 8);
                // The stored frequency is multiplied by 2.56 here; e.g. 1000 becomes 2560, the
                // factor that turns seconds into a sample count below.
                var samplingFrequency = BitConverter.ToSingle(row, 12) * 2.56f;
                var endDeltaTime = TimeSpan.FromTicks(BitConverter.ToInt64(row, 37));
                var variableSizeDatafilePosition = BitConverter.ToInt64(row, variableSizeDataColumnStartIndex);

                // A row whose amplitudes cannot be read is skipped; the later rows are still
                // converted.
                if (!TryParseVariableSizeDataRowFromVersion2(standardVariableSizeDataInputBinaryReader, variableSizeDatafilePosition, out float[] amplitudeValues))
                {
                    _logger.Error($"Unable to read the amplitudes of a row in file '{filePath}'.");
                    // The previous-row state is not updated on this path, so the next row's
                    // overlap is measured against the last row that was converted.
                    continue;
                }

                var offset = 0;

                // Only fixed-frequency rows after the first converted row get an offset; all
                // others keep 0.
                if (samplingMode == SamplingMode.FixedFrequency && timestampPrevious != null)
                {
                    offset = GetIndexToAvoidOverlapping(timestampPrevious.Value, timestamp, endDeltaTimePrevious,
                        endDeltaTime, samplingFrequency, amplitudeValues.Length);
                }

                // Taken from the output stream before this row's data is written, then moved back
                // 4 bytes per overlapping float. Example: an offset of 768 moves it back 3072
                // bytes.
                variableSizeDatafilePosition = streamContainingTheNewContentOfVariableSizeDataFile.Position - offset * 4;

                // Copies the first 105 bytes and appends the new 8-byte position, so the row stays
                // 113 bytes long.
                standardOutputBinaryWriter.Write(row, 0, variableSizeDataColumnStartIndex);
                standardOutputBinaryWriter.Write(variableSizeDatafilePosition);

                HdHelper.SerializeFloatArray(variableOutputBinaryWriter, amplitudeValues, offset);

                timestampPrevious = timestamp;
                endDeltaTimePrevious = endDeltaTime;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }
        }

        return true;
    }

    private static bool TryParseVariableSizeDataRowFromVersion2(BinaryReader binaryReader,
        long positionInVariableSizeDataStream, out float[] value)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out value);
    }

    /// <summary>
    /// The gap between the two rows' start times, rounded to a sample count, is subtracted from
    /// this row's length. Example: starts 0.1 s apart at 2560 give 256; with 1024 points the offset
    /// is 768. A gap of at least the length gives 0.
    /// </summary>
    private static int GetIndexToAvoidOverlapping(DateTime previousTimestamp, DateTime timestamp, TimeSpan previousEndDeltaTime,
        TimeSpan endDeltaTime, float samplingFrequency, int length)
    {
        var startTime = timestamp - endDeltaTime;
        var startTimePrevious = previousTimestamp - previousEndDeltaTime;
        var step = (int)Math.Round((startTime - startTimePrevious).TotalSeconds * samplingFrequency, 0);
        return Math.Max(length - step, 0);
    }

    /// <summary>
    /// Same field sequence as the version 1 reader, but a failure logs only the field's name.
    /// </summary>
    private static bool TryReadHeader(BinaryReader binaryReader, out Guid fileTypeIdentifier, out Version fileVersion, out int configurationNodeId,
        out int configurationNodeRevision, out DateTime oldestDataTimestamp, out DateTime newestDataTimestamp)
    {
        fileVersion = null;
        configurationNodeId = 0;
        configurationNodeRevision = 0;
        oldestDataTimestamp = new DateTime();
        newestDataTimestamp = new DateTime();

        if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
        {
            _logger.Error(nameof(fileTypeIdentifier));
            return false;
        }
        if (!HdHelper.TryDeserializeVersion(binaryReader, out fileVersion))
        {
            _logger.Error(nameof(fileVersion));
            return false;
        }
        if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId))
        {
            _logger.Error(nameof(configurationNodeId));
            return false;
        }
        if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision))
        {
            _logger.Error(nameof(configurationNodeId));
            return false;
        }
        if (!HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp))
        {
            _logger.Error(nameof(oldestDataTimestamp));
            return false;
        }
        if (!HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp))
        {
            _logger.Error(nameof(newestDataTimestamp));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Mirrors TryReadHeader's field order.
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
