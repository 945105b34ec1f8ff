/*
 * Defines the spectrum plot as a version 2.0 document type that accepts Spectrum data and is
 * listed as the default plot for it. Its converter list chains two embedded XSLT stylesheets for
 * older saved files. New named models take the x-axis dimension type from SpectrumPlotSettings.
 * Only the cursor smart loader is registered under its Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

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
    public class SpectrumPlotType : PlotType
    {
        private const string SYSTEM_NAME = "SpectrumPlot";
        /// <summary>
        /// Built like the other plot type ids: three zero fields followed by the eight bytes of the
        /// long constant.
        /// </summary>
        private static readonly Guid m_id = new(0, 0, 0, BitConverter.GetBytes(6153603832311101793));

        private static readonly Version m_version = new(2, 0);

        private static readonly DataType[] m_supportedDataTypes = [DataType.Spectrum];

        /// <summary>
        /// Spectrum is both supported and default here, while SpectrogramPlotType supports it
        /// without being the default.
        /// </summary>
        private static readonly DataType[] m_defaultForDataTypes = [DataType.Spectrum];

        /// <summary>
        /// Two XSLT steps are given versions 0.0 to 1.0 and 1.0 to 2.0, and each loads its
        /// stylesheet by resource name from the executing assembly.
        /// </summary>
        private static readonly List<IFileVersionConverter> m_fileVersionConverters =
        [
            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(0, 0),
                    new Version(1, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.SpectrumPlot.V001V002.Conversion.xslt"),

            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(1, 0),
                    new Version(2, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.SpectrumPlot.V002V003.Conversion.xslt"),
        ];

        public override Guid Id => m_id;

        public override string Name => Resources.DocumentType_SpectrumPlot;

        public override Version Version => m_version;

        public override IEnumerable<IFileVersionConverter> FileVersionConverters => m_fileVersionConverters;

        public override string SystemName
        {
            get
            {
                return SYSTEM_NAME;
            }
        }

        public override Image Icon
        {
            get
            {
                return Resources.Icon_PlotSpectrum.ToBitmap();
            }
        }

        public override int GroupIndex
        {
            get
            {
                return 40;
            }
        }

        /// <summary>
        /// SortIndex is 10 here against 30 for SpectrogramPlotType in the shared GroupIndex 40.
        /// </summary>
        public override int SortIndex
        {
            get
            {
                return 10;
            }
        }

        public override IEnumerable<DataType> SupportedDataTypes
        {
            get
            {
                return m_supportedDataTypes;
            }
        }

        public override IEnumerable<DataType> DefaultForDataTypes
        {
            get
            {
                return m_defaultForDataTypes;
            }
        }

        public override PlotExportProperties ExportProperties
        {
            get
            {
                return new PlotExportProperties(false);
            }
        }

        public override DocumentModel CreateInstance()
        {
            return new SpectrumPlotModel();
        }

        public override DocumentModel CreateInstance(string name)
        {
            // The parameterless overload leaves SpectrumPlotModel to its own defaults; this
            // overload passes the name and the current x-axis setting.
            return new SpectrumPlotModel(name, SpectrumPlotSettings.Instance.XAxisDimensionType);
        }

        /// <summary>
        /// Only the cursor loader is registered, whereas the spectrogram and shaft centerline types
        /// also register a zoom loader.
        /// </summary>
        public override void RegisterDocumentSmartLoaders()
        {
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }
    }
}
