/*
 * Defines the shaft centerline plot as a version 2.0 document type that accepts only Cartesian
 * data and is also listed as the default plot for it. Older files go through an XSLT step and then
 * ShaftCenterlinePlotTypeConverter1020, which rewrites series XML from 1.0 to 2.0. New named
 * models take their axis dimension type from ShaftCenterlinePlotSettings.TrendXAxisDimensionType.
 * Both zoom and cursor smart loaders are registered under the type's Id.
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
    public class ShaftCenterlinePlotType : PlotType
    {
        private const string SYSTEM_NAME = "ShaftCenterlinePlot";
        /// <summary>
        /// Same scheme as the other plot types: three zero leading fields and eight trailing bytes
        /// from the long constant give a fixed id.
        /// </summary>
        private static readonly Guid m_id = new(0, 0, 0, BitConverter.GetBytes(6149737788572426116));

        private static readonly Version m_version = new(2, 0);

        private static readonly DataType[] m_supportedDataTypes = [
            DataType.Cartesian
        ];

        private static readonly DataType[] m_defaultForDataTypes = [
            DataType.Cartesian
        ];

        /// <summary>
        /// The XSLT step is given versions 0.0 and 1.0 and the trend plot stylesheet resource name;
        /// the second step declares 1.0 to 2.0, ending at m_version.
        /// </summary>
        private static readonly List<IFileVersionConverter> m_fileVersionConverters =
        [
            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(0, 0),
                    new Version(1, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.TrendPlot.V001V002.Conversion.xslt"),
            new ShaftCenterlinePlotTypeConverter1020()
        ];

        public override Guid Id => m_id;

        public override string Name => Resources.DocumentType_ShaftCenterlinePlot;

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
                return Resources.Icon_PlotShaftCenterline.ToBitmap();
            }
        }

        public override int GroupIndex
        {
            get
            {
                return 30;
            }
        }

        /// <summary>
        /// Shares GroupIndex 30 with PolarWaveformPlotType, which uses SortIndex 25 against 10
        /// here.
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
            return new ShaftCenterlinePlotModel();
        }

        public override DocumentModel CreateInstance(string name)
        {
            return new ShaftCenterlinePlotModel(name, ShaftCenterlinePlotSettings.Instance.TrendXAxisDimensionType);
        }

        /// <summary>
        /// Two loaders go under the same Id, zoom first and then cursor, whereas the polar,
        /// spectrum, spider and table types register only the cursor loader.
        /// </summary>
        public override void RegisterDocumentSmartLoaders()
        {
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, ZoomSmartLoader.Instance);
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }
    }
}
