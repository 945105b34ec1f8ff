/*
 * Turns one split CSV row of an analysis-parameter package into a binary row in an Hd
 * analysis-parameter file. A static registry maps each content identifier to a parser factory, and
 * the importer asks it for a parser on each TryImport with a non-empty stream. For every line, the
 * importer reads the configuration node id and timestamp through that parser, then hands the
 * fields and the file's two writers to Serialize. Each parser picks fields by fixed column index
 * and forwards them to the matching Hd row writer. It returns that writer's fixed row size and
 * reports the variable-size byte count through an out parameter.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    /// <summary>
    /// Process-wide registry of row parser factories, filled by AssemblyInitializer.RegisterFormats
    /// and read by the importer; keys compare with the identifier type's own equality and hashing.
    /// </summary>
    internal static class HdAnalysisParametersCsvTransferablePackageImporter
    {
        /// <summary>
        /// Holds factories rather than parsers, so every successful lookup builds a fresh parser
        /// instance.
        /// </summary>
        private static readonly Dictionary<DataRepositoryContentIdentifier, Func<IAnalysisParametersCsvTransferablePackageRowParser>> m_identifiers = new ();

        public static void RegisterCsvPackageImporter(DataRepositoryContentIdentifier identifier, Func<IAnalysisParametersCsvTransferablePackageRowParser> parserCreator)
        {
            // Dictionary.Add throws ArgumentException when the identifier is already present, so
            // each identifier can be registered only once per process.
            m_identifiers.Add(identifier, parserCreator);
        }

        public static bool TryCreateRowParser(DataRepositoryContentIdentifier identifier, out IAnalysisParametersCsvTransferablePackageRowParser rowParser)
        {
            // An identifier that was never registered, for example one looked up before assembly
            // initialization has run, falls through to false, and the importer then returns false
            // without reading the stream.
            if (m_identifiers.TryGetValue(identifier, out Func<IAnalysisParametersCsvTransferablePackageRowParser> parserCreator))
            {
                rowParser = parserCreator();

                return true;
            }

            rowParser = null;

            return false;
        }
    }

    /// <summary>
    /// Cartesian-pair rows use column 0 for the node id, 1 for the definition GUID and 2 for the
    /// timestamp, then 3 to 5 for the scaling factor with two text columns and 6 to 8 for the
    /// nominal gap with two text columns, so a row needs at least nine fields.
    /// </summary>
    internal class CartesianPairAnalysisParametersCsvTransferablePackageRowParser : IAnalysisParametersCsvTransferablePackageRowParser
    {
        #region Implementation of IAnalysisParametersCsvTransferablePackageRowParser

        public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.CartesianPair;

        /// <summary>
        /// int.Parse throws on a non-numeric or out-of-range column 0, and the importer calls this
        /// outside its per-row try block, so such a value ends the whole import with an exception;
        /// every parser in this file reads the node id this way.
        /// </summary>
        public int ParseConfigurationNodeIdInformation(string[] fieldValues)
        {
            return int.Parse(fieldValues[0]);
        }

        public DateTime ParseTimestamp(string[] fieldValues)
        {
            return RowParserHelper.ParseTimeStamp(fieldValues[2]);
        }

        public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
        {
            // new Guid throws FormatException if column 1 is not a GUID string; Serialize runs
            // inside the importer's per-row catch, which logs the failure and continues with the
            // next line.
            definitionId = new Guid(fieldValues[1]);

            timeStamp = ParseTimestamp(fieldValues);

            // The TryParse results are ignored, so whatever the helper leaves in the out variable
            // after a failed parse is written as is.
            RowParserHelper.TryParseFloat(fieldValues[3], out float scalingFactor);
            string unit = fieldValues[4];
            string notUsed = fieldValues[5];
            RowParserHelper.TryParseFloat(fieldValues[6], out float nominalGap);
            string nominalGapUnit = fieldValues[7];
            string nominalGapNotUsed = fieldValues[8];

            // The configurationNodeId argument here is the pseudo configuration GUID built by the
            // importer, not the integer from column 0.
            HdCartesianPairAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, timeStamp, configurationNodeId, definitionId, scalingFactor, unit, notUsed, nominalGap, nominalGapUnit, nominalGapNotUsed, variableSizeDataStreamPosition, out sizeOfWrittenVariableSizeData);

            // Returns the writer's fixed binary row size, which the importer adds to its
            // fixed-size byte counter; variable-size bytes are reported separately through
            // sizeOfWrittenVariableSizeData.
            return HdCartesianPairAnalysisParametersFileRowWriter.RowSize;
        }

        #endregion
    }

    /// <summary>
    /// Frequency-line rows use the same nine-column layout and parsing as cartesian pairs and
    /// differ only in the reported parameter type and the row writer they feed.
    /// </summary>
    internal class FrequencyLineAnalysisParametersCsvTransferablePackageRowParser : IAnalysisParametersCsvTransferablePackageRowParser
    {
        #region Implementation of IAnalysisParametersCsvTransferablePackageRowParser

        public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.FrequencyLine;

        public int ParseConfigurationNodeIdInformation(string[] fieldValues)
        {
            return int.Parse(fieldValues[0]);
        }

        public DateTime ParseTimestamp(string[] fieldValues)
        {
            return RowParserHelper.ParseTimeStamp(fieldValues[2]);
        }

        public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
        {
            definitionId = new Guid(fieldValues[1]);

            timeStamp = ParseTimestamp(fieldValues);

            RowParserHelper.TryParseFloat(fieldValues[3], out float scalingFactor);
            string unit = fieldValues[4];
            string notUsed = fieldValues[5];
            RowParserHelper.TryParseFloat(fieldValues[6], out float nominalGap);
            string nominalGapUnit = fieldValues[7];
            string nominalGapNotUsed = fieldValues[8];

            HdFrequencyLineAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, timeStamp, configurationNodeId, definitionId, scalingFactor, unit, notUsed, nominalGap, nominalGapUnit, nominalGapNotUsed, variableSizeDataStreamPosition, out sizeOfWrittenVariableSizeData);

            return HdFrequencyLineAnalysisParametersFileRowWriter.RowSize;
        }

        #endregion
    }

    /// <summary>
    /// Orbit rows need at least seventeen fields (indices 0 to 16) and are read out of column
    /// order, so the reads below are the only record of which column holds which value.
    /// </summary>
    internal class OrbitAnalysisParametersCsvTransferablePackageRowParser : IAnalysisParametersCsvTransferablePackageRowParser
    {
        #region Implementation of IAnalysisParametersCsvTransferablePackageRowParser

        public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.Orbit;

        public int ParseConfigurationNodeIdInformation(string[] fieldValues)
        {
            return int.Parse(fieldValues[0]);
        }

        public DateTime ParseTimestamp(string[] fieldValues)
        {
            return RowParserHelper.ParseTimeStamp(fieldValues[2]);
        }

        public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
        {
            definitionId = new Guid(fieldValues[1]);

            timeStamp = ParseTimestamp(fieldValues);

            // Column 13 is the overall scaling factor and column 12 the DC one, with the DC text
            // columns at 10 and 11.
            RowParserHelper.TryParseFloat(fieldValues[13], out float scalingFactor);
            RowParserHelper.TryParseFloat(fieldValues[12], out float dcScalingFactor);
            string dcScalingFactorUnit = fieldValues[10];
            string dcScalingFactorNotUsed = fieldValues[11];
            // Columns 7 and 8 both hold float lists parsed by the helper; their lengths are not
            // compared with each other or with numberOfIntervals here.
            RowParserHelper.TryParseFloatArray(fieldValues[7], out float[] amplitudeScalingFactors);
            RowParserHelper.TryParseFloatArray(fieldValues[8], out float[] amplitudeScalingFactorsUnit2);

            // int.TryParse leaves 0 on failure, so an empty or malformed interval count is written
            // as 0 rather than rejected.
            int.TryParse(fieldValues[14], out int numberOfIntervals);
            RowParserHelper.TryParseFloat(fieldValues[15], out float bandWidth);
            RowParserHelper.TryParseFloat(fieldValues[16], out float spokeTime);
            int.TryParse(fieldValues[6], out int redundancyOfMeasurement);
            RowParserHelper.TryParseFloat(fieldValues[3], out float globalScalingFactor);
            string globalScalingFactorUnit = fieldValues[4];
            string globalScalingFactorNotUsed = fieldValues[5];

            // The filter length is the column 6 value, so redundancyOfMeasurement and filterLength
            // always carry the same number; a column 6 of "4" gives 4 for both.
            int filterLength = redundancyOfMeasurement;

            HdOrbitAnalysisParametersFileRowWriter.Serialize(
                binaryWriter,
                variableSizeDataBinaryWriter,
                timeStamp,
                configurationNodeId,
                definitionId,
                scalingFactor,
                dcScalingFactor,
                dcScalingFactorUnit,
                dcScalingFactorNotUsed,
                amplitudeScalingFactors,
                amplitudeScalingFactorsUnit2,
                variableSizeDataStreamPosition,
                numberOfIntervals,
                bandWidth,
                spokeTime,
                redundancyOfMeasurement,
                globalScalingFactor,
                globalScalingFactorUnit,
                globalScalingFactorNotUsed,
                filterLength,
                out sizeOfWrittenVariableSizeData);

            return HdOrbitAnalysisParametersFileRowWriter.RowSize;
        }

        #endregion
    }

    /// <summary>
    /// Phasor rows extend the nine-column scaling and nominal-gap layout with a nominal angle at
    /// column 9 and its two text columns at 10 and 11, so twelve fields are needed.
    /// </summary>
    internal class PhasorAnalysisParametersCsvTransferablePackageRowParser : IAnalysisParametersCsvTransferablePackageRowParser
    {
        #region Implementation of IAnalysisParametersCsvTransferablePackageRowParser

        public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.Phasor;

        public int ParseConfigurationNodeIdInformation(string[] fieldValues)
        {
            return int.Parse(fieldValues[0]);
        }

        public DateTime ParseTimestamp(string[] fieldValues)
        {
            return RowParserHelper.ParseTimeStamp(fieldValues[2]);
        }

        public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
        {
            definitionId = new Guid(fieldValues[1]);

            timeStamp = ParseTimestamp(fieldValues);

            RowParserHelper.TryParseFloat(fieldValues[3], out float scalingFactor);
            string unit = fieldValues[4];
            string notUsed = fieldValues[5];
            RowParserHelper.TryParseFloat(fieldValues[6], out float nominalGap);
            string nominalGapUnit = fieldValues[7];
            string nominalGapNotUsed = fieldValues[8];
            RowParserHelper.TryParseFloat(fieldValues[9], out float nominalAngle);
            string nominalAngleUnit = fieldValues[10];
            string nominalAngleNotUsed = fieldValues[11];

            HdPhasorAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, timeStamp, configurationNodeId, definitionId, scalingFactor, unit, notUsed, nominalGap, nominalGapUnit, nominalGapNotUsed, nominalAngle, nominalAngleUnit, nominalAngleNotUsed, variableSizeDataStreamPosition, out sizeOfWrittenVariableSizeData);

            return HdPhasorAnalysisParametersFileRowWriter.RowSize;
        }

        #endregion
    }

    /// <summary>
    /// Scalar rows carry only the scaling factor and its two text columns after the common first
    /// three, six fields in all; a line split into 7, a GUID, a timestamp, "1.5" and two text
    /// values gives node id 7 and "1.5" as the scaling factor text.
    /// </summary>
    internal class ScalarAnalysisParametersCsvTransferablePackageRowParser : IAnalysisParametersCsvTransferablePackageRowParser
    {
        #region Implementation of IAnalysisParametersCsvTransferablePackageRowParser

        public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.Scalar;

        public int ParseConfigurationNodeIdInformation(string[] fieldValues)
        {
            return int.Parse(fieldValues[0]);
        }

        public DateTime ParseTimestamp(string[] fieldValues)
        {
            return RowParserHelper.ParseTimeStamp(fieldValues[2]);
        }

        public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
        {
            definitionId = new Guid(fieldValues[1]);

            timeStamp = ParseTimestamp(fieldValues);

            RowParserHelper.TryParseFloat(fieldValues[3], out float scalingFactor);
            string unit = fieldValues[4];
            string notUsed = fieldValues[5];

            HdScalarAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, timeStamp, configurationNodeId, definitionId, scalingFactor, unit, notUsed, variableSizeDataStreamPosition, out sizeOfWrittenVariableSizeData);

            return HdScalarAnalysisParametersFileRowWriter.RowSize;
        }

        #endregion
    }

    /// <summary>
    /// Spectrum rows need at least twenty fields (indices 0 to 19) and, like orbit rows, are read
    /// out of column order.
    /// </summary>
    internal class SpectrumAnalysisParametersCsvTransferablePackageRowParser : IAnalysisParametersCsvTransferablePackageRowParser
    {
        #region Implementation of IAnalysisParametersCsvTransferablePackageRowParser

        public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.Spectrum;

        public int ParseConfigurationNodeIdInformation(string[] fieldValues)
        {
            return int.Parse(fieldValues[0]);
        }

        public DateTime ParseTimestamp(string[] fieldValues)
        {
            return RowParserHelper.ParseTimeStamp(fieldValues[2]);
        }

        public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
        {
            definitionId = new Guid(fieldValues[1]);

            timeStamp = ParseTimestamp(fieldValues);

            // Column 14 holds the scaling factor and column 15 the DC scaling factor, while the DC
            // text columns sit earlier, at 9 and 10.
            RowParserHelper.TryParseFloat(fieldValues[14], out float scalingFactor);
            RowParserHelper.TryParseFloat(fieldValues[15], out float dcScalingFactor);
            // bool.TryParse accepts only "True" or "False" in any letter case, with surrounding
            // whitespace ignored; anything else, such as "1", passes false to the writer.
            bool.TryParse(fieldValues[19], out bool subtractDcComponentFromSpectrum);
            string dcScalingFactorUnit = fieldValues[9];
            string dcScalingFactorNotUsed = fieldValues[10];
            // Amplitude factors come from column 7 and phase factors from column 11; the two
            // amplitude text columns are at 12 and 13.
            RowParserHelper.TryParseFloatArray(fieldValues[7], out float[] amplitudeScaleFactors);
            string amplitudeScalingFactorsUnit1 = fieldValues[12];
            string amplitudeScalingFactorsUnit2 = fieldValues[13];
            RowParserHelper.TryParseFloatArray(fieldValues[11], out float[] phaseScalingFactors);

            // The line count in column 16 and the spectra count in column 6 fall back to 0 when
            // int.TryParse fails.
            int.TryParse(fieldValues[16], out int numberOfLines);
            RowParserHelper.TryParseFloat(fieldValues[17], out float firstLine);
            RowParserHelper.TryParseFloat(fieldValues[18], out float spokeTime);
            int.TryParse(fieldValues[6], out int averageNumberOfSpectra);
            RowParserHelper.TryParseFloat(fieldValues[3], out float globalScalingFactor);
            string globalScalingFactorUnit = fieldValues[4];
            string globalScalingFactorNotUsed = fieldValues[5];

            // The writer takes the values in its own parameter order, not column order, so moving
            // a column means changing both the index above and this argument.
            HdSpectrumAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, timeStamp, configurationNodeId, definitionId, scalingFactor, dcScalingFactor, subtractDcComponentFromSpectrum, dcScalingFactorUnit, dcScalingFactorNotUsed, amplitudeScaleFactors, amplitudeScalingFactorsUnit1, amplitudeScalingFactorsUnit2, phaseScalingFactors, variableSizeDataStreamPosition, numberOfLines, firstLine, spokeTime, averageNumberOfSpectra, globalScalingFactor, globalScalingFactorUnit, globalScalingFactorNotUsed, out sizeOfWrittenVariableSizeData);

            return HdSpectrumAnalysisParametersFileRowWriter.RowSize;
        }

        #endregion
    }
}
