/*
 * Decodes one scalar row, which is the shared static-row fields followed by a 4-byte amplitude
 * float. Readers can parse the whole row or read only the amplitude at its fixed offset, skipping
 * the static fields. Failures are logged and reported as false rather than thrown.
 */
using System;
using ch.AlraBex.Lantaria.Data.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  internal static class CmScalarDataFileHelper
  {
    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(DrCmStrings.DATA_ORIGIN_NAME);


    public static readonly Version FileVersion = new(2, 0);
    /// <summary>
    /// The row is four bytes longer than the static row: the writer appends the amplitude float
    /// right after the static fields.
    /// </summary>
    public static readonly int RowSize = CmStaticDataFileRowReader.RowSize + 4; // amplitude

    #endregion


    #region Methods

    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DataFlags flags, out float amplitude, out SeverityLevel severityLevel)
    {
	    // Amplitude stays NaN when the static part fails, so callers never see a stale value.
	    amplitude = float.NaN;

	    // The static reader returns the index just past its fields, and the amplitude is read from
	    // there.
	    if (!CmStaticDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out int index))
	    {
		    _logger.Error($"Failed to parse CM scalar data file row");
		    return false;
	    }

	    if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out amplitude))
	    {
		    _logger.Error($"Failed to parse amplitude at index = {index}, total length = {rowBytesWithoutTimestamp.Length}");
		    return false;
	    }

	    return true;
    }


    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
	    // Uses a fixed offset of the static row size minus 8, which must line up with the index
	    // that TryParseRow gets from the static reader.
	    return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, CmStaticDataFileRowReader.RowSize - 8, out amplitude);
    }

    #endregion
  }
}
