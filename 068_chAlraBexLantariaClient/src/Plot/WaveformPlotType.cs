/*
 * Describes the waveform plot document type for waveform and rotor data and marks it as default
 * for both. It is at version 1.0 with a single XSLT converter from 0.0, and it registers only the
 * cursor smart loader under its Id. When a name is given, it builds WaveformPlotModel instances
 * whose X axis dimension type comes from the waveform plot settings.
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
    public class WaveformPlotType : PlotType
    {
        #region Constants
        
        private const string SYSTEM_NAME = "WaveformPlot";

        #endregion

        /// <summary>
        /// Returned by Id; RegisterDocumentSmartLoaders uses it as the loader key.
        /// </summary>
        private static readonly Guid m_id = new Guid("CD4FB408-5082-4432-838D-68F428C6FFC2");
        /// <summary>
        /// The single converter's 1.0 target equals this version, so a 0.0 file needs one
        /// conversion step.
        /// </summary>
        private static readonly Version m_version = new Version(1, 0);
        private static readonly DataType[] m_supportedDataTypes = { DataType.Waveform, DataType.Rotor };
        /// <summary>
        /// Holds the same two types as the supported list, so this plot is marked as default for
        /// both.
        /// </summary>
        private static readonly DataType[] m_defaultForDataTypes = { DataType.Waveform, DataType.Rotor };
        /// <summary>
        /// The stylesheet is identified by the executing assembly and a resource name.
        /// </summary>
        private static readonly List<IFileVersionConverter> m_fileVersionConverters = new List<IFileVersionConverter>
        {
            new XsltXmlZipFileVersionConverter("WaveformPlot",
                                               new Version(0, 0),
                                               new Version(1, 0),
                                               Assembly.GetExecutingAssembly(),
                                               "WaveformPlot_v0_0_To_v1_0.xslt")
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
            get { return Resources.DocumentType_WaveformPlot; }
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
            // Each read converts the resource icon into a new Bitmap.
            get { return Resources.Icon_PlotWaveform.ToBitmap(); }
        }
        
        #endregion

        #region Int32 GroupIndex
        public override int GroupIndex
        {
            // GroupIndex 30 lies numerically between the trend type's 20 and the waterfall type's
            // 40. SortIndex 20 matches the waterfall type's.
            get { return 30; }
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
            // Built with false on each read, matching the waterfall type; the trend type passes
            // true.
            get { return new PlotExportProperties(false); }
        }
        #endregion

        #region void RegisterDocumentSmartLoaders()
        public override void RegisterDocumentSmartLoaders()
        {
            //No Zoom loader because we don't load anything if the x axis is changed.
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }
        #endregion

        #region DocumentModel CreateInstance()
        public override DocumentModel CreateInstance()
        {
            // Parameterless creation consults no settings.
            return new WaveformPlotModel();
        }
        #endregion

        #region DocumentModel CreateInstance(String name)
        public override DocumentModel CreateInstance(string name)
        {
            // The X axis dimension type is read from the WaveformPlotSettings singleton on each
            // call, so only models created afterwards see a changed setting.
            SeriesDimensionType xAxisDimensionType = LantariaSingletonSettingsBase<WaveformPlotSettings>.Instance.XAxisDimensionType;
            return new WaveformPlotModel(name, xAxisDimensionType);
        }
        #endregion

        #endregion
    }
}
