/*
 * Converts rows of a delimited transfer package into binary records for HD data files, with one
 * row parser per DMS content kind. InitializeAssembly maps each content identifier to a factory
 * lambda that creates the matching parser. Each parser in this file offers three members:
 * ParseEntityInformation reads the entity id and revision, WriteHeaderAdditionalPart contributes
 * to the file header, and Serialize converts one row. Serialize reads the timestamp from field 0,
 * skips rows no newer than the last written timestamp, parses the remaining fields by fixed
 * position and passes them to the matching row writer. Orbit and spectrum rows also write through
 * a second, variable-size writer, and they may fill in the file's scale range from the entity's
 * display limits.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using ch.AlraBex.Lantaria.Initialization;

namespace Lantaria.DataManagement.Hd.Dms
{
    /// <summary>
    /// The data manager export any methods/classes.
    /// </summary>
    internal class DataManagerEax : IAssemblyInitializer
    {
        #region Methods

        /// <summary>
        /// Initializes the assembly and register the DMS importer packages for the data manager factory.
        /// </summary>
        public void InitializeAssembly()
        {
            // Each registration pairs a DMS content identifier with a lambda that constructs a new
            // parser each time it is invoked, so no parser instance is shared between invocations.
            DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(DmsDataRepositoryContentIdentifierProvider.DmsScalarDataRepositoryContentIdentifier, () => new DmsScalarDataPackageRowParser());
            DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(DmsDataRepositoryContentIdentifierProvider.DmsVectorDataRepositoryContentIdentifier, () => new DmsVectorDataPackageRowParser());
            DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(DmsDataRepositoryContentIdentifierProvider.DmsFrequencyLineDataRepositoryContentIdentifier, () => new DmsFrequencyLineDataPackageRowParser());
            DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(DmsDataRepositoryContentIdentifierProvider.DmsPhasorDataRepositoryContentIdentifier, () => new DmsPhasorDataPackageRowParser());
            DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier, () => new DmsWaveformDataPackageRowParser());
            DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(DmsDataRepositoryContentIdentifierProvider.DmsOrbitDataRepositoryContentIdentifier, () => new DmsOrbitDataPackageRowParser());
            DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(DmsDataRepositoryContentIdentifierProvider.DmsSpectrumDataRepositoryContentIdentifier, () => new DmsSpectrumDataPackageRowParser());
        }

        #endregion
    }

    /// <summary>
    /// Parses orbit rows, each carrying an X and a Y amplitude array of PointCount values plus
    /// sensor and shape values, and passes them to DmsOrbitDataFileRowWriter together with the
    /// variable-size writer.
    /// </summary>
    internal class DmsOrbitDataPackageRowParser : IDataCsvTransferablePackageRowParser
    {
        /// <summary>
        /// True here, matching Serialize, which requires a non-null variableSizeDataBinaryWriter
        /// and reports sizeOfWrittenVariableSizeData from the row writer.
        /// </summary>
        public bool HasVariableSizeData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Settles the scale range before the header writer runs, so the writer receives options
        /// whose range is already filled in for ScaledUInt16 files. The direct cast throws
        /// InvalidCastException if dataEntity is not an IOrbitDataEntity.
        /// </summary>
        public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
            CheckDataFileOptions(dataFileOptions, (IOrbitDataEntity)dataEntity);
            DmsOrbitDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions);
        }

        /// <summary>
        /// Field 0 holds the timestamp, so the entity id and revision are in fields 1 and 2.
        /// int.Parse throws FormatException on a non-integer value, and an array with fewer than
        /// three entries throws IndexOutOfRangeException.
        /// </summary>
        public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
        {
            entityId = int.Parse(transferablePackageFieldValues[1]);
            entityRevision = int.Parse(transferablePackageFieldValues[2]);
        }

        /// <summary>
        /// Returns SuccessWithAlreadyPresentData with both sizes set to zero for stale rows.
        /// Otherwise it parses the row and returns Success with the byte counts reported by the row
        /// writer. The entity type is checked before the writers, so a wrong entity raises
        /// ArgumentException even when a writer is also null.
        /// </summary>
        public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
        {
            var orbitDataEntity = dataEntity as IDmsUnfilteredOrbitDataEntity;
            if (orbitDataEntity is null)
            {
                throw new ArgumentException("The entity must be a dms unfiltered orbit entity!", nameof(dataEntity));
            }

            if (binaryWriter is null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            if (variableSizeDataBinaryWriter is null)
            {
                throw new ArgumentNullException(nameof(variableSizeDataBinaryWriter));
            }

            timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
            // Rows whose timestamp equals or precedes the last one written count as already
            // stored. With lastWrittenTimestamp at 10:00:00, rows at 10:00:00 and 09:59:59 are
            // skipped and a row at 10:00:01 is written, so only strictly newer rows reach the
            // writer.
            if (timeStamp <= lastWrittenTimestamp)
            {
                sizeOfWrittenData = 0;
                sizeOfWrittenVariableSizeData = 0;
                return SerializeResult.SuccessWithAlreadyPresentData;
            }

            float[] xAmplitudes;
            // Field 6 holds the X value count and field 5 the values. The count must equal the
            // entity's PointCount, and the parsed array must have that length: PointCount 256
            // requires a count of 256 and 256 parsed floats. A count that is not an integer raises
            // ArgumentException without a message.
            if (int.TryParse(transferablePackageFieldValues[6], out var amplitudeCount))
            {
                if (amplitudeCount != orbitDataEntity.PointCount)
                {
                    throw new ArgumentException("amplitude count is not equal to dataEntity.PointCount!");
                }

                RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[5], out xAmplitudes);
                if (xAmplitudes.Length != amplitudeCount)
                {
                    throw new ArgumentException("Did not find the specified number of x amplitude values.");
                }
            }
            else
            {
                throw new ArgumentException();
            }

            float[] yAmplitudes;
            // The Y values follow the same rule, with their count in field 25 and the values in
            // field 24, so both arrays reach the writer with exactly PointCount elements.
            if (int.TryParse(transferablePackageFieldValues[25], out var dcCount))
            {
                if (dcCount != orbitDataEntity.PointCount)
                {
                    throw new ArgumentException("Dc count is not equal to dataEntity.PointCount!");
                }

                RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[24], out yAmplitudes);
                if (yAmplitudes.Length != dcCount)
                {
                    throw new ArgumentException("Did not find the specified number of y amplitude values.");
                }
            }
            else
            {
                throw new ArgumentException();
            }

            // The integer fields from here on use TryParse without checking its result, so an
            // empty or malformed value becomes 0 instead of rejecting the row.
            int.TryParse(transferablePackageFieldValues[7], out var sensor1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[8], out var dc1);
            var b1IsOkFlag = false;
            // The flag is true only when field 9 parses as a byte equal to 1; the values 0 and 2,
            // empty text and non-numeric text all give false.
            if (byte.TryParse(transferablePackageFieldValues[9], out var b1IsOk))
            {
                b1IsOkFlag = b1IsOk == 1;
            }

            RowParserHelper.TryParseFloat(transferablePackageFieldValues[10], out var gap1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[11], out var directValue1);
            long.TryParse(transferablePackageFieldValues[12], out var accumulationCount1);
            long.TryParse(transferablePackageFieldValues[13], out var timeStampTicks1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[14], out var lowGap1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[15], out var highGap1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[16], out var peakToPeakVoltage1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[17], out var correlation);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[18], out var majorAxis);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[19], out var minorAxis);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[20], out var angle);
            int.TryParse(transferablePackageFieldValues[20], out var pointStatus);
            // A revision in field 21 or a dispatcher status in field 40 that does not parse as an
            // unsigned integer, a negative number included, is stored as 0.
            if (!uint.TryParse(transferablePackageFieldValues[21], out var entityRevision))
            {
                entityRevision = 0;
            }

            if (!uint.TryParse(transferablePackageFieldValues[40], out var dispatcherStatus))
            {
                dispatcherStatus = 0;
            }

            // The reported time lies timeStampTicks1 ticks before the row timestamp: a row at
            // 10:00:01 with field 13 equal to 10,000,000 (one second) gives 10:00:00. If the
            // difference is negative or exceeds DateTime.MaxValue, the DateTime constructor throws
            // ArgumentOutOfRangeException.
            var reportedTimeStamp = new DateTime(timeStamp.Ticks - timeStampTicks1);

            // Called again here so the writer always sees a settled range, even when
            // WriteHeaderAdditionalPart was not called for these options. Once the range is valid,
            // the call changes nothing.
            CheckDataFileOptions(dataFileOptions, orbitDataEntity);

            // The row writer returns the fixed-size byte count and reports the variable-size byte
            // count through its out parameter. variableSizeDataStreamPosition is passed through
            // unchanged.
            sizeOfWrittenData = DmsOrbitDataFileRowWriter.Serialize(
                binaryWriter,
                variableSizeDataBinaryWriter,
                dataFileOptions,
                timeStamp,
                xAmplitudes,
                yAmplitudes,
                sensor1,
                dc1,
                b1IsOkFlag,
                gap1,
                directValue1,
                accumulationCount1,
                timeStampTicks1,
                lowGap1,
                highGap1,
                peakToPeakVoltage1,
                correlation,
                majorAxis,
                minorAxis,
                angle,
                pointStatus,
                entityRevision,
                dispatcherStatus,
                reportedTimeStamp,
                variableSizeDataStreamPosition,
                out sizeOfWrittenVariableSizeData);

            return SerializeResult.Success;
        }

        /// <summary>
        /// Acts only on ScaledUInt16 files whose range is still invalid. It sets the range from the
        /// smaller of the X and Y minimum display values to the larger of the X and Y maximums,
        /// both converted to the reference unit. For X from -100 to 100 and Y from -50 to 150, the
        /// range becomes -100 to 150, so one range covers both axes.
        /// </summary>
        private static void CheckDataFileOptions(IHdDataFileOptions dataFileOptions, IOrbitDataEntity orbitDataEntity)
        {
            if (dataFileOptions.DataFormat == HdDataFormat.ScaledUInt16 && !dataFileOptions.ScaleRange.IsValid)
            {
                var minimumOfAmplitudeUnits = Math.Min(orbitDataEntity.XMinFullDisplayValue.ConvertToReference().Value, orbitDataEntity.YMinFullDisplayValue.ConvertToReference().Value);
                var maximumOfAmplitudeUnits = Math.Max(orbitDataEntity.XMaxFullDisplayValue.ConvertToReference().Value, orbitDataEntity.YMaxFullDisplayValue.ConvertToReference().Value);
                dataFileOptions.ScaleRange.SetRange(minimumOfAmplitudeUnits, maximumOfAmplitudeUnits, true);
            }
        }
    }

    /// <summary>
    /// Parses frequency line rows into a fixed-size record of frequency, amplitude, flags, optional
    /// sub value type and frequency unit type, with no variable-size data and no extra header data.
    /// </summary>
    internal class DmsFrequencyLineDataPackageRowParser : IDataCsvTransferablePackageRowParser
    {
        public bool HasVariableSizeData
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Writes nothing; this parser adds no header data for frequency line files.
        /// </summary>
        public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
        }

        public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
        {
            entityId = int.Parse(transferablePackageFieldValues[1]);
            entityRevision = int.Parse(transferablePackageFieldValues[2]);
        }

        /// <summary>
        /// Neither dataEntity nor variableSizeDataBinaryWriter is used here. Only binaryWriter is
        /// checked, and the variable-size byte count is always zero.
        /// </summary>
        public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
        {
            if (binaryWriter is null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
            // Applies the same staleness rule as the other parsers: a timestamp not later than
            // lastWrittenTimestamp writes nothing and reports zero sizes.
            if (timeStamp <= lastWrittenTimestamp)
            {
                sizeOfWrittenData = 0;
                sizeOfWrittenVariableSizeData = 0;
                return SerializeResult.SuccessWithAlreadyPresentData;
            }

            // Layout: frequency in field 3, amplitude in 4, unit type in 5, flags in 6 and sub
            // value type in 7.
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out var frequency);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[4], out var amplitude);
            if (!uint.TryParse(transferablePackageFieldValues[6], out var flags))
            {
                flags = 0;
            }

            // The success flag of the sub value type parse is passed to the writer with the value,
            // not discarded as it is for the other float fields.
            var subValueTypeok = RowParserHelper.TryParseFloat(transferablePackageFieldValues[7], out var subValueType);
            // A unit type outside 0 to 255, or one that is not a number, leaves frequencyUnitType
            // at 0, because byte.TryParse sets its output to 0 on failure.
            byte.TryParse(transferablePackageFieldValues[5], out var frequencyUnitType);

            sizeOfWrittenVariableSizeData = 0;
            sizeOfWrittenData = DmsFrequencyLineDataFileRowWriter.Serialize(
                binaryWriter,
                timeStamp,
                subValueTypeok,
                subValueType,
                flags,
                frequency,
                amplitude,
                frequencyUnitType);

            return SerializeResult.Success;
        }
    }

    /// <summary>
    /// Parses phasor rows into one fixed-size record each: amplitude, gap and phase in fields 3 to
    /// 5, frequency band type in 6, flags in 7 and sub value type in 8.
    /// </summary>
    internal class DmsPhasorDataPackageRowParser : IDataCsvTransferablePackageRowParser
    {
        public bool HasVariableSizeData
        {
            get
            {
                return false;
            }
        }

        public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
        }

        public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
        {
            entityId = int.Parse(transferablePackageFieldValues[1]);
            entityRevision = int.Parse(transferablePackageFieldValues[2]);
        }

        /// <summary>
        /// Follows the frequency line pattern: only binaryWriter is checked, stale rows are skipped
        /// and no variable-size data is written.
        /// </summary>
        public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
        {
            if (binaryWriter is null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
            if (timeStamp <= lastWrittenTimestamp)
            {
                sizeOfWrittenData = 0;
                sizeOfWrittenVariableSizeData = 0;
                return SerializeResult.SuccessWithAlreadyPresentData;
            }

            RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out var amplitude);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[4], out var gap);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[5], out var phase);
            // Flags default to 0 when field 7 is empty, negative or not a number.
            if (!uint.TryParse(transferablePackageFieldValues[7], out var flags))
            {
                flags = 0;
            }

            var subValueTypeok = RowParserHelper.TryParseFloat(transferablePackageFieldValues[8], out var subValueType);
            byte.TryParse(transferablePackageFieldValues[6], out var frequencyBandType);

            // With no variable-size stream in use, its size is reported as zero before the
            // fixed-size record is written.
            sizeOfWrittenVariableSizeData = 0;
            sizeOfWrittenData = DmsPhasorDataFileRowWriter.Serialize(
                binaryWriter,
                timeStamp,
                subValueTypeok,
                subValueType,
                flags,
                amplitude,
                gap,
                phase,
                frequencyBandType);

            return SerializeResult.Success;
        }
    }

    /// <summary>
    /// Parses scalar rows, one value per timestamp, into fixed-size records without variable-size
    /// data.
    /// </summary>
    internal class DmsScalarDataPackageRowParser : IDataCsvTransferablePackageRowParser
    {
        public bool HasVariableSizeData
        {
            get
            {
                return false;
            }
        }

        public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
        }

        public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
        {
            entityId = int.Parse(transferablePackageFieldValues[1]);
            entityRevision = int.Parse(transferablePackageFieldValues[2]);
        }

        public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
        {
            if (binaryWriter is null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
            if (timeStamp <= lastWrittenTimestamp)
            {
                sizeOfWrittenData = 0;
                sizeOfWrittenVariableSizeData = 0;
                return SerializeResult.SuccessWithAlreadyPresentData;
            }

            // Layout: value in field 3, measurement unit type in 4, sub value type in 5 and flags
            // in 7.
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out var value);
            if (!uint.TryParse(transferablePackageFieldValues[7], out var flags))
            {
                flags = 0;
            }

            var subValueTypeok = RowParserHelper.TryParseFloat(transferablePackageFieldValues[5], out var subValueType);
            byte.TryParse(transferablePackageFieldValues[4], out var measurementUnitType);

            sizeOfWrittenVariableSizeData = 0;
            sizeOfWrittenData = DmsScalarDataFileRowWriter.Serialize(
                binaryWriter,
                timeStamp,
                subValueTypeok,
                subValueType,
                flags,
                value,
                measurementUnitType);

            return SerializeResult.Success;
        }
    }

    /// <summary>
    /// Parses spectrum rows, whose peak array and sensor values go to DmsSpectrumDataFileRowWriter
    /// together with the variable-size writer. The file's scale range comes from the entity's
    /// single pair of display limits.
    /// </summary>
    internal class DmsSpectrumDataPackageRowParser : IDataCsvTransferablePackageRowParser
    {
        public bool HasVariableSizeData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// As with orbits, the range is settled before the header part is written. A dataEntity
        /// that is not an ISpectrumDataEntity throws InvalidCastException.
        /// </summary>
        public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
            CheckDataFileOptions(dataFileOptions, (ISpectrumDataEntity)dataEntity);
            DmsSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions);
        }

        public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
        {
            entityId = int.Parse(transferablePackageFieldValues[1]);
            entityRevision = int.Parse(transferablePackageFieldValues[2]);
        }

        /// <summary>
        /// Checks the entity type and both writers first, then skips stale rows, validates the peak
        /// array and parses the remaining fields by position.
        /// </summary>
        public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
        {
            var spectrumDataEntity = dataEntity as IDmsSpectrumDataEntity;
            if (spectrumDataEntity is null)
            {
                throw new ArgumentException("The entity must be a dms spectrum entity!", nameof(dataEntity));
            }

            if (binaryWriter is null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            if (variableSizeDataBinaryWriter is null)
            {
                throw new ArgumentNullException(nameof(variableSizeDataBinaryWriter));
            }

            timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
            if (timeStamp <= lastWrittenTimestamp)
            {
                sizeOfWrittenData = 0;
                sizeOfWrittenVariableSizeData = 0;
                return SerializeResult.SuccessWithAlreadyPresentData;
            }

            float[] peaks;
            // Field 4 gives the line count and field 3 the peak values. The count must equal the
            // entity's LineCount, and the array must hold two values per line. Because the length
            // is halved with integer division, a LineCount of 400 accepts either 800 or 801
            // values.
            if (int.TryParse(transferablePackageFieldValues[4], out var pointCount))
            {
                if (pointCount != spectrumDataEntity.LineCount)
                {
                    throw new ArgumentException("point count is not equal to dataEntity.LineCount!");
                }

                RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[3], out peaks);
                if ((peaks.Length / 2) != pointCount)
                {
                    throw new ArgumentException("Did not find the specified number of peaks values.");
                }
            }
            else
            {
                throw new ArgumentException();
            }

            // Field 20 is read first, and the remaining fields follow in order from 5 to 19.
            // Integer fields that fail to parse become 0.
            int.TryParse(transferablePackageFieldValues[20], out var avgOverOrder);
            int.TryParse(transferablePackageFieldValues[5], out var sensor1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[6], out var dc1);
            var b1IsOkFlag = false;
            // As for orbits, only a byte value of exactly 1 in field 7 sets the flag.
            if (byte.TryParse(transferablePackageFieldValues[7], out var b1IsOk))
            {
                b1IsOkFlag = b1IsOk == 1;
            }

            RowParserHelper.TryParseFloat(transferablePackageFieldValues[8], out var gap1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[9], out var directValue1);
            long.TryParse(transferablePackageFieldValues[10], out var accumulationCount1);
            long.TryParse(transferablePackageFieldValues[11], out var timeStampTicks1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[12], out var lowGap1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[13], out var highGap1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[14], out var peakToPeakVoltage1);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[15], out var maximumAmplitudeFrequency);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[16], out var maximumAmplitudePhase);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[17], out var maximumAmplitude);
            int.TryParse(transferablePackageFieldValues[18], out var status);
            // Flags in field 19 default to 0 when empty, negative or not numeric.
            if (!uint.TryParse(transferablePackageFieldValues[19], out var flags))
            {
                flags = 0;
            }

            // Repeats the range check so the writer sees a settled range even if the header step
            // was skipped for these options.
            CheckDataFileOptions(dataFileOptions, spectrumDataEntity);

            // Returns the fixed-size byte count and reports the variable-size byte count, starting
            // from variableSizeDataStreamPosition, through the out parameter.
            sizeOfWrittenData = DmsSpectrumDataFileRowWriter.Serialize(
                binaryWriter,
                variableSizeDataBinaryWriter,
                dataFileOptions,
                timeStamp,
                peaks,
                avgOverOrder,
                sensor1,
                dc1,
                b1IsOkFlag,
                gap1,
                directValue1,
                accumulationCount1,
                timeStampTicks1,
                lowGap1,
                highGap1,
                peakToPeakVoltage1,
                maximumAmplitudeFrequency,
                maximumAmplitudePhase,
                maximumAmplitude,
                status,
                flags,
                variableSizeDataStreamPosition,
                out sizeOfWrittenVariableSizeData);

            return SerializeResult.Success;
        }

        /// <summary>
        /// Only for ScaledUInt16 files whose range is not yet valid, the range is set to the
        /// entity's minimum and maximum full display values in the reference unit. For example,
        /// display limits of 0 and 20 give a range of 0 to 20.
        /// </summary>
        private static void CheckDataFileOptions(IHdDataFileOptions dataFileOptions, ISpectrumDataEntity spectrumDataEntity)
        {
            if (dataFileOptions.DataFormat == HdDataFormat.ScaledUInt16 && !dataFileOptions.ScaleRange.IsValid)
            {
                var minimum = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
                var maximum = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
                dataFileOptions.ScaleRange.SetRange(minimum, maximum, true);
            }
        }
    }

    /// <summary>
    /// Parses vector rows, an amplitude and a phase per timestamp, into fixed-size records with no
    /// variable-size part and no extra header data.
    /// </summary>
    internal class DmsVectorDataPackageRowParser : IDataCsvTransferablePackageRowParser
    {
        public bool HasVariableSizeData
        {
            get
            {
                return false;
            }
        }

        public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
        }

        public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
        {
            entityId = int.Parse(transferablePackageFieldValues[1]);
            entityRevision = int.Parse(transferablePackageFieldValues[2]);
        }

        public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
        {
            // Only binaryWriter is checked, because dataEntity and the variable-size writer are
            // not used by this parser.
            if (binaryWriter is null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
            if (timeStamp <= lastWrittenTimestamp)
            {
                sizeOfWrittenData = 0;
                sizeOfWrittenVariableSizeData = 0;
                return SerializeResult.SuccessWithAlreadyPresentData;
            }

            // Layout: amplitude in field 3, phase in 4, frequency band type in 5, flags in 6 and
            // sub value type in 7. This is the phasor layout without the gap field, so each index
            // after the phase is one lower.
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out var amplitude);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[4], out var phase);
            if (!uint.TryParse(transferablePackageFieldValues[6], out var flags))
            {
                flags = 0;
            }

            var subValueTypeok = RowParserHelper.TryParseFloat(transferablePackageFieldValues[7], out var subValueType);
            byte.TryParse(transferablePackageFieldValues[5], out var frequencyBandType);

            // No variable-size stream is used, so its size is reported as zero and only the
            // fixed-size byte count comes from the writer.
            sizeOfWrittenVariableSizeData = 0;
            sizeOfWrittenData = DmsVectorDataFileRowWriter.Serialize(
                binaryWriter,
                timeStamp,
                subValueTypeok,
                subValueType,
                flags,
                amplitude,
                phase,
                frequencyBandType);

            return SerializeResult.Success;
        }
    }
}
