/*
 * Holds the Excel export settings, of which only the interpolation flag and the chart flag
 * round-trip through XML. WriteXml writes an ExcelPlotExportConfiguration element holding the two
 * flags, and ReadXml reads them back in the same order inside whatever wrapper element the reader
 * sits on. Unlike the CSV reader, a value that fails to parse is kept silently, without a warning.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.DataHandling.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
  /// <summary>
  /// Defines Excel Exportconfiguration
  /// </summary>
  [Serializable]
  public class ExcelExportConfiguration : IDataEntitiesSelectionExportConfiguration
  {
    #region Serialization
    /// <summary>
    /// ReadElementString requires these exact names in this order, so renaming or reordering them
    /// breaks reading files written with the current layout.
    /// </summary>
    private const string XMLELEMENT_START = @"ExcelPlotExportConfiguration";
    private const string XMLELEMENT_DATA_INTERPOLATION_ENABLED = "IsDataInterpolationEnabled";
    private const string XMLELEMENT_CREATE_CHARTS_ENABLED = "IsCreateChartsEnabled";

    /// <inheritdoc />
    public ExportType ExportType
    {
      get { return ExportType.Excel; }
    }

    /// IsDataInterpolationEnabled
    public bool IsDataInterpolationEnabled { get; set; }

    /// Determine if charts will be created
    public bool IsCreateChartsEnabled { get; set; }

    /// <inheritdoc />
    public TimestampTimeZone TimestampTimeZone { get; set; }

    /// <inheritdoc />
    public bool ExportAllDataSupported { get; set; }

    /// <inheritdoc />
    public bool ExportAllData { get; set; }

    /// <inheritdoc />
    public ExportTimeRangeOptions TimeRangeOptions { get; set; }

    /// <inheritdoc />
    public IEnumerable<ILantariaDataEntityIdentifier> DataEntityIdentifiers { get; set; }

    /// <inheritdoc />
    public IConfigurationRootNode ConfigurationRootNode { get; set; }

    /// Determines if an export of complete data is wanted
    public bool IsFullDataExport { get { return ExportAllDataSupported && ExportAllData; } }

    /// <inheritdoc />
    public string GetFileExtensionFilter()
    {
      return Properties.Resources.ExcelFileFilter;
    }

    /// gets the File extension
    public string GetFileExtension()
    {
      return ".xlsx";
    }

    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      // Accepts any start element name. The two flag elements must then follow in the order
      // WriteXml writes them.
      reader.ReadStartElement();
      bool isDataInterpolationEnabled;

      // On a parse failure the property keeps its current value, which is false for a new
      // instance, and nothing is logged.
      if (bool.TryParse(reader.ReadElementString(XMLELEMENT_DATA_INTERPOLATION_ENABLED), out isDataInterpolationEnabled))
      {
        IsDataInterpolationEnabled = isDataInterpolationEnabled;
      }

      bool isCreateChartsEnabled;

      if (bool.TryParse(reader.ReadElementString(XMLELEMENT_CREATE_CHARTS_ENABLED), out isCreateChartsEnabled))
      {
        IsCreateChartsEnabled = isCreateChartsEnabled;
      }

      // Leaves the reader after the wrapper element so the containing configuration can continue
      // with the next sibling.
      reader.ReadEndElement();
    }


    public void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement(XMLELEMENT_START);
      writer.WriteElementString(XMLELEMENT_DATA_INTERPOLATION_ENABLED, this.IsDataInterpolationEnabled.ToString());
      writer.WriteElementString(XMLELEMENT_CREATE_CHARTS_ENABLED, this.IsCreateChartsEnabled.ToString());
      writer.WriteEndElement();
    }
    #endregion Serialization
  }
}
