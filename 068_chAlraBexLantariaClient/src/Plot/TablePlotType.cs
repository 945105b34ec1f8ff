/*
 * Registers the table plot as a version 2.0 document type that accepts Scalar, Vector, Cartesian
 * and Phasor data and is the default for none of them. Two embedded XSLT stylesheets form its
 * converter list for older saved files. New models are built from a name alone, and the cursor
 * smart loader is registered under its fixed Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.FileVersionManagement;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class TablePlotType : PlotType
    {
        private const string SYSTEM_NAME = "TablePlot";
        /// <summary>
        /// The id comes from three zero Guid fields plus the long constant's eight bytes in
        /// platform byte order.
        /// </summary>
        private static readonly Guid m_id = new(0, 0, 0, BitConverter.GetBytes(4991521749104758358));

        private static readonly Version m_version = new(2, 0);

        /// <summary>
        /// Overlaps SpiderPlotType on Scalar, Vector and Phasor, and has Cartesian in place of
        /// FrequencyLine.
        /// </summary>
        private static readonly DataType[] m_supportedDataTypes = [DataType.Scalar, DataType.Vector, DataType.Cartesian, DataType.Phasor];

        private static readonly DataType[] m_defaultForDataTypes = [];

        /// <summary>
        /// The steps are given versions 0.0 to 1.0 and 1.0 to 2.0, reaching m_version; each names a
        /// TablePlot stylesheet resource in the executing assembly.
        /// </summary>
        private static readonly List<IFileVersionConverter> m_fileVersionConverters =
        [
            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(0, 0),
                    new Version(1, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.TablePlot.V001V002.Conversion.xslt"),

            new XsltXmlZipFileVersionConverter(
                    PlotFileVersionManagementConstants.ConvertedParentFolderName,
                    new Version(1, 0),
                    new Version(2, 0),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    "Lantaria.Client.Plot.DocumentTypes.TablePlot.V002V003.Conversion.xslt"),
        ];

        public override Guid Id => m_id;

        public override string Name => Resources.DocumentType_TablePlot;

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
                return Resources.Icon_PlotTable.ToBitmap();
            }
        }

        public override int GroupIndex
        {
            get
            {
                return 10;
            }
        }

        public override int SortIndex
        {
            get
            {
                // Within GroupIndex 10, SpiderPlotType uses SortIndex 15 and this type uses 20.
                return 20;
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
                // A new PlotExportProperties is created on every get, passing false as most plot
                // types here do.
                return new PlotExportProperties(false);
            }
        }


        public override DocumentModel CreateInstance()
        {
            return new TablePlotModel();
        }

        public override DocumentModel CreateInstance(string name)
        {
            // As in SpiderPlotType, the name is the only argument and no settings singleton is
            // read.
            return new TablePlotModel(name);
        }

        public override void RegisterDocumentSmartLoaders()
        {
            // Only CursorSmartLoader is registered under Id, through the shared
            // SmartLoadingManager instance.
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }
    }
}
