/*
 * Holds the CSV export settings and round-trips part of them through XML, together with helpers
 * that turn a CsvSeparatorChar choice into a display text or a character. WriteXml emits a
 * CsvExportConfiguration element with four child elements, and ReadXml expects those same four, in
 * the same order, inside one wrapper element. A value that fails to parse keeps whatever the
 * instance already held, so a fresh instance falls back to the constructor's ';' separator and
 * false flags. Time zone, time range, entity identifiers and root node are carried only in memory
 * and are neither written nor read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
  /// Defines Csv Exportconfiguration
  /// </summary>
  [Serializable]
  public class CsvExportConfiguration : IDataEntitiesSelectionExportConfiguration
  {
    #region Serialization
    /// <summary>
    /// These element names are shared by WriteXml and ReadXml, and ReadElementString demands an
    /// exact name match, so renaming one breaks reading any file that holds the old name.
    /// </summary>
    private const string XMLELEMENT_START = @"CsvExportConfiguration";
    private const string XMLELEMENT_CSV_SEPARATOR = "CsvSeparator";
    private const string XMLELEMENT_DATA_INTERPOLATION_ENABLED = "DataInterpolationEnabled";
    private const string XMLELEMENT_EXPORT_ALL_DATA = "ExportAllData";
    private const string XMLELEMENT_EXPORT_ALL_DATA_SUPPORTED = "ExportAllDataSupported";

    /// <inheritdoc />
    public ExportType ExportType
    {
      get { return ExportType.Csv; }
    }

    /// <inheritdoc />
    public char CsvSeparator { get; set; }

    /// <inheritdoc />
    public bool IsDataInterpolationEnabled { get; set; }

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

    /// Creates an ExportConfiguration for Csv Export
    public CsvExportConfiguration()
    {
      // This is the default separator, and ReadXml keeps it when the stored value is not a single
      // character.
      CsvSeparator = ';';
      // The identifiers start as an empty sequence rather than null, so callers can enumerate them
      // before any are assigned.
      DataEntityIdentifiers = Enumerable.Empty<ILantariaDataEntityIdentifier>();
    }

    /// Gets the ExportConfiguration GetFileExtensionFilter
    public string GetFileExtensionFilter()
    {
      return Properties.Resources.CsvFileFilter;
    }

    /// gets the File extension
    public string GetFileExtension()
    {
      return ".csv";
    }

    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      // Consumes the opening wrapper element whatever its name. The four ReadElementString calls
      // below must then meet their elements in exactly the order WriteXml writes them, or
      // XmlReader throws.
      reader.ReadStartElement();

      char separatorChar;

      // char.TryParse only succeeds for a string of exactly one character. An empty element or
      // ";;" therefore leaves CsvSeparator unchanged and logs a warning.
      if (char.TryParse(reader.ReadElementString(XMLELEMENT_CSV_SEPARATOR), out separatorChar))
      {
        CsvSeparator = separatorChar;
      }
      else
      {
        _logger.Warning($"Unable to read a valid value for {XMLELEMENT_CSV_SEPARATOR}. Setting default value ;.");
      }

      bool isDataInterpolationEnabled;

      // bool.TryParse ignores case, so the "True" and "False" text written by bool.ToString reads
      // back. Any other text keeps the current value.
      if (bool.TryParse(reader.ReadElementString(XMLELEMENT_DATA_INTERPOLATION_ENABLED), out isDataInterpolationEnabled))
      {
        IsDataInterpolationEnabled = isDataInterpolationEnabled;
      }
      else
      {
        _logger.Warning($"Unable to read a valid value for {XMLELEMENT_DATA_INTERPOLATION_ENABLED}. Setting default value true.");
      }

      bool exportAllDataSupported;

      if (bool.TryParse(reader.ReadElementString(XMLELEMENT_EXPORT_ALL_DATA_SUPPORTED), out exportAllDataSupported))
      {
        ExportAllDataSupported = exportAllDataSupported;
      }
      else
      {
        _logger.Warning($"Unable to read a valid value for {XMLELEMENT_EXPORT_ALL_DATA_SUPPORTED}. Setting default value true.");
      }

      bool exportAllData;

      if (bool.TryParse(reader.ReadElementString(XMLELEMENT_EXPORT_ALL_DATA), out exportAllData))
      {
        ExportAllData = exportAllData;
      }
      else
      {
        _logger.Warning($"Unable to read a valid value for {XMLELEMENT_EXPORT_ALL_DATA}. Setting default value true.");
      }

      // Consumes the closing wrapper element so the reader sits on the next sibling, which the
      // containing configuration reads next.
      reader.ReadEndElement();
    }

    public void WriteXml(XmlWriter writer)
    {
      // Writes its own wrapper element by name, whereas ReadXml accepts whatever start element the
      // reader is positioned on.
      writer.WriteStartElement(XMLELEMENT_START);
      writer.WriteElementString(XMLELEMENT_CSV_SEPARATOR, this.CsvSeparator.ToString(CultureInfo.InvariantCulture));
      writer.WriteElementString(XMLELEMENT_DATA_INTERPOLATION_ENABLED, this.IsDataInterpolationEnabled.ToString());
      writer.WriteElementString(XMLELEMENT_EXPORT_ALL_DATA_SUPPORTED, this.ExportAllDataSupported.ToString());
      writer.WriteElementString(XMLELEMENT_EXPORT_ALL_DATA, this.ExportAllData.ToString());
      writer.WriteEndElement();
    }


    #endregion Serialization

    /// <summary>
    /// Shared by all instances and used only to report XML values that cannot be parsed.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger();
  }

  /// <summary>
  /// Maps the CsvSeparatorChar choices to a localized label for display and to the character that
  /// goes into CsvSeparator.
  /// </summary>
  public static class CsvSeparatorCharExtensions
  {
    public static string ToLocalizedString(this CsvSeparatorChar csvSeparatorChar)
    {
      switch (csvSeparatorChar)
      {
        case CsvSeparatorChar.Semicolon:
          return Properties.Resources.CsvSeparatorChar_Semicolon;
        case CsvSeparatorChar.Comma:
          return Properties.Resources.CsvSeparatorChar_Comma;
        case CsvSeparatorChar.Custom:
          return Properties.Resources.CsvSeparatorChar_Custom;
        case CsvSeparatorChar.Point:
          return Properties.Resources.CsvSeparatorChar_Point;
        case CsvSeparatorChar.Tab:
          return Properties.Resources.CsvSeparatorChar_Tab;
        default:
          // Any enum value outside the five listed cases throws, so a new CsvSeparatorChar member
          // needs a case here.
          throw new NotSupportedException($"{csvSeparatorChar} is not supported within the method");
      }
    }

    /// <summary>
    /// Returns null for Custom and for any unlisted value, which leaves the caller to supply the
    /// character itself. For example, Tab yields '\t'.
    /// </summary>
    public static char? GetChar(this CsvSeparatorChar csvSeparatorChar)
    {
      char? value = null;
      switch (csvSeparatorChar)
      {
        case CsvSeparatorChar.Semicolon:
          value = ';';
          break;
        case CsvSeparatorChar.Comma:
          value = ',';
          break;
        case CsvSeparatorChar.Point:
          value = '.';
          break;
        case CsvSeparatorChar.Tab:
          value = '\t';
          break;
      }

      return value;
    }
  }
}
