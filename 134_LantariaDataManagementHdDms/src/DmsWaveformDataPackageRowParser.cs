using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace Lantaria.DataManagement.Hd.Dms
{
    internal class DmsWaveformDataPackageRowParser : IDataCsvTransferablePackageRowParser
    {
        private readonly DmsWaveformDataFileRowWriter m_rowWriter = new DmsWaveformDataFileRowWriter();

        public bool HasVariableSizeData
        {
            get
            {
                return true;
            }
        }

        public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
            CheckDataFileOptions(dataFileOptions, (IWaveformDataEntity)dataEntity);
            DmsWaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions, dataEntity);
        }

        public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
        {
            entityId = int.Parse(transferablePackageFieldValues[1]);
            entityRevision = int.Parse(transferablePackageFieldValues[2]);
        }

        public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
        {
            var waveformDataEntity = dataEntity as IWaveformDataEntity;
            if (waveformDataEntity is null)
            {
                throw new ArgumentException("The entity must be a waveform entity!", nameof(dataEntity));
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

            float[] values;
            if (int.TryParse(transferablePackageFieldValues[4], out var valueCount))
            {
                if (valueCount != waveformDataEntity.PointCount)
                {
                    throw new ArgumentException("value count is not equal to dataEntity.PointCount!");
                }

                RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[3], out values);
                if (values.Length != valueCount)
                {
                    throw new ArgumentException("Did not find the specified number of waveform values.");
                }
            }
            else
            {
                throw new ArgumentException();
            }

            int.TryParse(transferablePackageFieldValues[5], out var samplingMode);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[6], out var bandwidth);
            var hasSpeedFlag = false;
            if (byte.TryParse(transferablePackageFieldValues[7], out var hasSpeed))
            {
                hasSpeedFlag = hasSpeed == 1;
            }

            RowParserHelper.TryParseFloat(transferablePackageFieldValues[8], out var startSpeedValue);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[9], out var endSpeedValue);
            long.TryParse(transferablePackageFieldValues[10], out var startDeltaTime);
            long.TryParse(transferablePackageFieldValues[11], out var endDeltaTime);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[12], out var startSamplingFrequency);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[13], out var endSamplingFrequency);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[14], out var startDcValue);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[15], out var endDcValue);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[16], out var startCmvValue);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[17], out var endCmvValue);
            int.TryParse(transferablePackageFieldValues[18], out var pointCountPerRotation);
            if (!uint.TryParse(transferablePackageFieldValues[19], out var flags))
            {
                flags = 0;
            }

            RowParserHelper.TryParseFloat(transferablePackageFieldValues[20], out var minValue);
            var timeOfMinValue = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[21]);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[22], out var maxValue);
            var timeOfMaxValue = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[23]);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[24], out var meanValue);
            RowParserHelper.TryParseFloat(transferablePackageFieldValues[25], out var stdDeviation);
            var tachoTimestamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[26]);

            CheckDataFileOptions(dataFileOptions, waveformDataEntity);

            sizeOfWrittenData = m_rowWriter.Serialize(
                binaryWriter,
                variableSizeDataBinaryWriter,
                dataFileOptions,
                waveformDataEntity,
                timeStamp,
                values,
                samplingMode,
                bandwidth,
                hasSpeedFlag,
                startSpeedValue,
                endSpeedValue,
                startDeltaTime,
                endDeltaTime,
                startSamplingFrequency,
                endSamplingFrequency,
                startDcValue,
                endDcValue,
                startCmvValue,
                endCmvValue,
                pointCountPerRotation,
                flags,
                minValue,
                timeOfMinValue,
                maxValue,
                timeOfMaxValue,
                meanValue,
                stdDeviation,
                tachoTimestamp,
                variableSizeDataStreamPosition,
                out sizeOfWrittenVariableSizeData);

            return SerializeResult.Success;
        }

        private static void CheckDataFileOptions(IHdDataFileOptions dataFileOptions, IWaveformDataEntity waveformDataEntity)
        {
            if (dataFileOptions.DataFormat == HdDataFormat.ScaledUInt16 && !dataFileOptions.ScaleRange.IsValid)
            {
                var minimum = waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value;
                var maximum = waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
                dataFileOptions.ScaleRange.SetRange(minimum, maximum, true);
            }
        }
    }
}
