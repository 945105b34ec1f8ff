/*
 * Describes the XMX phasor row and parses it. The layout is the static XMX row followed by three
 * 4-byte floats for amplitude, phase and frequency. TryParseRow first parses the static part,
 * which also returns the offset where the phasor value begins, and then the phasor value from that
 * offset. The single-field parsers read each float directly at a fixed offset, so they need no
 * static parse.
 */
using System;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    public static class XmxPhasorDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(XmxPhasorDataFile).FullName);
        public static readonly Version FileVersion = new Version(1, 0);

        /// <summary>
        /// Extends the static row by 12 bytes. XmxPhasorDataFileRowWriter writes the floats in this
        /// same order.
        /// </summary>
        public static readonly int RowSize = XmxStaticDataFile.RowSize
                                             + 4 // Amplitude
                                             + 4 // Phase
                                             + 4; // Frequency

        /// <summary>
        /// Parse the given binary bytes without timestamp.
        /// This file does not use compression.
        /// </summary>
        /// <param name="rowBytesWithoutTimestamp">The binary bytes to parse without the timestamp.</param>
        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed, out float speed, out XmxDataFlags flags,
            out LantariaPhasorValue phasorValue, out SeverityLevel severityLevel)
        {
            // The phasor value is set to default first, so that it is assigned even when the
            // static part fails to parse.
            phasorValue = default;

            if (!XmxStaticDataFile.TryParseRow(rowBytesWithoutTimestamp,
                    out hasSpeed, out speed, out flags, out severityLevel, out var offset))
            {
                _logger.Error("Could not parse a row from XMX static data.");
                return false;
            }

            // The phasor value starts at the offset the static parser returns. If the buffer is
            // shorter than needed, the length is logged along with that offset.
            if (!HdHelper.TryParsePhasorValue(rowBytesWithoutTimestamp, offset, out phasorValue))
            {
                _logger.Error("Could not parse a row from XMX phasor data starting at offset " + offset +
                              " but total size is " +
                              rowBytesWithoutTimestamp.Length + ".");
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            // The offsets are counted from XmxStaticDataFile.RowSize - 8 in the buffer without the
            // timestamp. Amplitude sits at that base, phase 4 bytes after it, and frequency 8
            // bytes after it.
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmxStaticDataFile.RowSize - 8, out amplitude);
        }

        public static bool TryParseRowPhase(byte[] rowBytesWithoutTimestamp, out float phase)
        {
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmxStaticDataFile.RowSize - 8 + 4, out phase);
        }

        public static bool TryParseRowFrequency(byte[] rowBytesWithoutTimestamp, out float frequency)
        {
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmxStaticDataFile.RowSize - 8 + 4 + 4, out frequency);
        }
    }
}
