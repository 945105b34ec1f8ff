namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus;

using System;

/// <summary>
/// Modbus data file management functions.
/// </summary>
public static class ModbusDataFile
{
    #region Private Fields

    /// <summary>
    /// Logger instance.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ModbusDataFile));

    #endregion Private Fields

    #region Public Fields

    /// <summary>
    /// Data file version.
    /// </summary>
    public static readonly Version FileVersion = new(2, 0);
    /// <summary>
    /// Row size, in bytes.
    /// </summary>
    public static readonly int RowSize = 13;

    #endregion Public Fields

    #region Public Methods

    /// <summary>
    /// Reads a row with the timestamp already removed. The layout is one severity byte at offset 0,
    /// then a 4-byte float amplitude at offset 1. On failure the method returns false; amplitude
    /// stays NaN if the severity byte could not be read.
    /// </summary>
    public static bool TryParseRow(Byte[] rowBytesWithoutTimestamp, out Single amplitude, out SeverityLevel severityLevel)
    {
        // Offsets here must follow the write order in ModbusDataFileRowWriter.Serialize: severity
        // first, then amplitude.
        int offset = 0;
        amplitude = Single.NaN;
        if ( !rowBytesWithoutTimestamp.TryParseSeverityLevel(offset, out severityLevel) )
        {
            _logger.Error(nameof(TryParseRow) + $"failed: offset {offset} against RowSize {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        // Severity takes exactly one byte, so the amplitude starts at offset 1.
        offset += 1;
        if ( !rowBytesWithoutTimestamp.TryParseFloat(offset, out amplitude) )
        {
            _logger.Error(nameof(TryParseRow) + $"failed: offset {offset} against RowSize {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Parses the ModbusDataItem from the input row bytes.
    /// </summary>
    /// <param name="rowBytesWithoutTimeStamp">The row raw bytes removing the timestamp part.</param>
    /// <param name="amplitude">Outputs the value.</param>
    /// <returns>True if succeeded, False if failed.</returns>
    public static bool TryParseRowAmplitude( Byte[] rowBytesWithoutTimeStamp, out Single amplitude )
    {
        // The offset works out as 13 - 8 - 4 = 1, i.e. the row size minus the timestamp minus the
        // float. This matches the amplitude offset in TryParseRow. Changing RowSize without
        // changing the layout moves this offset.
        return rowBytesWithoutTimeStamp.TryParseFloat(RowSize - sizeof(Int64) - 4, out amplitude);
    }

    #endregion Public Methods
}
