namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Data.Hydro;

    using System;
    using System.IO;

    /// <summary>Parsing of Hydro rotor data row</summary>
    public static class HydroRotorDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroRotorDataFile));

        /// <summary>The file version.</summary>
        public static readonly Version FileVersion = new Version(4, 0);

        /// <summary>The size of a single row.</summary>
        public static readonly int RowSize = 138;

        /// <summary>Try to parse the variable length data row from data file.</summary>
        /// <param name="binaryReader">The variable length binary reader.</param>
        /// <param name="positionInVariableSizeDataStream">The position in variable size data stream.</param>
        /// <param name="minGapValues">Array of min gap values.</param>
        /// <param name="poleValues">Array of poles.</param>
        /// <param name="minGapValuesIndexes">Array of min gap values indexes.</param>
        /// <param name="poleValuesIndexes">Array of pol values indexes.</param>
        /// <param name="severities">Array of severities.</param>
        /// <returns>
        ///     <c>true</c> if the row has a correct format and the fields are not <c>null</c> or empty, otherwise
        ///     <c>false</c>
        /// </returns>
        public static bool TryParseVariableSizeDataRow(
            BinaryReader binaryReader,
            long positionInVariableSizeDataStream,
            out float[] minGapValues,
            out int[] poleValues,
            out int[] minGapValuesIndexes,
            out float[] poleValuesIndexes,
            out SeverityLevel[] severities)
        {
            // The reader is positioned first because rows are not read sequentially from the
            // variable size file.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            // The outputs are cleared so that, on a failure part way through, the arrays not yet
            // read stay null.
            poleValues = null;
            minGapValuesIndexes = null;
            poleValuesIndexes = null;
            severities = null;

            // The arrays are read in the same order the writer stores them, and the && stops at
            // the first array that fails.
            return
                HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out minGapValues) &&
                HdHelper.TryDeserializeIntArray(binaryReader, out poleValues) &&
                HdHelper.TryDeserializeIntArray(binaryReader, out minGapValuesIndexes) &&
                HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out poleValuesIndexes) &&
                HdHelper.TryDeserializeSeverityArray(binaryReader, ref severities);
        }

        /// <summary>Tries to parse the min/elteto row from data file.</summary>
        /// <param name="rowBytesWithoutTimestamp">The row bytes without timestamp.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value</param>
        /// <returns>
        ///     <c>true</c> if the row has a correct format, otherwise <c>false</c>
        /// </returns>
        public static bool TryParseMinMaxValues(byte[] rowBytesWithoutTimestamp, out float minValue, out float maxValue)
        {
            // The min value sits at offset 82 of the row without timestamp, and the max value 12
            // bytes later, at 94.
            int offset = 82;
            var isMinValue = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out minValue);
            offset += 12;
            // A non short-circuit & is used so that maxValue is always assigned by the parse, even
            // when the min value failed.
            if (isMinValue & HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out maxValue))
            {
                return true;
            }

            minValue = 0;
            maxValue = 0;
            return false;
        }
    }
}
