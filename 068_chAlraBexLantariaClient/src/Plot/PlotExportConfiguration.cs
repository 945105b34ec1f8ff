/*
 * Holds the plot export settings: the per-format sub-configurations kept by the base class, plus
 * the active export type and the target folder. Deserialize builds a default instance and fills it
 * from an XML file, and the two child-configuration overrides read and write the extra elements in
 * the same fixed order. A file that fails to parse is deleted so that a new one can be written.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class PlotExportConfiguration : ExportConfigurationBase
	{
		const string XML_ELEMENT_EXPORT_FOLDER_PATH = @"ExportFolderPath";
		const string XML_ELEMENT_ACTIVE_PLOT_EXPORT_TYPE = @"ActivePlotExportType";

		public ExportType ActiveExportType { get; set; }
		public string ExportFolderPath { get; set; }

		/// <summary>
		/// Defaults: new sub-configurations, Csv as the active type and no folder path.
		/// </summary>
		public PlotExportConfiguration()
			: this(new CsvExportConfiguration(), new ExcelExportConfiguration(), new WavExportConfiguration(), new ImagePlotExportConfiguration(), ExportType.Csv, null)
		{
		}

		public PlotExportConfiguration(CsvExportConfiguration csvExportConfiguration, ExcelExportConfiguration excelExportConfiguration, WavExportConfiguration wavExportConfiguration, ImagePlotExportConfiguration imagePlotExportConfiguration, ExportType activeExportType, string exportFolderPath)
			: base(csvExportConfiguration, excelExportConfiguration, wavExportConfiguration, imagePlotExportConfiguration)
		{
			ActiveExportType = activeExportType;
			ExportFolderPath = exportFolderPath;
		}

		public static PlotExportConfiguration Deserialize(string filePath)
		{
			if (filePath == null)
			{
				throw new ArgumentNullException(nameof(filePath));
			}
			if (!System.IO.File.Exists(filePath))
			{
				throw new ArgumentException(@"The specified path does not exist: " + filePath);
			}

			var xmlReaderSettings = new XmlReaderSettings()
			{
				IgnoreComments = true,
				IgnoreWhitespace = true,
				IgnoreProcessingInstructions = true
			};

			// Created before reading so the constructor defaults remain for anything not read; if
			// parsing throws midway, values already read stay set and this instance is still
			// returned.
			var plotExportConfiguration = new PlotExportConfiguration();
			using (var xmlReader = XmlReader.Create(filePath, xmlReaderSettings))
			{
				try
				{
					plotExportConfiguration.ReadXml(xmlReader);
				}
				catch (Exception e)
				{
					_logger.Error(e, @"Unable to deserialize PlotExportConfiguration from '{0}'. File is possibly corrupt.", filePath);

					// close the way of accessing the file..
					xmlReader.Close();
					// The reader is closed first because an open reader keeps the file in use, and
					// the delete would then fail.
					try
					{
						// and try to delete the file
						System.IO.File.Delete(filePath);
						_logger.Debug(@"File '{0}' deleted to allow a new configuration to be written", filePath);
					}
					catch (Exception deleteException)
					{
						_logger.Error(deleteException, @"Unable to delete corrupt PlotExportConfiguration file '{0}'. File will be overwritten at next write attempt.", filePath);
					}
				}
			}

			return plotExportConfiguration;
		}

		protected override void ReadChildConfiguration(XmlReader reader)
		{
			// ReadElementString checks the element name, so ExportFolderPath must come before
			// ActivePlotExportType, in the order WriteChildConfiguration writes them; any other
			// order throws.
			ExportFolderPath = reader.ReadElementString(XML_ELEMENT_EXPORT_FOLDER_PATH);

			// An unrecognized name keeps the current ActiveExportType (Csv for a default instance)
			// and only logs a warning.
			if (Enum.TryParse(reader.ReadElementString(XML_ELEMENT_ACTIVE_PLOT_EXPORT_TYPE), out ExportType val))
			{
				this.ActiveExportType = val;
			}
			else
			{
				_logger.Warning(@"Unable to read ActiveExportType from export configuration.");
			}
		}

		protected override void WriteChildConfiguration(XmlWriter writer)
		{
			writer.WriteElementString(XML_ELEMENT_EXPORT_FOLDER_PATH, ExportFolderPath);
			writer.WriteElementString(XML_ELEMENT_ACTIVE_PLOT_EXPORT_TYPE, ActiveExportType.ToString());
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PlotExportConfiguration));
	}
}
