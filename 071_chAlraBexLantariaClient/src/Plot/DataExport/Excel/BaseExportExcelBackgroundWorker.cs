using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraPrinting;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot.DataExport.Excel
{
    public abstract class BaseExportExcelBackgroundWorker : BaseExportBackgroundWorker
    {
        /// <summary>
        /// Row limit of an xlsx worksheet, 1048576 rows.
        /// </summary>
        protected const int MAX_LINES = 1048576;

        public IReadOnlyList<ExportDataInfo> ExportDataInfos { get; }
        public ExcelExportConfiguration ExportConfiguration { get; }
        protected String FilePath { get; }

        protected BaseExportExcelBackgroundWorker(IDataHandlingDataProvider dataProvider,
                                                     IReadOnlyList<ExportDataInfo> exportDataInfos,
                                                     ExcelExportConfiguration exportConfiguration,
                                                     String filePath)
        : base(dataProvider)
        {
            // An empty list is accepted, and the workbook then gets no readers.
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


            ExportDataInfos = exportDataInfos;
            ExportConfiguration = exportConfiguration;
            FilePath = filePath;
        }

        /// <summary>
        /// RawDataMode with value text export writes cell values instead of a formatted layout,
        /// into a single xlsx file.
        /// </summary>
        protected XlsxExportOptions GetExcelReportOptions(String sheetName)
        {
            return new XlsxExportOptions()
            {
                SheetName = sheetName,
                TextExportMode = TextExportMode.Value,
                ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFile,
                ShowGridLines = true,
                RawDataMode = true
            };
        }

        /// <summary>
        /// The result is index-aligned with ExportDataInfos. An entry stays null when no reader
        /// could be obtained for that info, so callers must check for null.
        /// </summary>
        protected ILantariaDataReaderWithProgress[] GetDataReaders(IEnumerable<TimeRange> timeRanges)
        {
            var dataReaders = new ILantariaDataReaderWithProgress[ExportDataInfos.Count];

            for (var loop = 0; loop < ExportDataInfos.Count; loop++)
            {
                var exportDataInfo = ExportDataInfos[loop];
                if (TryGetDataReader(timeRanges, exportDataInfo, out var dataReader))
                {
                    dataReaders[loop] = dataReader;
                }
            }

            return dataReaders;
        }

        /// <summary>
        /// Returns a DateTime without zone information, shifted to the chosen zone. An unknown enum
        /// value throws NotSupportedException.
        /// </summary>
        protected static DateTime GetDateTimeValue(DateTime value, TimestampTimeZone timestampTimeZone)
        {
            switch (timestampTimeZone)
            {
                // ToLocalTime treats an Unspecified kind as UTC, so the value shifts by the local
                // offset.
                case TimestampTimeZone.LocalComputerTime:
                    {
                        // Note: UTC measurement data are stored in Excel using the local machine time zone.
                        //       The UTC+ value is stored as a simple DateTime value without any time zone information (all timestamps are converted to local time).
                        return value.ToLocalTime();
                    }
                case TimestampTimeZone.SiteTime:
                    {
                        // Note: UTC measurement data are stored in Excel using the instrument time zone.
                        //       The UTC+ value is stored as a simple DateTime value without any time zone information (all timestamps are converted to instrument time).
                        return TimestampTimeZoneReferenceManager.Instance.Convert(value, timestampTimeZone);
                    }
                // ToUniversalTime treats an Unspecified kind as local, so only values of Utc kind
                // stay unchanged here.
                case TimestampTimeZone.UtcTime:
                    {
                        // Note: UTC measurement data are stored in Excel using UTC time zone.
                        return value.ToUniversalTime();
                    }
                default:
                    throw new NotSupportedException($"No export conversion for {timestampTimeZone} was found.");
            }
        }

        protected override void OnDataReaderProgressChanged(ILantariaDataReaderWithProgress reader, ProgressChangedEventArgs args)
        {
            ReadersProgressPercentage[reader] = args.ProgressPercentage;

            // Note: Half of the progress is the loading from the disk and the second half is the saving to the file.
            var loadingProgress = ReadersProgressPercentage.Values.Min() / 2;

            // Progress is only raised, never lowered, so a reader reporting late or lower cannot
            // move the shown value back.
            if (loadingProgress > CurrentProgressPercentage)
            {
                CurrentProgressPercentage = loadingProgress;
                NotifyProgressChangedWithCurrentPercentage(false);
            }
        }
    }
}
