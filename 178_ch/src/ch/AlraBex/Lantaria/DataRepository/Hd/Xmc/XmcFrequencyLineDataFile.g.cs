namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    using Vm600;
    using ch.AlraBex.Lantaria.Data.Xmc;
    using System.Runtime.CompilerServices;

    public static class XmcFrequencyLineDataFile
    {
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("736d52a8-f8a2-4f9a-b57b-7a777050abd1");

        public static readonly Version FileVersion = new(1, 0);

        public static readonly int RowSize = XmcStaticDataFile.RowSize +
                                             4 + 4;  // Amplitude value + frequency value (floats)
        
        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed,
            out float speed,
            out  XmcDataFlags flags,
            out LantariaFrequencyLineValue frequencyLineValue,
            out SeverityLevel severityLevel)
        {
            frequencyLineValue = default;

            int hasSignalOffset;

            if (!XmcStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out hasSignalOffset))
            {
                _logger.Error("Failed to parse static row", []);
                return false;
            }

            if (!HdHelper.TryParseFrequencyLineValue(rowBytesWithoutTimestamp, hasSignalOffset,
                    out frequencyLineValue))
            {
                _logger.Error($"Failed to read frequencyLineValue @ 0x{hasSignalOffset:X} from row length 0x{rowBytesWithoutTimestamp.Length:X}", []);
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(
           byte[] rowBytesWithoutTimestamp,
           out float amplitude)
        {
            return HdHelper.TryParseFloat(
                rowBytesWithoutTimestamp,
                XmcStaticDataFile.RowSize - 8,
                out amplitude);
        }

        public static bool TryParseRowFrequency(
           byte[] rowBytesWithoutTimestamp,
           out float frequency)
        {
            return HdHelper.TryParseFloat(
                rowBytesWithoutTimestamp,
                XmcStaticDataFile.RowSize - 8 + 4,
                out frequency);
        }
    }
}
