/*
 * Describes the orbit plot document type for orbit data. It has a fixed identity (Guid, system
 * name, version 2.0), display data read from resources and a converter chain that upgrades older
 * saved files. The framework gets new models from the two CreateInstance overloads.
 * RegisterDocumentSmartLoaders attaches the cursor smart loader under this type's Id.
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

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public class OrbitPlotType : PlotType
  {
    private const string SYSTEM_NAME = "OrbitPlot";
    /// <summary>
    /// PlotType.Equals and GetHashCode compare only this Id, so it must stay the same for every
    /// instance and every run.
    /// </summary>
    private static readonly Guid m_id = new Guid("FB06C629-C100-4C6B-BAE3-D25E53EC23B6");
    private static readonly Version m_version = new Version(2, 0);
    private static readonly DataType[] m_supportedDataTypes = new DataType[] {DataType.Orbit};
    private static readonly DataType[] m_defaultForDataTypes = new DataType[] {DataType.Orbit};

    /// <summary>
    /// Converters are listed from the oldest format upward. The shared XSLT converter lifts a file
    /// from 0.0 to 1.0, and OrbitPlotTypeConverter1020 takes it on from there.
    /// </summary>
    private static readonly List<IFileVersionConverter> m_fileVersionConverters =
      new List<IFileVersionConverter>
      {
        // original to V1.0
        new XsltXmlZipFileVersionConverter(
          Serialization.XML_XSL_DIRECTORY_NAME + Serialization.DOCUMENT_MODEL_BASE_XSL_FILE_NAME, new Version(0, 0), new Version(1, 0),
          Assembly.GetExecutingAssembly(), Serialization.XML_DOCUMENT_STRUCTURE_FULL_FILE_NAME),
        new OrbitPlotTypeConverter1020()
      };

    public override Guid Id { get { return m_id; } }
    public override string Name { get { return Client.Plot.Properties.Resources.DocumentType_OrbitPlot; } }
    public override Version Version { get { return m_version; } }
    public override IEnumerable<IFileVersionConverter> FileVersionConverters { get { return m_fileVersionConverters; } }
    public override string SystemName { get { return SYSTEM_NAME; } }
    /// <summary>
    /// ToBitmap builds a new Bitmap on each read of the property.
    /// </summary>
    public override Image Icon { get { return Client.Plot.Properties.Resources.Icon_PlotOrbit.ToBitmap(); } }
    public override int GroupIndex { get { return 30; } }
    public override int SortIndex { get { return 30; } }
    public override IEnumerable<DataType> SupportedDataTypes { get { return m_supportedDataTypes; } }
    public override IEnumerable<DataType> DefaultForDataTypes { get { return m_defaultForDataTypes; } }
    /// <summary>
    /// A new PlotExportProperties is built with false on each read, while the polar type passes
    /// true.
    /// </summary>
    public override PlotExportProperties ExportProperties { get { return new PlotExportProperties(false); } }

    public override void RegisterDocumentSmartLoaders()
    {
      SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
    }

    public override DocumentModel CreateInstance()
    {
      return new OrbitPlotModel();
    }

    public override DocumentModel CreateInstance(string name)
    {
      // OrbitPlotSettings.Instance is read at call time, so a named plot starts with the X axis
      // dimension type the settings hold at that moment.
      return new OrbitPlotModel(name, OrbitPlotSettings.Instance.XAxisDimensionType);
    }
  }
}
