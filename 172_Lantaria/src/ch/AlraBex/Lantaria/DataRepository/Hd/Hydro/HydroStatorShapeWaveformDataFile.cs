using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public static class HydroStatorShapeWaveformDataFile
{
    /// <summary>
    /// Reads one row's variable-size part: the sample array, then the probe-number array, in the
    /// order Serialize writes them. Returns false if either array cannot be read. probeNumbers
    /// stays null when the samples fail.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(
        BinaryReader binaryReader,
        long positionInVariableSizeDataStream,
        HdDataFormat dataFormat,
        float rangeMin,
        float rangeMax,
        out float[] values,
        out int[] probeNumbers)
    {
        // Seeks to the offset stored in the fixed-size row. The reader is shared, so any previous
        // position is discarded.
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        probeNumbers = null;
        switch (dataFormat)
        {
            case HdDataFormat.Float:
            {
                if (!HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out values))
                {
                    return false;
                }

                break;
            }
            case HdDataFormat.ScaledUInt16:
            {
                // Scaled samples are mapped back to floats using the header's range. The range
                // must match the one used when writing.
                if (!HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(
                        binaryReader,
                        rangeMin,
                        rangeMax,
                        out values))
                {
                    return false;
                }

                break;
            }
            default:
            {
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }

        return HdHelper.TryDeserializeIntArray(binaryReader, out probeNumbers);
    }

    private static readonly Logger _logger =
        LoggerProvider.GetLogger( typeof(HydroStatorShapeWaveformDataFile).FullName );

    /// <summary>
    /// Must agree with the target version of the newest upgrader in the chain.
    /// </summary>
    public static readonly Version FileVersion = new Version( 4, 0 );

    /// <summary>
    /// The fields written after the timestamp take 90 bytes. This value must change whenever a
    /// field is added to or removed from Serialize.
    /// </summary>
    public static readonly int RowSize = 98;
}
