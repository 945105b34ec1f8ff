using System;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcPhasorDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(XmcPhasorDataFile).FullName);
        public static readonly Version FileVersion = new Version(1, 0);

        public static readonly int RowSize = XmcStaticDataFile.RowSize
                                             + 4 // Amplitude
                                             + 4 // Phase
                                             + 4; // Frequency

        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed, out float speed, out XmcDataFlags flags,
            out LantariaPhasorValue phasorValue, out SeverityLevel severityLevel)
        {
            phasorValue = default;

            if (!XmcStaticDataFile.TryParseRow(rowBytesWithoutTimestamp,
                    out hasSpeed, out speed, out flags, out severityLevel, out var offset))
            {
                _logger.Error("Could not parse a row from XMC static data.");
                return false;
            }

            if (!HdHelper.TryParsePhasorValue(rowBytesWithoutTimestamp, offset, out phasorValue))
            {
                _logger.Error("Could not parse a row from XMC phasor data starting at offset " + offset +
                              " but total size is " +
                              rowBytesWithoutTimestamp.Length + ".");
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmcStaticDataFile.RowSize - 8, out amplitude);
        }

        public static bool TryParseRowPhase(byte[] rowBytesWithoutTimestamp, out float phase)
        {
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmcStaticDataFile.RowSize - 8 + 4, out phase);
        }

        public static bool TryParseRowFrequency(byte[] rowBytesWithoutTimestamp, out float frequency)
        {
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmcStaticDataFile.RowSize - 8 + 4 + 4, out frequency);
        }
    }
}
