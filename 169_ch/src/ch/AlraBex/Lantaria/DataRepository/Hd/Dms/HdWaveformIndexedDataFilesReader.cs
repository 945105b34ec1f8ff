using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Reads waveform rows whose fixed-size part holds an index and whose samples are stored in a
/// separate variable-size stream.
/// </summary>
internal abstract class HdWaveformIndexedDataFilesReader : HdDynamicDataFilesReader<IDmsWaveformDataEntity>
{
    /// <inheritdoc />
    protected HdWaveformIndexedDataFilesReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IDmsWaveformDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        bool headerOnly,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints
    )
        : base(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            dataEntity,
            dataEntityCacheGroup,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints)
    { }

    /// <summary>
    /// Tries to parse the variable size part of a data row. This is an overridable method.
    /// </summary>
    /// <param name="binaryReader">The binary reader.</param>
    /// <param name="positionInVariableSizeDataStream">The position within the variable size part of data stream.</param>
    /// <param name="length">The length.</param>
    /// <param name="dataFormat">The data format.</param>
    /// <param name="rangeMin">The range min.</param>
    /// <param name="rangeMax">The range max.</param>
    /// <param name="values">The values.</param>
    /// <returns>Returns <code>true</code> if the variable size part of data row could be read.</returns>
    /// <exception cref="ArgumentOutOfRangeException">dataFormat</exception>
    public static bool TryParseVariableSizeDataRow(
        BinaryReader binaryReader,
        long positionInVariableSizeDataStream,
        int length,
        HdDataFormat dataFormat,
        float rangeMin,
        float rangeMax,
        out float[] values)
    {
        // Set position in file for variable size waveform
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        // Length counts samples, so the bytes consumed depend on the format: 4 per float or 2 per
        // scaled UInt16 value.
        switch (dataFormat)
        {
            case HdDataFormat.Float:
                return HdHelper.TryDeserializeFloatArray(binaryReader, length, out values);
            // rangeMin and rangeMax map the UInt16 range onto floats; see the remarks on
            // TryParseMinMaxValues.
            case HdDataFormat.ScaledUInt16:
                return HdHelper.TryDeserializeScaledUInt16ToFloatArray(binaryReader, rangeMin, rangeMax, length,
                    out values);
            default:
                // An unknown format throws rather than returning false, so callers see a format
                // error apart from a short read.
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
        }
    }

    /// <summary>
    /// Tries to parse min and max values, which indicate the scaling in case of UInt16 representation.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">The row bytes without timestamp.</param>
    /// <param name="minValue">The minimum value.</param>
    /// <param name="maxValue">The maximum value.</param>
    /// <returns>Method returns <code>false</code> if min and max cannot be parsed. In case of <code>true</code> the given min and max values can be used.</returns>
    /// <remarks>
    /// The min and max value are read from the float index if present, which is done for all HD waveform formats and which is NOT connected to the data format.
    /// This means that if the data format is set to UInt16 instead of float the values from the fixed size row data stream are not of the same range (-32767...32767)
    /// as the values in the file index (e.g -10...10 mm/sec). Then during deserialization the min and max index values are applied to the UInt16 range (e.g. -10...10 to -32767...32767), which is NOT CORRECT.
    /// </remarks>
    public static bool TryParseMinMaxValues(byte[] rowBytesWithoutTimestamp, out float minValue, out float maxValue)
    {
        // Min is read at byte offset 65 of the row after the timestamp has been removed.
        var position = 65;
        var result = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out minValue);

        // Max is three floats (12 bytes) after min, at offset 77, so the row needs at least 81
        // bytes past the timestamp.
        position += 3 * 4;
        result &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out maxValue);

        // Both reads must succeed; &= still attempts the max read when the min read failed.
        if (result)
        {
            return true;
        }
        else
        {
            // Both outputs are reset on failure so a partly parsed value is never returned.
            minValue = 0;
            maxValue = 0;

            return false;
        }
    }

    /// <inheritdoc />
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        if (TryParseMinMaxValues(rowBytesWithoutTimestamp, out float minValue, out float maxValue))
        {
            // The peak-to-peak span ranks rows; for example min -3 and max 5 give 8. Abs also
            // keeps the value positive when the stored order is reversed.
            value = Math.Abs(maxValue - minValue);
            return true;
        }

        // Rows without a parsable min/max get priority 0 and a false result.
        value = 0;
        return false;
    }
}
