/*
 * Reads one phasor analysis-parameter record. It takes three floats from the fixed row through the
 * base reader's current binary reader, then six unit and rectifier names from the variable-size
 * stream at the position stored in the row. HdPhasorAnalysisParametersFileRowParser does both
 * reads; this class advances the shared PositionInFile after the fixed row and builds a
 * PhasorAnalysisParameterItem. An item is returned only when the fixed row parses, the stored
 * position is not negative, a variable-size reader is available and all six names are read.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class HdPhasorAnalysisParametersFileReader : HdAnalysisParametersFileReader
    {
        #region Constants & Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(38327));

        /// <summary>
        /// Uses the same ROW_SIZE constant as the writer, 60 bytes.
        /// </summary>
        protected override int RowSize
        {
            get { return HdPhasorAnalysisParametersFileRowParser.ROW_SIZE; }
        }

        #endregion

        #region Constructor

        public HdPhasorAnalysisParametersFileReader(
            IHdFileMapping fileMapping,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            Guid? configurationNodeId,
            Guid? definitionId) :
            base(
                fileMapping,
                filesArchive,
                filesLock,
                configurationNodeId,
                definitionId) { }

        #endregion

        #region Public Methods

        protected override bool TryParse(
            Guid configurationNodeId,
            Guid definitionId,
            DateTime timeStamp,
            int fileIndex,
            out ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem analysisParameterItem)
        {
            float amplitudeValue, phaseValue, frequencyValue;
            long positionInVariableSizeDataStream;

            if (!HdPhasorAnalysisParametersFileRowParser.TryParseRow(
                CurrentBinaryReader,
                out amplitudeValue,
                out phaseValue,
                out frequencyValue,
                out positionInVariableSizeDataStream))
            {
                // Only fixed-row failures are logged here, with the time stamp and file index; the
                // parser has already logged which field failed.
                LogRowParseError(_logger, timeStamp, fileIndex);
                analysisParameterItem = null;
                return false;
            }

            // Adds the parser's PARSE_ROW_NUMBER_OF_BYTES_READ, 20 bytes, to the shared
            // PositionInFile after a successful row.
            PositionInFile += HdPhasorAnalysisParametersFileRowParser.PARSE_ROW_NUMBER_OF_BYTES_READ;

            // A position of -1 or less means there is no variable-size data. Without the units no
            // item is built, so the method falls through to the false return.
            if (positionInVariableSizeDataStream > -1)
            {
                var variableSizeDataBinaryReader = GetVariableSizeDataBinaryReader(fileIndex);
                if (variableSizeDataBinaryReader != null)
                {
                    Unit amplitudeUnit;
                    Rectifier amplitudeRectifier;
                    Unit phaseUnit;
                    Rectifier phaseRectifier;
                    Unit frequencyUnit;
                    Rectifier frequencyRectifier;

                    // The parser seeks the variable-size reader to the stored position itself, so
                    // wherever earlier reads left that reader does not matter.
                    if (!HdPhasorAnalysisParametersFileRowParser.TryParseVariableSizeDataRow(
                        variableSizeDataBinaryReader,
                        positionInVariableSizeDataStream,
                        out amplitudeUnit,
                        out amplitudeRectifier,
                        out phaseUnit,
                        out phaseRectifier,
                        out frequencyUnit,
                        out frequencyRectifier))
                    {
                        analysisParameterItem = null;
                        return false;
                    }

                    // Each value is kept only when its unit is present. An empty stored unit name
                    // comes back as a null unit, and the matching PhysicalValue is then null; for
                    // example, the writer's frequency of 0 with an empty unit reads back as a null
                    // FrequencyValue.
                    var phasorParameterItem =
                        new ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.PhasorAnalysisParameterItem(configurationNodeId,
                            definitionId,
                            timeStamp)
                        {
                            AmplitudeValue = amplitudeUnit == null
                                ? null
                                : new PhysicalValue(amplitudeValue, amplitudeUnit, true),
                            AmplitudeRectifier = amplitudeRectifier,
                            PhaseValue = phaseUnit == null ? null : new PhysicalValue(phaseValue, phaseUnit, true),
                            PhaseRectifier = phaseRectifier,
                            FrequencyValue = frequencyUnit == null ? null : new PhysicalValue(frequencyValue, frequencyUnit, true),
                            FrequencyRectifier = frequencyRectifier,
                        };
                    analysisParameterItem = phasorParameterItem;
                    return true;
                }
            }

            analysisParameterItem = null;
            return false;
        }

        #endregion
    }
}
