/*
 * Reads one orbit analysis-parameter record from an Hd file. It first reads a fixed-size row
 * through the base reader's current binary reader. When that row holds a non-negative position
 * into the variable-size data stream, it then reads the units, rectifiers and X/Y sample arrays
 * stored there. HdOrbitAnalysisParametersFileRow parses both parts, and this class merges them
 * into an OrbitAnalysisParameterItem. The base reader supplies the current reader, the shared
 * PositionInFile and the variable-size reader for a file index. An item is produced only when both
 * parts parse and the variable-size reader exists; every other path returns false with a null
 * item.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class HdOrbitAnalysisParametersFileReader : HdAnalysisParametersFileReader
    {
        #region Constants & Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(38707));

        /// <summary>
        /// Fixed row length in bytes for this record type. It matches the 80 returned by
        /// HdOrbitAnalysisParametersFileRowWriter.RowSize, so rows written there line up with rows
        /// read here.
        /// </summary>
        protected override int RowSize
        {
            get { return 80; }
        }

        #endregion

        #region Constructor

        public HdOrbitAnalysisParametersFileReader(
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

        /// <summary>
        /// Receives the row's identity and time stamp as arguments and reads only the remaining
        /// fixed fields from CurrentBinaryReader at its current position.
        /// </summary>
        protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp,
            int fileIndex,
            out IAnalysisParameterItem analysisParameterItem)
        {
            float speedValue;
            ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings samplingSettings;
            int synchronizationIndex;
            float initialFixedFrequencyWaveformXValue;
            float initialOrderTrackedWaveformXValue;
            long positionInVariableSizeDataStream;
            int tachoSynchronizationIndex;

            if (!HdOrbitAnalysisParametersFileRow.TryParseRow(
                CurrentBinaryReader,
                out speedValue,
                out samplingSettings,
                out synchronizationIndex,
                out initialFixedFrequencyWaveformXValue,
                out initialOrderTrackedWaveformXValue,
                out positionInVariableSizeDataStream,
                out tachoSynchronizationIndex))
            {
                // Only a fixed-row failure is logged here, with the time stamp and file index; the
                // later failure paths return false without a log entry from this method.
                LogRowParseError(_logger, timeStamp, fileIndex);
                analysisParameterItem = null;
                return false;
            }

            // Advances the shared PositionInFile by the 40 bytes this reader counts for the
            // fixed-row read.
            PositionInFile += 40;

            // A negative position means the row has no variable-size data. Such a row falls
            // through to the false return below, because the item is built only once the
            // variable-size data has been read.
            if (positionInVariableSizeDataStream > -1)
            {
                // A null reader also falls through to the final false return.
                var variableSizeDataBinaryReader = GetVariableSizeDataBinaryReader(fileIndex);
                if (variableSizeDataBinaryReader != null)
                {
                    Unit speedUnit;
                    Rectifier speedRectifier;
                    Unit xyUnit;
                    Rectifier xyRectifier;
                    float[] xValues;
                    float[] yValues;

                    if (!HdOrbitAnalysisParametersFileRow.TryParseVariableSizeDataRow(
                        variableSizeDataBinaryReader,
                        positionInVariableSizeDataStream,
                        out speedUnit,
                        out speedRectifier,
                        out xyUnit,
                        out xyRectifier,
                        out xValues,
                        out yValues))
                    {
                        analysisParameterItem = null;
                        return false;
                    }
                    // SpeedValue is null when the stored speed unit is missing. The writer stores
                    // a speed of 0 with an empty unit for a null SpeedValue, so a missing speed
                    // stays missing after a write and read.
                    var orbitParameterItem =
                        new ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.OrbitAnalysisParameterItem(configurationNodeId,
                            definitionId,
                            timeStamp)
                        {
                            SpeedValue = speedUnit == null
                                ? null
                                : new PhysicalValue(speedValue, speedUnit, true),
                            SpeedRectifier = speedRectifier,
                            SamplingSettings = samplingSettings,
                            SynchronizationIndex = synchronizationIndex,
                            XValues = xValues,
                            YValues = yValues,
                            XYUnit = xyUnit,
                            XYRectifier = xyRectifier,
                            InitialFixedFrequencyWaveformXValue = initialFixedFrequencyWaveformXValue,
                            InitialOrderTrackedWaveformXValue = initialOrderTrackedWaveformXValue,
                            TachoSynchronizationIndex = tachoSynchronizationIndex
                        };

                    analysisParameterItem = orbitParameterItem;
                    return true;
                }
            }

            analysisParameterItem = null;
            return false;
        }

        #endregion
    }
}
