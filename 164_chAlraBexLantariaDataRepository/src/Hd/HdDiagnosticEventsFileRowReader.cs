/*
 * Adapts the shared events row format to diagnostic events: row size comes from HdEventsFileRow,
 * the file version is fixed at 1.0, and both parse methods delegate to it. Each fixed row holds an
 * offset into a separate variable-size stream.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdDiagnosticEventsFileRowReader
{
    #region Public fields

    public static readonly int RowSize = HdEventsFileRow.RowSize;

    public static readonly Version FileVersion = new Version(1, 0);

    #endregion

    #region Public methods

    public static bool TryParseRow(BinaryReader binaryReader, out DateTime updateTime, out long positionInVariableSizeDataStream)
    {
        return HdEventsFileRow.TryParseRow(binaryReader, out updateTime, out positionInVariableSizeDataStream);
    }

    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, out string acknowledgmentUser,
        out string acknowledgmentComment, out string userComment)
    {
        // Seeks absolutely to the offset taken from a fixed row, so the reader passed in must be
        // the one over the variable-size stream, not the row stream.
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        return HdEventsFileRow.TryParseVariableSizeDataRow(binaryReader, out acknowledgmentUser, out acknowledgmentComment, out userComment);
    }

    #endregion
}
