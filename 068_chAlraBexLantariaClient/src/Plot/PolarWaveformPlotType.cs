/*
 * Defines the polar waveform plot as a document type. It has a fixed identity, version 2.0,
 * accepts only Waveform data, and supplies a display name, an icon, ordering indices, converters
 * for older saved files and factories for new models. CreateInstance(string) seeds the model with
 * the axis dimension type that PolarWaveformPlotSettings holds when it is called.
 * RegisterDocumentSmartLoaders adds the cursor loader under this type's Id.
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
    public class PolarWaveformPlotType : PlotType
    {
        private const string SYSTEM_NAME = "PolarWaveformPlot";
        /// <summary>
        /// The first three Guid fields are zero, and the last eight bytes come from the long
        /// constant via BitConverter in the platform's byte order, so the id is the same on every
        /// run; Id returns it and the smart loaders are keyed by it.
        /// </summary>
        private static readonly Guid m_id = new(0, 0, 0, BitConverter.GetBytes(6336159341559665172));

        private static readonly Version m_version = new(2, 0);

        private static readonly DataType[] m_supportedDataTypes = [DataType.Waveform];

        /// <summary>
        /// Empty, so this type is not the default plot for any data type.
        /// </summary>
        private static readonly DataType[] m_defaultForDataTypes = [];

        /// <summary>
        /// The list has two steps for saved files: first an XSLT converter built with versions 0.0
        /// and 1.0 and the named embedded stylesheet from this assembly, then
        /// PolarWaveformPlotTypeConverter.
        /// </summary>
        private static readonly List<IFileVersionConverter> m_fileVersionConverters =
        [
            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(0, 0),
                    new Version(1, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.PolarWaveformPlot.V001V002.Conversion.xslt"),
            new PolarWaveformPlotTypeConverter()
        ];

        public override Guid Id => m_id;

        public override string Name => Resources.DocumentType_PolarWaveformPlot;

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
                return Resources.Icon_PolarWaveform.ToBitmap();
            }
        }

        public override int GroupIndex
        {
            get
            {
                return 30;
            }
        }

        public override int SortIndex
        {
            get
            {
                return 25;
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

        /// <summary>
        /// A new PlotExportProperties is built on each get; this type passes true where every other
        /// plot type here passes false.
        /// </summary>
        public override PlotExportProperties ExportProperties
        {
            get
            {
                return new PlotExportProperties(true);
            }
        }


        public override DocumentModel CreateInstance()
        {
            return new PolarWaveformPlotModel();
        }

        public override DocumentModel CreateInstance(string name)
        {
            return new PolarWaveformPlotModel(name, PolarWaveformPlotSettings.Instance.XAxisDimensionType);
        }

        public override void RegisterDocumentSmartLoaders()
        {
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }
    }
}
