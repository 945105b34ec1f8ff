/*
 * Parses the phasor-specific parts of a record. TryParseRow reads the common row header through
 * HdaAnalysisParametersFileRowReader, which also yields the variable-size stream position, and
 * then the amplitude, phase and frequency floats. TryParseVariableSizeDataRow seeks the
 * variable-size reader to that position and reads six names, turning each into a Unit, a Rectifier
 * or null. The constants give the row size and the byte count the reader adds to its file
 * position. FileVersion is the key used by both the reader builder and the file definition.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal static class HdPhasorAnalysisParametersFileRowParser
    {
        #region Constants

        /// <summary>
        /// Three 4-byte floats, so 3 x 4 = 12 bytes are read by this class itself.
        /// </summary>
        private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY = 12;
        /// <summary>
        /// Fixed row length in bytes, used as RowSize by both the phasor reader and the phasor
        /// writer.
        /// </summary>
        public const int ROW_SIZE = 60;

        /// <summary>
        /// 20 is the 12 local bytes plus 8 more counted for the common row read. The phasor reader
        /// adds this to PositionInFile after each successful row.
        /// </summary>
        public const int PARSE_ROW_NUMBER_OF_BYTES_READ = 20;

        #endregion

        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(40140));
        /// <summary>
        /// Version 2.0. The reader builder registers its constructor under this key, and
        /// FileDefinition records it for written files.
        /// </summary>
        public static readonly System.Version FileVersion = new System.Version(2, 0);

        #endregion

        public static bool TryParseRow(BinaryReader binaryReader, out float amplitudeValue, out float phaseValue,
            out float frequencyValue, out long positionInVariableSizeDataStream)
        {
            // The outputs start as NaN, so any value not yet read when the method returns false
            // early stays NaN; for example, if the phase read fails, frequency is still NaN.
            frequencyValue = float.NaN;
            amplitudeValue = float.NaN;
            phaseValue = float.NaN;
            if (!HdaAnalysisParametersFileRowReader.TryParseRow(binaryReader,
                out positionInVariableSizeDataStream))
            {
                _logger.Error(global::StringTable.Get(38628));
                return false;
            }

            if (!HdHelper.TryDeserializeFloat(binaryReader, out amplitudeValue))
            {
                _logger.Error(global::StringTable.Get(40285));
                return false;
            }

            if (!HdHelper.TryDeserializeFloat(binaryReader, out phaseValue))
            {
                _logger.Error(global::StringTable.Get(40310));
                return false;
            }

            if (!HdHelper.TryDeserializeFloat(binaryReader, out frequencyValue))
            {
                _logger.Error(global::StringTable.Get(40235));
                return false;
            }

            return true;
        }

        public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader,
            long positionInVariableSizeDataStream, out Unit amplitudeUnit, out Rectifier amplitudeRectifier,
            out Unit phaseUnit, out Rectifier phaseRectifier, out Unit frequencyUnit, out Rectifier frequencyRectifier)
        {
            // Seeking first makes the call independent of where earlier reads left the stream.
            variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            string amplitudeUnitSystemName;
            string amplitudeRectifierSystemName;
            string phaseUnitSystemName;
            string phaseRectifierSystemName;
            string frequencyUnitSystemName;
            string frequencyRectifierSystemName;
            // The short-circuit && stops at the first failed string. The names must be read in the
            // writer's order: amplitude unit and rectifier, then phase, then frequency.
            if (HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out amplitudeUnitSystemName) &&
                HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out amplitudeRectifierSystemName) &&
                HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out phaseUnitSystemName) &&
                HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out phaseRectifierSystemName) &&
                HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out frequencyUnitSystemName) &&
                HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out frequencyRectifierSystemName))
            {
                // A null or empty name becomes null without a lookup; an empty name is what the
                // writer stores for a missing unit or rectifier.
                amplitudeUnit = string.IsNullOrEmpty(amplitudeUnitSystemName) ? null : Unit.Get(amplitudeUnitSystemName);
                amplitudeRectifier = string.IsNullOrEmpty(amplitudeRectifierSystemName)
                    ? null
                    : Rectifier.Get(amplitudeRectifierSystemName);
                phaseUnit = string.IsNullOrEmpty(phaseUnitSystemName) ? null : Unit.Get(phaseUnitSystemName);
                phaseRectifier = string.IsNullOrEmpty(phaseRectifierSystemName)
                    ? null
                    : Rectifier.Get(phaseRectifierSystemName);
                frequencyUnit = string.IsNullOrEmpty(frequencyUnitSystemName) ? null : Unit.Get(frequencyUnitSystemName);
                frequencyRectifier = string.IsNullOrEmpty(frequencyRectifierSystemName)
                    ? null
                    : Rectifier.Get(frequencyRectifierSystemName);
                return true;
            }

            // On failure all six outputs are null, even for strings that were read before the one
            // that failed.
            amplitudeUnit = null;
            amplitudeRectifier = null;
            phaseUnit = null;
            phaseRectifier = null;
            frequencyUnit = null;
            frequencyRectifier = null;
            return false;
        }
    }
}
