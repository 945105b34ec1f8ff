using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Orbit analysis parameters file row provides methods for initializing, encoding, and decoding a row of the file
  /// </summary>
  internal static class HdOrbitAnalysisParametersFileRow
  {
    #region Private Fields
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(38757));

    #endregion Private Fields

    #region Public Fields
    /// <summary>
    /// 80 bytes: 40 handled by the base reader plus the 40 in PARSE_ROW_NUMBER_OF_BYTES_READ.
    /// </summary>
    public const int ROW_SIZE = 80;
    /// <summary>
    /// 40 = 28 bytes of the dynamic part (8-byte side-stream position, two ints, three floats) plus
    /// the 12 bytes parsed in this class.
    /// </summary>
    public const int PARSE_ROW_NUMBER_OF_BYTES_READ = 40;
    private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY = 12; // initial X values and tacho synchronization index
    private const int INITIAL_FIXED_FREQUENCY_WAVEFORM_X_VALUE = 4; // size of the sample value
    private const int INITIAL_ORDER_TRACKED_WAVEFORM_X_VALUE = 4; // size of the sample value
    private const int TACHO_SYNCHRONISATION_INDEX_SIZE = 4;

    /// <summary>
    /// Orbit rows are version 3.0. This must equal the version in the header of orbit files for a
    /// reader to be found.
    /// </summary>
    public static readonly Version FileVersion = new Version(3, 0);

    #endregion Public Fields

    #region Public Methods

    /// <summary>
    /// Tries to decode the binary data as an orbit analysis parameter row.
    /// </summary>
    /// <param name="binaryReader">The binary reader containing the data to decode</param>
    /// <param name="speedValue">analysis speed value</param>
    /// <param name="samplingSettings">analysis samplingSettings</param>
    /// <param name="synchronizationIndex">analysis synchronization mode</param>
    /// <param name="initialFixedFrequencyWaveformXValue">X initial value of the fixed frequency wave form if not a tacho or order component (<c>NaN</c> otherwise)</param>
    /// <param name="initialOrderTrackedWaveformXValue">X initial value the order tracked wave form if not a tacho or order component (<c>NaN</c> otherwise)</param>
    /// <param name="positionInVariableSizeDataStream">position in variable size data stream</param>
    /// <param name="tachoSynchronizationIndex">Tacho synchronization index if the component is a order component based on a tacho.  (<c>0</c> otherwise)</param>
    /// <returns>true if successful | false if not</returns>
    public static bool TryParseRow(BinaryReader binaryReader, out float speedValue, out ISamplingSettings samplingSettings, out int synchronizationIndex, out float initialFixedFrequencyWaveformXValue, out float initialOrderTrackedWaveformXValue, out long positionInVariableSizeDataStream, out int tachoSynchronizationIndex)
    {
      // Defaults in case parsing of the dynamic part fails: NaN X values and index 0.
      tachoSynchronizationIndex = 0;
      initialFixedFrequencyWaveformXValue = float.NaN;
      initialOrderTrackedWaveformXValue = float.NaN;

      // The dynamic fields come first in the row, so they are parsed before the orbit-specific
      // ones.
      if (!HdSpeedAndSsiAnalysisParametersFile.TryParseRow(binaryReader, out positionInVariableSizeDataStream, out samplingSettings, out synchronizationIndex, out speedValue))
      {
        _logger.Error(StringTable.Get(36990));
        return false;
      }

      tachoSynchronizationIndex = synchronizationIndex;

      // Three 4-byte fields follow in this order: the fixed-frequency X start value, the
      // order-tracked X start value, and the tacho synchronization index.
      if (!HdHelper.TryDeserializeFloat(binaryReader, out initialFixedFrequencyWaveformXValue))
      {
        _logger.Error(StringTable.Get(36896));
        return false;
      }
      if (!HdHelper.TryDeserializeFloat(binaryReader, out initialOrderTrackedWaveformXValue))
      {
        _logger.Error(StringTable.Get(38906));
        return false;
      }
      if (!HdHelper.TryDeserializeInt(binaryReader, out tachoSynchronizationIndex))
      {
        _logger.Error(StringTable.Get(38846));
        return false;
      }
      return true;
    }

    /// <summary>
    /// Tries to decode the variable size data of an orbit analysis parameter row.
    /// </summary>
    /// <param name="variableSizeDataBinaryReader">The variable size data binary reader containing the data to decode</param>
    /// <param name="positionInVariableSizeDataStream">position in variable size data stream</param>
    /// <param name="speedUnit">speed unit</param>
    /// <param name="speedRectifier">speed rectifier</param>
    /// <param name="xyUnit">xy unit</param>
    /// <param name="xyRectifier">xy rectifier</param>
    /// <param name="xValues">series of X values</param>
    /// <param name="yValues">series of values (one or multiple depending if the row contains a spectrum or a single line)</param>
    /// <returns>true if successful | false if not</returns>
    public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader, long positionInVariableSizeDataStream, out Unit speedUnit, out Rectifier speedRectifier, out Unit xyUnit, out Rectifier xyRectifier, out float[] xValues, out float[] yValues)
    {
      // Seeks to this row's side data. The dynamic parser reads the speed unit and rectifier from
      // there before the orbit strings.
      variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;
      if (HdSpeedAndSsiAnalysisParametersFile.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream, out speedUnit, out speedRectifier))
      {
        // After the speed strings come the xy unit, the xy rectifier, then the X and Y float
        // arrays, each stored with its length.
        if (
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string xyUnitSystemName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string xyRectifierSystemName) &&
            HdHelper.TryDeserializeFloatArrayAndLength(variableSizeDataBinaryReader, out xValues) &&
            HdHelper.TryDeserializeFloatArrayAndLength(variableSizeDataBinaryReader, out yValues)
            )
        {
          // Empty names stand for no unit or rectifier and map to null.
          xyUnit = string.IsNullOrEmpty(xyUnitSystemName) ? null : Unit.Get(xyUnitSystemName);
          xyRectifier = string.IsNullOrEmpty(xyRectifierSystemName) ? null : Rectifier.Get(xyRectifierSystemName);
          return true;
        }
      }

      // Reached when either stage fails. The xy unit, rectifier and both arrays are then null.
      xyUnit = null;
      xyRectifier = null;
      xValues = null;
      yValues = null;
      return false;
    }

    #endregion Public Methods
  }
}
