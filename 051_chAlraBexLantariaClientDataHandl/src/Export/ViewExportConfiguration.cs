/*
 * Configuration for exporting a view. It extends the shared export configuration with a
 * ViewConfiguration and a choice of which data format (CSV, Excel or WAV) is active.
 * ActiveDataExportConfiguration resolves that choice only when the view type includes data.
 * Deserialize loads from a file and deletes the file if it cannot be read. ReadChildConfiguration
 * and WriteChildConfiguration plug ViewConfiguration into the base class's XML handling.
 */
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    public class ViewExportConfiguration : ExportConfigurationBase
    {
        public ViewConfiguration ViewConfiguration { get; set; }

        public ExportType ActiveDataExportType { get; set; }

        /// <summary>
        /// This returns the data configuration matching ActiveDataExportType, but only when the
        /// view type includes data. Image and Unknown always throw.
        /// </summary>
        public IDataEntitiesSelectionExportConfiguration ActiveDataExportConfiguration
        {
            get
            {
                // The outer switch checks the view type first, so ActiveDataExportType is
                // consulted only for ImageAndData or Data views.
                switch (ViewConfiguration.ViewExportType)
                {
                    case ViewExportType.ImageAndData:
                    case ViewExportType.Data:
                        {
                            switch (ActiveDataExportType)
                            {
                                case ExportType.Csv:
                                    return CsvExportConfiguration;
                                case ExportType.Excel:
                                    return ExcelExportConfiguration;
                                case ExportType.Wave:
                                    return WavExportConfiguration;
                                case ExportType.Image:
                                case ExportType.Unknown:
                                    throw new NotSupportedException("Images do not support data export.");
                                default:
                                    // Reached only for a numeric value that is not a named
                                    // ExportType member, for example after a cast.
                                    throw new ArgumentOutOfRangeException();
                            }
                        }

                    case ViewExportType.Unknown:
                    case ViewExportType.Image:
                        throw new NotSupportedException("Image-only type does not support data export.");
                    default:
                        // Reached only for a numeric value that is not a named ViewExportType
                        // member.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Starts from fresh default sub-configurations, including a ViewConfiguration that targets
        /// the Documents folder.
        /// </summary>
        public ViewExportConfiguration()
            : this(new CsvExportConfiguration(), new ExcelExportConfiguration(), new WavExportConfiguration(), new ImagePlotExportConfiguration(), new ViewConfiguration())
        {
        }

        public ViewExportConfiguration(CsvExportConfiguration csvExportConfiguration, ExcelExportConfiguration excelExportConfiguration, WavExportConfiguration wavExportConfiguration, ImagePlotExportConfiguration imagePlotExportConfiguration, ViewConfiguration viewConfiguration)
            : base(csvExportConfiguration, excelExportConfiguration, wavExportConfiguration, imagePlotExportConfiguration)
        {
            ViewConfiguration = viewConfiguration;
        }

        /// <summary>
        /// Returns a configuration even when reading fails. In that case the result can hold
        /// default or partly read values, and the file is deleted.
        /// </summary>
        public static ViewExportConfiguration Deserialize(string filePath)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (!File.Exists(filePath))
            {
                throw new ArgumentException("The file path: " + filePath + " is invalid.");
            }

            var readerSettings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true
            };

            // Built with defaults before reading, so a failed read still leaves a usable object to
            // return.
            var viewExportConfiguration = new ViewExportConfiguration();
            using (var reader = XmlReader.Create(filePath, readerSettings))
            {
                try
                {
                    viewExportConfiguration.ReadXml(reader);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Cannot read configuration file {0}.", filePath);
                    // The reader is closed first so its handle on the file is released before
                    // File.Delete runs. The using block disposing it again afterwards is harmless.
                    reader.Close();
                    try
                    {
                        // A failed delete is only logged. The exception does not escape, and the
                        // method still returns normally.
                        File.Delete(filePath);
                        Logger.Debug("Delete unreadable configuration file {0}.", filePath);
                    }
                    catch (Exception exDelete)
                    {
                        Logger.Error(exDelete, "Cannot delete configuration file {0}.", filePath);
                    }
                }
            }

            return viewExportConfiguration;
        }

        protected override void ReadChildConfiguration(XmlReader reader)
        {
            // A fresh instance is read into rather than the existing one, so no values carry over
            // from the previous ViewConfiguration.
            ViewConfiguration = new ViewConfiguration();
            ViewConfiguration.ReadXml(reader);
        }

        protected override void WriteChildConfiguration(XmlWriter writer)
        {
            ViewConfiguration.WriteXml(writer);
        }
    }
}
