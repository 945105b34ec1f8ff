/*
 * Groups the per-format export settings and writes them as one PlotExportConfiguration XML
 * document. WriteXml puts the subclass's own settings first through WriteChildConfiguration, then
 * the CSV, Excel and image plot elements. ReadXml walks the same sequence, so a subclass's
 * ReadChildConfiguration must consume exactly what its WriteChildConfiguration produced. Reading
 * replaces the CSV, Excel and image plot objects with fresh ones, while WavExportConfiguration
 * keeps whatever instance it held.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
  /// 
  /// Plot export base configuration 
  /// 
  public abstract class ExportConfigurationBase
  {
    private const string XMLELEMENT_START = @"PlotExportConfiguration";

    /// <exclude/>
    static protected readonly Logger Logger = LoggerProvider.GetLogger();

    /// <exclude/>
    public CsvExportConfiguration CsvExportConfiguration { get; set; }
    /// <exclude/>
    public WavExportConfiguration WavExportConfiguration { get; set; }
    /// <exclude/>
    public ExcelExportConfiguration ExcelExportConfiguration { get; set; }
    /// <exclude/>
    public ImagePlotExportConfiguration ImagePlotExportConfiguration { get; set; }

    /// PlotExportConfiguration Constructor
    protected ExportConfigurationBase()
      : this(new CsvExportConfiguration(), new ExcelExportConfiguration(), new WavExportConfiguration(), new ImagePlotExportConfiguration())
    {
    }

    /// PlotExportConfiguration Constructor with parameters
    protected ExportConfigurationBase(CsvExportConfiguration csvExportConfiguration, ExcelExportConfiguration excelExportConfiguration, WavExportConfiguration wavExportConfiguration, ImagePlotExportConfiguration imagePlotExportConfiguration)
    {
      // All four are stored as given. WriteXml dereferences the CSV, Excel and image plot objects,
      // so passing null for any of them makes writing throw.
      this.CsvExportConfiguration = csvExportConfiguration;
      this.ExcelExportConfiguration = excelExportConfiguration;
      ImagePlotExportConfiguration = imagePlotExportConfiguration;
      WavExportConfiguration = wavExportConfiguration;

    }

    /// Serialize the Exportconfiguration into an xml structure
    /// <param name="filePath"></param>
    public void Serialize(String filePath)
    {
      // Produces indented UTF-8 output. Because OmitXmlDeclaration is set, WriteStartDocument
      // writes no XML declaration.
      var xmlSettings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, NewLineOnAttributes = true, Encoding = Encoding.UTF8 };
      // Disposing the writer flushes and closes the file, and closes any elements still open.
      using (var xmlWriter = XmlWriter.Create(filePath, xmlSettings))
      {
        xmlWriter.WriteStartDocument();
        WriteXml(xmlWriter);
      }
    }
    #region IXmlSerializable Members

    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      // Accepts whichever start element the reader is on and does not check its name against
      // PlotExportConfiguration.
      reader.ReadStartElement();

      // This must run before the nested configurations, because the subclass's elements come first
      // in the written order.
      ReadChildConfiguration(reader);

      //// Attributes for Csv
      var exportConfiguration = new CsvExportConfiguration();
      // Each nested ReadXml consumes its own wrapper element, which leaves the reader on the next
      // sibling.
      exportConfiguration.ReadXml(reader);
      this.CsvExportConfiguration = exportConfiguration;

      //// Attributes for Excel
      var excelExportConfiguration = new ExcelExportConfiguration();
      excelExportConfiguration.ReadXml(reader);
      this.ExcelExportConfiguration = excelExportConfiguration;

      //// Attributes for ImagePlotExport
      var imagePlotExportConfiguration = new ImagePlotExportConfiguration();
      imagePlotExportConfiguration.ReadXml(reader);
      this.ImagePlotExportConfiguration = imagePlotExportConfiguration;
      //// End of Attributes

      reader.ReadEndElement();
    }

    public void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement(XMLELEMENT_START);

      WriteChildConfiguration(writer);

      //// Attributes for CsvExport
      CsvExportConfiguration.WriteXml(writer);

      //// Attributes for ExcelExport
      ExcelExportConfiguration.WriteXml(writer);

      //// Attributes for ImagePlotExport
      ImagePlotExportConfiguration.WriteXml(writer);
      //// End of Attributes


      writer.WriteEndElement();
    }

    #endregion

    /// <summary>
    /// These are the hooks for subclass-specific settings. The pair must read and write the same
    /// elements in the same order, or every element after them is misread.
    /// </summary>
    protected abstract void ReadChildConfiguration(XmlReader reader);
    protected abstract void WriteChildConfiguration(XmlWriter writer);

  }
}
