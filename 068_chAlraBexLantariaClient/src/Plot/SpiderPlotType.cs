/*
 * Defines the spider plot as a version 1.0 document type that accepts Scalar, Vector,
 * FrequencyLine and Phasor data but is the default for none of them. It offers no file version
 * converters and builds models from just a name, with no settings lookup. Only the cursor smart
 * loader is registered under its Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpiderPlotType : PlotType
    {
        private const string SYSTEM_NAME = "SpiderPlot";
        /// <summary>
        /// A fixed id made from three zero fields and the eight bytes of the long constant.
        /// </summary>
        private static readonly Guid m_id = new(0, 0, 0, BitConverter.GetBytes(6148914691236517888));

        /// <summary>
        /// Version 1.0 is below the 2.0 of the other plot types here, and it comes with an empty
        /// FileVersionConverters list.
        /// </summary>
        private static readonly Version m_version = new(1, 0);

        private static readonly DataType[] m_supportedDataTypes = [DataType.Scalar, DataType.Vector, DataType.FrequencyLine, DataType.Phasor];

        private static readonly DataType[] m_defaultForDataTypes = [];

        public override Guid Id => m_id;

        public override string Name => Resources.DocumentType_SpiderPlot;

        public override Version Version => m_version;

        /// <summary>
        /// Enumerable.Empty returns a shared empty sequence, so there is nothing to convert and
        /// nothing is allocated per call.
        /// </summary>
        public override IEnumerable<IFileVersionConverter> FileVersionConverters => Enumerable.Empty<IFileVersionConverter>();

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
                return Resources.Icon_PlotSpider.ToBitmap();
            }
        }

        public override int GroupIndex
        {
            get
            {
                // GroupIndex 10 is shared with TablePlotType, which has SortIndex 20 against 15
                // here.
                return 10;
            }
        }

        public override int SortIndex
        {
            get
            {
                return 15;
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
            return new SpiderPlotModel();
        }

        public override DocumentModel CreateInstance(string name)
        {
            // Takes only the name; no axis dimension type is read from settings for this plot.
            return new SpiderPlotModel(name);
        }

        public override void RegisterDocumentSmartLoaders()
        {
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }
    }
}
