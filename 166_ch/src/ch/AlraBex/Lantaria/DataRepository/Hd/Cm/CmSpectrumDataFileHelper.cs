/*
 * Decodes spectrum rows, whose fixed part holds sampling settings, the speed flag and value, data
 * flags, and an offset into a variable-size stream where the spectrum values are stored. Row
 * fields are parsed in the same order CmSpectrumDataFileRowWriter writes them, and each failure is
 * logged with its index. The values are then read from the variable-size stream at that offset, in
 * the float or scaled-ushort format given by the file header. Speed can also be read alone, either
 * strictly or with a result code.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  internal static class CmSpectrumDataFileHelper
  {
    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(DrCmStrings.DATA_ORIGIN_NAME);


    public static readonly Version FileVersion = new(3, 0);
    /// <summary>
    /// The bytes parsed here add up to 12+1+4+4+8 = 29, and the writer puts the serialized
    /// timestamp in front, which makes up the remaining 8 of the 37.
    /// </summary>
    public static readonly int RowSize = 37;

    #endregion

    #region Methods

    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out CmSamplingSettings samplingSettings, out bool hasSpeed, out float speedValue, out DataFlags dataFlags, out long positionInVariableSizeDataStream)
    {
	    // Field offsets: settings 0 to 11, hasSpeed at 12, speed at 13, flags at 17, stream
	    // position at 21.
	    int index = 0;

	    // The outputs are given defaults first, so an early false return leaves them in a known
	    // state.
	    hasSpeed = false;
		  speedValue = float.NaN;
		  dataFlags = DataFlags.None;
      positionInVariableSizeDataStream = 0L;


		// 1. Sampling Settings
	    if (!CmSamplingSettingsHelper.TryParseSamplingSettings(rowBytesWithoutTimestamp, index, out samplingSettings))
	    {
		    _logger.Error($"Failed to parse sampling settings at index = {index}, total length = {rowBytesWithoutTimestamp.Length}");
		    return false;
	    }
	    // Three 4-byte fields, matching the writer's samplingMode int, bandwidth float and rate
	    // float.
	    index += 4 + 4 + 4; // size of CmSamplingSettings


	    // 2. Is Speed Available
      if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed))
      {
	      _logger.Error($"Failed to parse HasSpeed at index = {index}, total length = {rowBytesWithoutTimestamp.Length}");
	      return false;
      }
      // A bool written by BinaryWriter takes one byte.
      index += 1;


	    // 3. Speed
	    if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out speedValue))
	    {
		    _logger.Error($"Failed to parse speedValue at index = {index}, total length = {rowBytesWithoutTimestamp.Length}");
		    return false;
    	}
      // The speed float is stored even when hasSpeed is false; callers use the flag to decide
      // whether to trust it.
      index += 4;


	    // 4. Data Flags
	    if (!HdHelper.TryParseEnumFromUInt<DataFlags>(rowBytesWithoutTimestamp, index, out dataFlags))
	    {
		    _logger.Error($"Failed to parse dataFlags at index = {index}, total length = {rowBytesWithoutTimestamp.Length}");
		    return false;
	    }
	    index += 4;


	    // 5. positionInVariableSizeDataStream
	    if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, index, out positionInVariableSizeDataStream))
	    {
		    _logger.Error($"Failed to parse positionInVariableSizeDataStream at index = {index}, total length = {rowBytesWithoutTimestamp.Length}");
		    return false;
	    }

	    return true;
    }


    /// <summary>
    /// This moves the shared reader's stream position, so anything else reading the same stream
    /// must seek again afterwards.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] values)
    {
      binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

      return dataFormat switch
      {
        HdDataFormat.Float => HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out values),
        HdDataFormat.ScaledUInt16 => HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out values),
        _ => throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null)
      };
    }


    /// <summary>
    /// Unlike TryParseRowSpeed, this reads through BitConverter without checks, so a buffer shorter
    /// than 17 bytes throws; an absent speed comes back as NaN.
    /// </summary>
    public static float ParseRowSpeed(byte[] rowBytesWithoutTimestamp)
    {
      var index = 4 + 4 + 4; // size of CmSamplingSettings
      var hasSpeed = BitConverter.ToBoolean(rowBytesWithoutTimestamp, index);
      index++;
      var speedValue = BitConverter.ToSingle(rowBytesWithoutTimestamp, index);

      return hasSpeed ? speedValue : float.NaN;
    }


		public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
		{
			int index = 4 + 4 + 4; // size of CmSamplingSettings

			if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out var hasSpeed))
			{
				speed = float.NaN;
				return ParseBlockValueResult.ParseError;
			}

			index++;

			// A missing speed is reported as NoValue, not as an error, and speed is set to NaN.
			if (!hasSpeed)
			{
				speed = float.NaN;
				return ParseBlockValueResult.NoValue;
			}

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out speed))
			{
				// Here speed is whatever TryParseFloat left in it.
				return ParseBlockValueResult.ParseError;
			}

			return ParseBlockValueResult.Success;
		}

		#endregion
	}
}
