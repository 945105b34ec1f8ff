/*
 * Decodes the bytes of a scalar row that follow its timestamp, for file format version 2.0. The
 * shared static fields are read first, then the amplitude float that comes after them.
 */
using System;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    internal static class DmsScalarDataRowParse
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsScalarDataRowParse));
        public static readonly Version FileVersion = new(2, 0);

        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DmsDataFlags flags, out float amplitude, out SeverityLevel severityLevel)
        {
            // The amplitude is preset to NaN so that a failed static parse still leaves a defined
            // out value.
            amplitude = float.NaN;

            if (!DmsStaticDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var valueStartPosition))
            {
                _logger.Error("Unable to parse the row of Scalar data.");
                return false;
            }
            // The amplitude starts where the static parser stopped. A row too short to hold it
            // fails here, and the log reports both the offset and the row length.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, valueStartPosition, out amplitude))
            {
                _logger.Error($"Unable to parse amplitude, real value missing (at offset:{valueStartPosition}, rowbytes.Length:{rowBytesWithoutTimestamp.Length}).\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads at a fixed offset of 10 without running the static parse. This relies on the
        /// static fields after the timestamp taking 10 bytes, which must agree with the
        /// valueStartPosition that TryParseRow uses.
        /// </summary>
        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude) => HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 10, out amplitude);
    }
}
