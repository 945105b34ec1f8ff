/*
 * Defines the spectrogram plot as a version 2.0 document type that accepts Spectrum data but is
 * not the default plot for any data type. Two XSLT converters built from embedded stylesheets
 * handle older files, one given versions 0.0 and 1.0 and the other 1.0 and 2.0. New named models
 * are seeded with both the x- and y-axis dimension types from SpectrogramPlotSettings. Zoom and
 * cursor smart loaders are registered under the fixed Id.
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
    public class SpectrogramPlotType : PlotType
    {
        private const string SYSTEM_NAME = "SpectrogramPlot";
        /// <summary>
        /// Three zero leading fields plus the eight bytes of the long constant, in platform byte
        /// order, form the fixed id.
        /// </summary>
        private static readonly Guid m_id = new(0, 0, 0, BitConverter.GetBytes(3346859154342554881));

        private static readonly Version m_version = new(2, 0);

        /// <summary>
        /// Spectrum is shared with SpectrumPlotType, which is the default for it, while this type's
        /// default list stays empty.
        /// </summary>
        private static readonly DataType[] m_supportedDataTypes = [DataType.Spectrum];

        private static readonly DataType[] m_defaultForDataTypes = [];

        /// <summary>
        /// The version arguments chain without a gap, 0.0 to 1.0 to 2.0, and the last matches
        /// m_version; each step names its own stylesheet resource in this assembly.
        /// </summary>
        private static readonly List<IFileVersionConverter> m_fileVersionConverters =
        [
            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(0, 0),
                    new Version(1, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.SpectrogramPlot.V001V002.Conversion.xslt"),

            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(1, 0),
                    new Version(2, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.SpectrogramPlot.V002V003.Conversion.xslt"),
        ];

        public override Guid Id => m_id;

        public override string Name => Resources.DocumentType_SpectrogramPlot;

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
                return Resources.Icon_PlotSpectrogram.ToBitmap();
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
        /// GroupIndex 40 is shared with SpectrumPlotType, whose SortIndex is 10 against 30 here.
        /// </summary>
        public override int SortIndex
        {
            get
            {
                return 30;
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

        public override void RegisterDocumentSmartLoaders()
        {
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, ZoomSmartLoader.Instance);
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }

        public override DocumentModel CreateInstance()
        {
            return new SpectrogramPlotModel();
        }

        public override DocumentModel CreateInstance(string name)
        {
            // Unlike the other plot types here, both the X and Y axis dimension types are passed,
            // each read from the settings singleton when the model is created.
            return new SpectrogramPlotModel(name, SpectrogramPlotSettings.Instance.XAxisDimensionType, SpectrogramPlotSettings.Instance.YAxisDimensionType);
        }
    }
}
