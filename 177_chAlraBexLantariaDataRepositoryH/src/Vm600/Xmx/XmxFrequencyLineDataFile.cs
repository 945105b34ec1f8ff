/*
 * Describes and decodes frequency-line rows: a static Xmx row followed by two 4-byte floats,
 * amplitude and then frequency. TryParseRow decodes the static part first, then reads the
 * frequency-line value starting at the offset the static parser reports. TryParseRowAmplitude and
 * TryParseRowFrequency each read one float at a fixed offset, without decoding the rest of the
 * row.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    using Vm600;
    using ch.AlraBex.Lantaria.Vm600.Xmx;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
    using System.Runtime.CompilerServices;

    public static class XmxFrequencyLineDataFile
    {
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("736d52a8-f8a2-4f9a-b57b-7a777050abd1");

        /// <summary>
        /// Version
        /// 
        /// Use/Description:
        /// 
        /// 1.0
        /// 
        /// Initial version
        /// 
        /// </summary>
        public static readonly Version FileVersion = new(1, 0);

        /// <summary>
        /// The row is 8 bytes longer than a static row, one float for amplitude and one for
        /// frequency.
        /// </summary>
        public static readonly int RowSize = XmxStaticDataFile.RowSize +
                                             4 + 4;  // Amplitude value + frequency value (floats)
        
        /// <summary>
        /// Returns false if either stage fails, logging which one failed.
        /// </summary>
        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed,
            out float speed,
            out  XmxDataFlags flags,
            out LantariaFrequencyLineValue frequencyLineValue,
            out SeverityLevel severityLevel)
        {
            // The out value is assigned up front so it is defined on the early return after the
            // static parse fails.
            frequencyLineValue = default;

            // Set by the static parser and used as the start position of the frequency-line value.
            int hasSignalOffset;

            if (!XmxStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out hasSignalOffset))
            {
                _logger.Error("Failed to parse static row", []);
                return false;
            }

            if (!HdHelper.TryParseFrequencyLineValue(rowBytesWithoutTimestamp, hasSignalOffset,
                    out frequencyLineValue))
            {
                // The offset and row length are logged in hex so the start of the read can be
                // compared with the bytes available.
                _logger.Error($"Failed to read frequencyLineValue @ 0x{hasSignalOffset:X} from row length 0x{rowBytesWithoutTimestamp.Length:X}", []);
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(
           byte[] rowBytesWithoutTimestamp,
           out float amplitude)
        {
            // The offset is XmxStaticDataFile.RowSize - 8 inside the timestamp-free bytes,
            // computed without consulting the static parser.
            return HdHelper.TryParseFloat(
                rowBytesWithoutTimestamp,
                XmxStaticDataFile.RowSize - 8,
                out amplitude);
        }

        public static bool TryParseRowFrequency(
           byte[] rowBytesWithoutTimestamp,
           out float frequency)
        {
            // The frequency sits 4 bytes after the amplitude.
            return HdHelper.TryParseFloat(
                rowBytesWithoutTimestamp,
                XmxStaticDataFile.RowSize - 8 + 4,
                out frequency);
        }
    }
}
