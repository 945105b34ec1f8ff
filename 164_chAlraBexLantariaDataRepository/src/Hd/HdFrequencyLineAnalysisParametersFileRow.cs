using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// A Frequency Line analysis parameters .hfa file provides methods for initializing, 
  /// encoding, and decoding a row of the file
  /// </summary>
  internal static class HdFrequencyLineAnalysisParametersFileRow
  {
    #region Private Fields
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(39057));
    #endregion Private Fields

    #region Internal Fields

    /// <summary>
    /// 56 bytes per row: the 40 bytes handled by the base reader plus the 16 counted in
    /// PARSE_ROW_NUMBER_OF_BYTES_READ.
    /// </summary>
    public const int ROW_SIZE = 56;
    // The amount of Bytes to skip before reading Start of Data in .hfa File
    private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY = 8;
    /// <summary>
    /// 16 = the 8-byte side-stream position read by the common row parser plus two 4-byte floats
    /// (amplitude, frequency). The reader adds this to PositionInFile after a successful parse.
    /// </summary>
    public const int PARSE_ROW_NUMBER_OF_BYTES_READ = 16;
    /// <summary>
    /// Readers are looked up by exact Version equality, so this must equal the version in the file
    /// header. Both the reader builder and the file definition use this field.
    /// </summary>
    public static readonly Version FileVersion = new Version(2, 0);

    #endregion Internal Fields

    #region Public Methods

    /// <summary>
    /// Tries to decode the binary data as a frequency line analysis parameter row.
    /// </summary>
    /// <param name="binaryReader">The binary reader containing the data to decode</param>
    /// <param name="amplitudeValue">out amplitude value</param>
    /// <param name="frequencyValue">out frequency value</param>
    /// <param name="positionInVariableSizeDataStream">out position of data in variable size data stream</param>
    /// <returns>true if successful | false if not</returns>
    public static bool TryParseRow(BinaryReader binaryReader, out float amplitudeValue, out float frequencyValue, out long positionInVariableSizeDataStream)
    {
      // Defaults for the path where the common row part fails to parse.
      frequencyValue = float.NaN;
      amplitudeValue = float.NaN;
      if (!HdAnalysisParametersFileRow.TryParseRow(binaryReader, out positionInVariableSizeDataStream))
      {
        _logger.Error(StringTable.Get(37527));
        return false;
      }

      // Amplitude comes before frequency, matching the order the row writer uses.
      if (!HdHelper.TryDeserializeFloat(binaryReader, out amplitudeValue))
      {
        _logger.Error(StringTable.Get(39319));
        return false;
      }
      if (!HdHelper.TryDeserializeFloat(binaryReader, out frequencyValue))
      {
        _logger.Error(StringTable.Get(39269));
        return false;
      }

      return true;
    }

    /// <summary>
    /// Tries to decode the variable size data of a frequency line analysis parameter row.
    /// </summary>
    /// <param name="variableSizeDataBinaryReader">The variable size data binary reader containing the data to decode</param>
    /// <param name="positionInVariableSizeDataStream">position of row in variable size data stream</param>
    /// <param name="amplitudeUnit">amplitude unit</param>
    /// <param name="amplitudeRectifier">amplitude rectifier</param>
    /// <param name="frequencyUnit">frequency unit</param>
    /// <param name="frequencyRectifier">frequency rectifier</param>
    /// <returns>true if successful | false if not</returns>
    public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader, long positionInVariableSizeDataStream, out Unit amplitudeUnit, out Rectifier amplitudeRectifier, out Unit frequencyUnit, out Rectifier frequencyRectifier)
    {
      // Each row records its own offset in the side stream, so the reader seeks there instead of
      // reading sequentially.
      variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;
      // Four strings in writer order: amplitude unit, amplitude rectifier, frequency unit,
      // frequency rectifier. If any one fails, all four outputs are null.
      if (
          HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string amplitudeUnitSystemName) &&
          HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string amplitudeRectifierSystemName) &&
          HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string frequencyUnitSystemName) &&
          HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string frequencyRectifierSystemName)
          )
      {
        // The writer stores a missing unit or rectifier as an empty string. Here that becomes null
        // instead of a lookup.
        amplitudeUnit = string.IsNullOrEmpty(amplitudeUnitSystemName) ? null : Unit.Get(amplitudeUnitSystemName);
        amplitudeRectifier = string.IsNullOrEmpty(amplitudeRectifierSystemName) ? null : Rectifier.Get(amplitudeRectifierSystemName);
        frequencyUnit = string.IsNullOrEmpty(frequencyUnitSystemName) ? null : Unit.Get(frequencyUnitSystemName);
        frequencyRectifier = string.IsNullOrEmpty(frequencyRectifierSystemName) ? null : Rectifier.Get(frequencyRectifierSystemName);
        return true;
      }
      else
      {
        amplitudeUnit = null;
        amplitudeRectifier = null;
        frequencyUnit = null;
        frequencyRectifier = null;
        return false;
      }
    }

    #endregion Public Methods
  }
}
