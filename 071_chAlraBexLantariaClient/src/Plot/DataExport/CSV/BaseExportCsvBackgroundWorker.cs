/*
 * Provides shared plumbing for CSV export workers that write directly to a Stream: UTF-8 text
 * output, invariant-culture float formatting and timestamps formatted in one of three time zones.
 * The constructor rejects null arguments and stores the configuration, target path and export
 * descriptions for derived classes. Header text is not built here; it is delegated to two
 * functions supplied by the creator, which GetTimeColumnHeaderText and GetFloatColumnHeaderText
 * simply invoke. Every writing helper is static and goes through WriteTextToStream, so encoding is
 * decided in one place.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.TimeDisplay;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport.CSV
{
    public abstract class BaseExportCsvBackgroundWorker : BaseExportBackgroundWorker
    {
        /// <summary>
        /// GetBytes returns only the encoded characters, so these helpers never write a byte order
        /// mark.
        /// </summary>
        private static readonly UTF8Encoding m_utf8Encoding = new UTF8Encoding();
        /// <summary>
        /// Taken from Environment.NewLine, so line endings follow the platform the export runs on:
        /// CRLF on Windows, LF on Linux.
        /// </summary>
        private static readonly string m_newLine = Environment.NewLine;
        protected const string TIMESTAMP_HEADER = "Timestamp";

        /// <summary>
        /// Header builders supplied by the factory, so header wording can differ per worker without
        /// subclassing.
        /// </summary>
        private readonly Func<DataType, string, string, string> m_timeColumnHeaderGetter;
        private readonly Func<DataType, string, string, string, PhysicalQuantity, Unit, Rectifier, string> m_floatColumnHeaderGetter;

        protected CsvExportConfiguration ExportConfiguration
        {
            get;
        }

        protected string FilePath
        {
            get;
        }

        protected IReadOnlyList<ExportDataInfo> ExportDataInfos
        {
            get;
        }

        /// <summary>
        /// The base constructor receives dataProvider before these checks run; only null is
        /// rejected, so an empty exportDataInfos list or an empty filePath passes.
        /// </summary>
        protected BaseExportCsvBackgroundWorker(IDataHandlingDataProvider dataProvider,
            IReadOnlyList<ExportDataInfo> exportDataInfos, CsvExportConfiguration exportConfiguration,
            string filePath,
            Func<DataType, string, string, string> timeColumnHeaderGetter,
            Func<DataType, string, string, string, PhysicalQuantity, Unit, Rectifier, string> floatColumnHeaderGetter) : base(dataProvider)
        {
            if (exportDataInfos == null)
            {
                throw new ArgumentNullException(nameof(exportDataInfos));
            }

            if (exportConfiguration == null)
            {
                throw new ArgumentNullException(nameof(exportConfiguration));
            }

            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (timeColumnHeaderGetter == null)
            {
                throw new ArgumentNullException(nameof(timeColumnHeaderGetter));
            }

            if (floatColumnHeaderGetter == null)
            {
                throw new ArgumentNullException(nameof(floatColumnHeaderGetter));
            }

            ExportDataInfos = exportDataInfos;
            ExportConfiguration = exportConfiguration;
            FilePath = filePath;
            m_timeColumnHeaderGetter = timeColumnHeaderGetter;
            m_floatColumnHeaderGetter = floatColumnHeaderGetter;
        }

        protected string GetTimeColumnHeaderText(DataType dataType, string seriesName, string dimensionName)
        {
            return (m_timeColumnHeaderGetter(dataType, seriesName, dimensionName));
        }

        protected string GetFloatColumnHeaderText(DataType dataType, string timestampText, string seriesName, string dimensionName, PhysicalQuantity physicalQuantity, Unit unit, Rectifier rectifier)
        {
            return (m_floatColumnHeaderGetter(dataType, timestampText, seriesName, dimensionName, physicalQuantity, unit, rectifier));
        }

        /// <summary>
        /// New line in windows and linux
        /// </summary>
        protected static void WriteEndOfLine(Stream stream)
        {
            WriteTextToStream(stream, m_newLine);
        }

        protected static void WriteTextToStream(Stream stream, string text)
        {
            // Each call allocates a fresh byte array and writes it with a single Stream.Write;
            // nothing is buffered here, so buffering depends on the stream passed in.
            Byte[] encodedText = m_utf8Encoding.GetBytes(text);
            stream.Write(encodedText, 0, encodedText.Length);
        }

        protected static void WriteFloatValue(Stream stream, float value)
        {
            // InvariantCulture keeps the decimal separator a period regardless of the user's
            // locale, e.g. 1.5f is written as "1.5" and never as "1,5".
            WriteTextToStream(stream, value.ToString(CultureInfo.InvariantCulture));
        }

        protected static void WriteDateTimeValue(Stream stream, DateTime value, TimestampTimeZone timestampTimeZone)
        {
            // All three branches format with the same culture, so only the time-zone conversion
            // differs between them.
            switch (timestampTimeZone)
            {
                case TimestampTimeZone.LocalComputerTime:
                    // ToLocalTime treats a value of Kind Unspecified as UTC and converts it, while
                    // a value already of Kind Local is returned unchanged.
                    WriteTextToStream(stream, value.ToLocalTime().ToString(LantariaCultureInfo.HundredThousandthsOfSecondPrecisionCulture));
                    break;
                case TimestampTimeZone.SiteTime:
                    var convertedTimestamp = TimestampTimeZoneReferenceManager.Instance.Convert(value, timestampTimeZone);
                    WriteTextToStream(stream, convertedTimestamp.ToString(LantariaCultureInfo.HundredThousandthsOfSecondPrecisionCulture));
                    break;
                case TimestampTimeZone.UtcTime:
                    // ToUniversalTime treats an Unspecified value as local time, the opposite
                    // assumption from the local branch, so the input's Kind decides which
                    // conversion shifts the value.
                    WriteTextToStream(stream, value.ToUniversalTime().ToString(LantariaCultureInfo.HundredThousandthsOfSecondPrecisionCulture));
                    break;
                default:
                    // Any other value, including an integer cast to TimestampTimeZone that names
                    // no member, fails here instead of writing an unconverted timestamp.
                    throw new NotSupportedException($"{nameof(TimestampTimeZone)} : {timestampTimeZone}");
            }
        }
    }
}
