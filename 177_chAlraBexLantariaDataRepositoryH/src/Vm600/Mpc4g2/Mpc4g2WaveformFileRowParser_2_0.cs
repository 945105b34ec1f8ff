using System;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
    internal static class Mpc4g2WaveformFileRowParser_2_0
    {
        private const int TACHO_TIMESTAMP_INDEX = 97;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2WaveformFileRowParser_2_0));

        internal static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, out Mpc4g2DataFlags dataFlags, out TimeSpan startDeltaTime, out TimeSpan endDeltaTime, out float startSamplingFrequency, out float endSamplingFrequency, out float startDcValue, out float endDcValue, out float startCmvValue, out float endCmvValue, out int pointCountPerRotation, out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out float meanValue, out float stdDeviation, out DateTime tachoTimestamp, out long positionInVariableSizeDataStream)
        {
            tachoTimestamp = default;

            if (!Mpc4g2WaveformDataFilesReaderV1.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out startSpeedValue, out endSpeedValue, out dataFlags, out startDeltaTime, out endDeltaTime, out startSamplingFrequency, out endSamplingFrequency, out startDcValue, out endDcValue, out startCmvValue, out endCmvValue, out pointCountPerRotation, out minValue, out timeOfMinValue, out maxValue, out timeOfMaxValue, out meanValue, out stdDeviation, out positionInVariableSizeDataStream))
            {
                return false;
            }

            int byteIndex = TACHO_TIMESTAMP_INDEX;
            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, byteIndex, out tachoTimestamp))
            {
                _logger.Error($"Error while parsing tachoTimestamp (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += sizeof(Int64);

            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, byteIndex, out positionInVariableSizeDataStream))
            {
                _logger.Error($"Error while parsing positionInVariableSizeDataStream (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }

            return true;
        }
    }
}
