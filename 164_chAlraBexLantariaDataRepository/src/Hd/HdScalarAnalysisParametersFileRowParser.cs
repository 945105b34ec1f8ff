/*
 * Parses a scalar record. TryParseRow reads the common header and the variable-size position, then
 * one float value; TryParseVariableSizeDataRow seeks to that position and reads the unit and
 * rectifier names, mapping empty names to null.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal static class HdScalarAnalysisParametersFileRowParser
    {
        #region Constants

        /// <summary>
        /// One 4-byte float. PARSE_ROW_NUMBER_OF_BYTES_READ adds 8 more for the common row read,
        /// giving 12.
        /// </summary>
        private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY = 4;
        /// <summary>
        /// Fixed row length in bytes, shared with the scalar writer's RowSize.
        /// </summary>
        public const int ROW_SIZE = 52;

        public const int PARSE_ROW_NUMBER_OF_BYTES_READ = 12;

        #endregion

        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(38103));
        public static readonly System.Version FileVersion = new System.Version(2, 0);

        #endregion

        public static bool TryParseRow(BinaryReader binaryReader, out float value, out long positionInVariableSizeDataStream)
        {
            value = float.NaN;
            if (!HdaAnalysisParametersFileRowReader.TryParseRow(binaryReader,
                out positionInVariableSizeDataStream))
            {
                _logger.Error(global::StringTable.Get(38271));
                return false;
            }

            // Unlike a header failure, a failed value read is only logged: the row still counts as
            // parsed and the caller gets true.
            if (!HdHelper.TryDeserializeFloat(binaryReader, out value))
            {

                _logger.Error(global::StringTable.Get(38206));
                return true; // to avoid that the whole Hd is corrupted!
            }

            return true;
        }

        public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader,
            long positionInVariableSizeDataStream, out Unit unit, out Rectifier rectifier)
        {
            // Seeks to the stored position first, so earlier reads on the shared stream do not
            // affect the result.
            variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            string unitSystemName;
            string rectifierSystemName;
            if (HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out unitSystemName) &&
                HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out rectifierSystemName))
            {
                // Empty names, which the writer stores for a null unit or rectifier, come back as
                // null without a lookup.
                unit = string.IsNullOrEmpty(unitSystemName) ? null : Unit.Get(unitSystemName);
                rectifier = string.IsNullOrEmpty(rectifierSystemName) ? null : Rectifier.Get(rectifierSystemName);
                return true;
            }

            unit = null;
            rectifier = null;
            return false;
        }
    }
}
