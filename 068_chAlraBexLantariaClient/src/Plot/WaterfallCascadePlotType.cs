/*
 * Describes the waterfall cascade plot document type, which handles only spectrum data and is not
 * marked as default for any data type. It reports version 2.0 and chains two XSLT conversions,
 * from 0.0 to 1.0 and from 1.0 to 2.0. New models created by name take both their X and Z axis
 * dimension types from the waterfall plot settings singleton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.FileVersionManagement;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class WaterfallCascadePlotType : PlotType
    {
        #region Constants
        private const string SYSTEM_NAME = "WaterfallCascadePlot";
        #endregion

        /// <summary>
        /// Returned by Id and used as the key when registering smart loaders.
        /// </summary>
        private static readonly Guid m_id = new Guid("9DD52B34-FE65-4f2b-B0CD-BB881FFB614C");
        private static readonly Version m_version = new Version(2, 0);
        /// <summary>
        /// Spectrum is the only supported data type.
        /// </summary>
        private static readonly DataType[] m_supportedDataTypes = { DataType.Spectrum };
        /// <summary>
        /// Empty, so DefaultForDataTypes yields nothing and this type is not the default for any
        /// data type, Spectrum included.
        /// </summary>
        private static readonly DataType[] m_defaultForDataTypes = { };
        /// <summary>
        /// Both stylesheets are identified by the executing assembly and a resource name. Each
        /// step's target version equals the next step's source, so a 0.0 file passes through both
        /// steps to reach the 2.0 reported by Version.
        /// </summary>
        private static readonly List<IFileVersionConverter> m_fileVersionConverters = new List<IFileVersionConverter>
        {
            new XsltXmlZipFileVersionConverter("WaterfallCascadePlot",
                new Version(0, 0),
                new Version(1, 0),
                Assembly.GetExecutingAssembly(),
                "WaterfallCascadePlot_v0_0_To_v1_0.xslt"),
            new XsltXmlZipFileVersionConverter("WaterfallCascadePlot",
                new Version(1, 0),
                new Version(2, 0),
                Assembly.GetExecutingAssembly(),
                "WaterfallCascadePlot_v1_To_v2.xslt")
       };

        #region IDocumentType Members

        #region Guid Id
        public override Guid Id
        {
            get { return m_id; }
        }
        #endregion

        #region String Name
        public override string Name
        {
            get { return Resources.DocumentType_WaterfallCascadePlot; }
        }
        #endregion

        #region Version Version
        public override Version Version
        {
            get { return m_version; }
        }
        #endregion

        #region IEnumerable<IFileVersionConverter> FileVersionConverters
        public override IEnumerable<IFileVersionConverter> FileVersionConverters
        {
            get { return m_fileVersionConverters; }
        }
        #endregion

        #region string SystemName
        public override string SystemName
        {
            // A fixed constant, unlike Name, which comes from localized resources.
            get { return SYSTEM_NAME; }
        }
        #endregion

        #region Image Icon
        public override Image Icon
        {
            // Produces a new Bitmap from the resource icon on each read.
            get { return Resources.Icon_PlotWaterfallCascade.ToBitmap(); }
        }
        #endregion

        #region Int32 GroupIndex
        public override int GroupIndex
        {
            // GroupIndex 40 and SortIndex 20 are fixed values; the trend type uses 20 and 10, and
            // the waveform type uses 30 and 20.
            get { return 40; }
        }
        #endregion

        #region Int32 SortIndex
        public override int SortIndex
        {
            get { return 20; }
        }
        #endregion

        #region IEnumerable<DataType> SupportedDataTypes
        public override IEnumerable<DataType> SupportedDataTypes
        {
            get { return m_supportedDataTypes; }
        }
        #endregion

        #region IEnumerable<DataType> DefaultForDataTypes
        public override IEnumerable<DataType> DefaultForDataTypes
        {
            get { return m_defaultForDataTypes; }
        }
        #endregion

        #region PlotExportProperties ExportProperties
        public override PlotExportProperties ExportProperties
        {
            // Built with false on each read, as in the waveform type; the trend type passes true.
            get { return new PlotExportProperties(false); }
        }
        #endregion

        #region void RegisterDocumentSmartLoaders()
        public override void RegisterDocumentSmartLoaders()
        {
            // Registers the same zoom and cursor loaders as the trend type, keyed by this type's
            // Id.
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, ZoomSmartLoader.Instance);
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }
        #endregion

        #region DocumentModel CreateInstance()
        public override DocumentModel CreateInstance()
        {
            // Parameterless construction consults no settings.
            return new WaterfallCascadePlotModel();
        }
        #endregion

        #region DocumentModel CreateInstance(String name)
        public override DocumentModel CreateInstance(string name)
        {
            // Both axis types are read from the settings singleton at call time, so models created
            // earlier keep the values they were given.
            SeriesDimensionType xAxisDimensionType = LantariaSingletonSettingsBase<WaterfallCascadePlotSettings>.Instance.XAxisDimensionType;
            SeriesDimensionType zAxisDimensionType = LantariaSingletonSettingsBase<WaterfallCascadePlotSettings>.Instance.ZAxisDimensionType;
            return new WaterfallCascadePlotModel(name, xAxisDimensionType, zAxisDimensionType);
        }
        #endregion

        #endregion

    }
}
