/*
 * Describes the polar plot document type for vector and phasor data. It has a fixed identity,
 * current version 3.0, resource-based name and icon, ordering indexes and a converter chain that
 * upgrades saved files one step at a time from 0.0 to 3.0. Unlike the orbit type, it lists no data
 * type it is the default for and passes true for export. It registers both the zoom and the cursor
 * smart loader under its Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.FileVersionManagement;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.Settings;


// ReSharper disable InconsistentNaming

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public class PolarPlotType : PlotType
  {
    private const string SYSTEM_NAME = "PolarPlot";
    private static readonly Guid m_id = new Guid("A11BED93-2C13-43CB-BD11-5DA25CDA1406");
    private static readonly Version m_version = new Version(3, 0);
    private static readonly DataType[] m_supportedDataTypes = new DataType[] {DataType.Vector, DataType.Phasor};
    /// <summary>
    /// This list is empty, so this type names no data type it is the default for.
    /// </summary>
    private static readonly DataType[] m_defaultForDataTypes = new DataType[] {};
    /// <summary>
    /// Each step's target version is the next step's source: the shared XSLT takes 0.0 to 1.0,
    /// PolarPlotTypeConverter1020 takes 1.0 to 2.0 and PolarPlotTypeConverter2030 takes 2.0 to 3.0,
    /// which ends at m_version.
    /// </summary>
    private static readonly List<IFileVersionConverter> m_fileVersionConverters =
      new List<IFileVersionConverter>
      {
        // original to V1.0
        new XsltXmlZipFileVersionConverter(
          Serialization.XML_XSL_DIRECTORY_NAME + Serialization.DOCUMENT_MODEL_BASE_XSL_FILE_NAME, new Version(0,0), new Version(1,0),
          Assembly.GetExecutingAssembly(), Serialization.XML_DOCUMENT_STRUCTURE_FULL_FILE_NAME),
        // V1.0 to V2.0
        new PolarPlotTypeConverter1020(),
        // V2.0 to V3.0
        new PolarPlotTypeConverter2030()
      };

    public override Guid Id { get { return m_id; } }
    public override string Name { get { return Client.Plot.Properties.Resources.DocumentType_PolarPlot; } }
    public override Version Version { get { return m_version; } }
    public override IEnumerable<IFileVersionConverter> FileVersionConverters { get { return m_fileVersionConverters; } }
    public override string SystemName { get { return SYSTEM_NAME; } }
    public override Image Icon { get { return Client.Plot.Properties.Resources.Icon_PlotPolar.ToBitmap(); } }
    public override int GroupIndex { get { return 20; } }
    public override int SortIndex { get { return 40; } }
    public override IEnumerable<DataType> SupportedDataTypes { get { return m_supportedDataTypes; } }
    public override IEnumerable<DataType> DefaultForDataTypes { get { return m_defaultForDataTypes; } }
    /// <summary>
    /// A new PlotExportProperties with true is built on each read of the property.
    /// </summary>
    public override PlotExportProperties ExportProperties { get { return new PlotExportProperties(true); } }

    public override void RegisterDocumentSmartLoaders()
    {
      // Both loaders are registered under the same Id, zoom first and cursor second.
      SmartLoadingManager.Instance.RegisterSmartLoader(Id, ZoomSmartLoader.Instance);
      SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
    }

    public override DocumentModel CreateInstance()
    {
      return new PolarPlotModel();
    }

    public override DocumentModel CreateInstance(string name)
    {
      // TrendXAxisDimensionType is read from PolarPlotSettings.Instance at the moment of creation.
      return new PolarPlotModel(name, PolarPlotSettings.Instance.TrendXAxisDimensionType);
    }
  }
}
