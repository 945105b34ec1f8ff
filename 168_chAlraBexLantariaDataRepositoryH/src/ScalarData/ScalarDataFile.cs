/*
 * Describes one scalar row, made of the static-data fields followed by a 4-byte amplitude float,
 * and parses it in two ways. TryParseRow lets the static parser consume the prefix, then reads the
 * amplitude at the index that parser reports. TryParseRowAmplitude jumps straight to a fixed
 * offset.
 */
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData
{
    public static class ScalarDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ScalarDataFile));

        public static readonly Version FileVersion = new(1, 0);
        public static readonly int RowSize = StaticData.StaticDataFile.RowSize
                                             + 4; // amplitude (float)

        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed,
            out float speed,
            out DemodulationDataFlags flags,
            out float amplitude,
            out SeverityLevel severityLevel)
        {
            // Set before any return so that amplitude holds NaN when the static prefix fails to
            // parse.
            amplitude = float.NaN;

            if(!StaticData.StaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var nextRowIndex))
            {
                _logger.Error($"An error occured while parsing the static bytes.");
                return false;
            }

            if(!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, nextRowIndex, out amplitude))
            {
                _logger.Error($"Cannot parse float at index {nextRowIndex}. Row size {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            // This fixed offset has to equal the nextRowIndex that the static parser reports in
            // TryParseRow, or the two methods read different bytes for the same row.
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, StaticData.StaticDataFile.RowSize - 8, out amplitude);
        }
    }
}
