/*
 * Reads the parts of an event row that every events file shares. From the fixed row it takes
 * lastUpdate and the position into the variable-size stream. From that stream it takes the
 * acknowledgment user, the acknowledgment comment and the user comment. The alarm reader calls
 * both methods and then reads its own extra fields.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdEventsFileRow
{
    /// <summary>
    /// Both parse methods log failures here before returning false.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdEventsFileReader));

    /// <summary>
    /// The 64-byte width of the common row. The alarm row adds two bytes to this value.
    /// </summary>
    public static int RowSize = 64;

    /// <summary>
    /// Tries to parse a row from the binary reader.
    /// </summary>
    /// <param name="binaryReader">The binary reader.</param>
    /// <param name="lastUpdate">The LastUpdate information.</param>
    /// <param name="positionInVariableSizeDataStream">The position in the variable size data stream.</param>
    /// <returns>true if parsing was successful, otherwise false.</returns>
    public static bool TryParseRow(BinaryReader binaryReader,
                                   out DateTime lastUpdate,
                                   out long positionInVariableSizeDataStream)
    {
        // Preset so the out value is defined when lastUpdate fails to parse.
        positionInVariableSizeDataStream = default;
        if (!HdHelper.TryDeserializeDateTime(binaryReader, out lastUpdate, false))
        {
            _logger.Error("Could not parse lastUpdate");
            return false;
        }

        // The position comes right after lastUpdate, the order in which HdEventsFileRowWriter
        // writes them.
        if (!HdHelper.TryDeserializeLong(binaryReader, out positionInVariableSizeDataStream))
        {
            _logger.Error("Could not parse positionInVariableSizeDataStream");
            return false;
        }

        return true;
    }

    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader,
                                                   out string acknowledgmentUser,
                                                   out string acknowledgmentComment,
                                                   out string userComment)
    {
        // Preset because && stops at the first failed string, which would leave the later out
        // values unassigned.
        acknowledgmentComment = null;
        userComment = null;
        // The order must match HdEventsFileRowWriter.SerializeVariableSizeData: user, comment,
        // then user comment.
        return  HdHelper.TryDeserializeString(binaryReader, out acknowledgmentUser) &&
                HdHelper.TryDeserializeString(binaryReader, out acknowledgmentComment) &&
                HdHelper.TryDeserializeString(binaryReader, out userComment);
    }
}
