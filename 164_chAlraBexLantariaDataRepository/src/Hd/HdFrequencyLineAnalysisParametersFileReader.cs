using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Frequency Line analysis parameters .hfa file reader
  /// </summary>
  internal class HdFrequencyLineAnalysisParametersFileReader : HdAnalysisParametersFileReader
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(37344));

    /// <summary>
    /// The size in Bytes of the rows in the current Frequency Line analysis .hfa files 
    /// </summary>
    protected override int RowSize
    {
      get
      {
        return HdFrequencyLineAnalysisParametersFileRow.ROW_SIZE;
      }
    }

    /// <summary>
    /// Initializes a new instance of this class.
    /// </summary>
    /// <param name="filesArchive">instance of a file archive that contains at least one file with the given extension</param>
    /// <param name="filesLock">Instance of a shared lock to be obtained during file access.</param>
    /// <param name="fileMapping">file mapping definition</param>
    /// <param name="configurationNodeId">optional id of the configuration node which which the data will be filtered (null for all)</param>
    /// <param name="definitionId">optional id of the definition id which which the data will be filtered (null for all)</param>
    public HdFrequencyLineAnalysisParametersFileReader(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock, Guid? configurationNodeId, Guid? definitionId)
      : base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
    {
    }

    #region Protected Methods

    /// <summary>
    /// Tries to parse a Frequency line analysis parameter .hfa row
    /// </summary>
    /// <param name="configurationNodeId">configuration node id</param>
    /// <param name="definitionId">definition id</param>
    /// <param name="timeStamp">time stamp</param>
    /// <param name="fileIndex">file index</param>
    /// <param name="analysisParameterItem">parsed Frequency line analysis paramter</param>
    /// <returns>true if parsing was successful</returns>
    protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem analysisParameterItem)
    {
      // CurrentBinaryReader is positioned just after the two ids, which the base TryRead has
      // already read.
      if (HdFrequencyLineAnalysisParametersFileRow.TryParseRow(CurrentBinaryReader, out float amplitudeValue, out float frequencyValue, out long positionInVariableSizeDataStream))
      {
        // Keeps PositionInFile in step with the stream: TryParseRow consumed 16 bytes.
        PositionInFile += HdFrequencyLineAnalysisParametersFileRow.PARSE_ROW_NUMBER_OF_BYTES_READ;
        // A negative position yields no item. Returning false makes the base TryRead rewind to the
        // next row and keep going.
        if (positionInVariableSizeDataStream >= 0)
        {
          // The side stream is opened for the same file index as the row being parsed.
          BinaryReader binaryReader = GetVariableSizeDataBinaryReader(fileIndex);
          BinaryReader currentVariableSizeDataBinaryReader = binaryReader;
          if (binaryReader != null)
          {
            if (HdFrequencyLineAnalysisParametersFileRow.TryParseVariableSizeDataRow(currentVariableSizeDataBinaryReader, positionInVariableSizeDataStream, out Unit amplitudeUnit, out Rectifier amplitudeRectifier, out Unit frequencyUnit, out Rectifier frequencyRectifier))
            {
              // Without a unit, the value is dropped: AmplitudeValue or FrequencyValue stays null
              // even though a float was read.
              analysisParameterItem = new FrequencyLineAnalysisParameterItem(configurationNodeId, definitionId, timeStamp)
              {
                AmplitudeValue = amplitudeUnit == null ? null : new PhysicalValue(amplitudeValue, amplitudeUnit),
                AmplitudeRectifier = amplitudeRectifier,
                FrequencyValue = frequencyUnit == null ? null : new PhysicalValue(frequencyValue, frequencyUnit),
                FrequencyRectifier = frequencyRectifier
              };
            }
            else
            {
              analysisParameterItem = null;
              return false;
            }
          }
          else
          {
            analysisParameterItem = null;
            return false;
          }
        }
        else
        {
          analysisParameterItem = null;
          return false;
        }
      }
      else
      {
        // Only a failure in the fixed row part is logged here. Side-data failures return false
        // without logging.
        LogRowParseError(_logger, timeStamp, fileIndex);
        analysisParameterItem = null;
        return false;
      }

      return true;
    }

    #endregion Protected Methods

  }
}
