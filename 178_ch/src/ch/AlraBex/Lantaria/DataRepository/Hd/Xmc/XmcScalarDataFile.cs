/*
 * Describes the row layout of scalar data files: version 2.0, and a row made of the shared static
 * part followed by one float amplitude. It decodes such rows by first parsing the static part with
 * XmcStaticDataFile and then reading the amplitude at the offset that parse returns. It logs
 * through a class-level logger when a parse fails.
 */
using ch.AlraBex.Lantaria.Data;
using System;
using Version = System.Version;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcScalarDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcScalarDataFile));

        public static readonly Version FileVersion = new Version(2, 0);
        /// <summary>
        /// A scalar row is the static row plus one 4-byte float for the amplitude.
        /// </summary>
        public static readonly int RowSize = XmcStaticDataFile.RowSize
                                           + sizeof(float);
        public static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        out bool hasSpeed,
        out float speed,
        out XmcDataFlags flags,
        out float amplitude,
        out SeverityLevel severityLevel)
        {
            // Amplitude is set to NaN up front, so it has a defined value when the static part
            // fails and the method returns early.
            amplitude = float.NaN;

            // On success the out offset marks where the static fields end. The amplitude is read
            // from that offset next.
            if (!XmcStaticDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out hasSpeed,
                out speed,
                out flags,
                out severityLevel,
                out var offset))
            {
                _logger.Error("XmcStaticDataFile parsing failed");
                return false;
            }

            if (!HdHelper.TryParseFloat(
                rowBytesWithoutTimestamp,
                offset,
                out amplitude))
            {
                _logger.Error($"Parsing of amplitude at offset {offset} with total length {rowBytesWithoutTimestamp.Length} failed");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads only the amplitude at a fixed offset derived from the static row size, without
        /// decoding or validating the other fields.
        /// </summary>
        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimetamp, out float amplitude)
        {
            return HdHelper.TryParseFloat(
                rowBytesWithoutTimetamp,
                XmcStaticDataFile.RowSize - 8,
                out amplitude);
        }
    }
}
