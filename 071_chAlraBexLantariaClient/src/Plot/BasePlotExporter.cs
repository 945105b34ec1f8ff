using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class BasePlotExporter : IPlotExporter
    {
        public virtual bool ExportAllDataSupported => false;

        public virtual bool IsExportUsingBackgroundWorker(IExportConfiguration exportConfiguration)
        {
            return false;
        }

        public IBackgroundWorker Export(IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges, ISeriesControlUI plotSeriesControl, IExportConfiguration exportConfiguration, string savefilePath)
        {
            if (exportConfiguration == null)
            {
                throw new ArgumentNullException(nameof(exportConfiguration));
            }

            switch (exportConfiguration.ExportType)
            {
                case ExportType.Csv:
                    return this.ExportToCsv(dataProvider, timeRanges, plotSeriesControl, (CsvExportConfiguration)exportConfiguration, savefilePath);
                case ExportType.Excel:
                    this.ExportToExcel(plotSeriesControl, (ExcelExportConfiguration)exportConfiguration, savefilePath);
                    return null;
                case ExportType.Image:
                    this.ExportToImage(plotSeriesControl, (ImagePlotExportConfiguration)exportConfiguration, savefilePath);
                    return null;
                default:
                    throw new NotSupportedException($"{exportConfiguration.ExportType} is not supported.");
            }
        }

        public abstract void ExportToClipboard(ISeriesControlUI plotSeriesControl, IExportConfiguration plotExportConfiguration);

        internal abstract void ExportToExcel(ISeriesControlUI plotSeriesControl, ExcelExportConfiguration exportConfiguration, string saveFilePath);

        internal abstract IBackgroundWorker ExportToCsv(IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges, ISeriesControlUI plotSeriesControl, CsvExportConfiguration plotExportConfiguration, string saveFilePath);

        internal virtual void ExportToImage(ISeriesControlUI plotSeriesControl, ImagePlotExportConfiguration exportConfiguration, string saveFilePath)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(nameof(plotSeriesControl));
            }

            if (saveFilePath == null)
            {
                throw new ArgumentNullException(nameof(saveFilePath));
            }

            using (Image image = GetSizedImage(plotSeriesControl, exportConfiguration))
            {
                ImageFormat format = exportConfiguration.ImageFormat ?? ImageFormat.Png;
                ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == format.Guid);
                if (codec != null && format.Guid == ImageFormat.Jpeg.Guid)
                {
                    using (EncoderParameters parameters = new EncoderParameters(1))
                    {
                        parameters.Param[0] = new EncoderParameter(Encoder.Quality, exportConfiguration.ImageQualityPercent);
                        image.Save(saveFilePath, codec, parameters);
                    }
                }
                else
                {
                    image.Save(saveFilePath, format);
                }
            }
        }

        protected void ExportImageToClipboard(ISeriesControlUI plotSeriesControl, ImagePlotExportConfiguration exportConfiguration)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(nameof(plotSeriesControl));
            }

            using (Image image = GetSizedImage(plotSeriesControl, exportConfiguration))
            {
                Clipboard.SetImage(image);
            }
        }

        private static Image GetSizedImage(ISeriesControlUI plotSeriesControl, ImagePlotExportConfiguration exportConfiguration)
        {
            Image image = plotSeriesControl.GetImage();
            if (exportConfiguration == null || exportConfiguration.ImageSize.IsEmpty || exportConfiguration.ImageSize == image.Size)
            {
                return image;
            }

            Bitmap sized = new Bitmap(image, exportConfiguration.ImageSize);
            image.Dispose();
            return sized;
        }
    }
}
