/*
 * Describes the trend plot document type: its fixed identity, version, localized name and icon,
 * the data types it handles, the converters that bring older files up to its version, and how new
 * TrendPlotModel instances are made. StandardDocumentTypeProvider creates one instance and calls
 * RegisterDocumentSmartLoaders on it before adding it to its list. Most members return static
 * values shared by every instance, while Icon and ExportProperties build a new object on each
 * read.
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
	public class TrendPlotType : PlotType
	{
        #region Constants

		private const String SYSTEM_NAME = "TrendPlot";

		#endregion

    	/// <summary>
    	/// Returned by Id, which RegisterDocumentSmartLoaders uses as the key for its smart
    	/// loaders.
    	/// </summary>
    	private static readonly Guid _id = new Guid("F2346BCE-B037-473f-BBE1-DEBF65BBA54F");
		/// <summary>
		/// Reported by Version; the converter chain below starts at version 0.0.
		/// </summary>
		private static readonly Version _version = new Version(2, 0);

		private static readonly DataType[] _supportedDataTypes = new[]
                                      	{
                                      		DataType.Scalar,
                                      		DataType.Vector,
                                      		DataType.FrequencyLine,
                                      		DataType.Phasor,
                                      		DataType.State
                                      	};

		/// <summary>
		/// Identical to the supported list, so this type is marked as default for every data type
		/// it supports. The waterfall type's list is empty, and the waveform type's list matches
		/// its own supported types.
		/// </summary>
		private static readonly DataType[] _defaultForDataTypes = new[]
                                      	{
                                      		DataType.Scalar,
                                      		DataType.Vector,
                                      		DataType.FrequencyLine,
                                      		DataType.Phasor,
                                      		DataType.State
                                      	};

		/// <summary>
		/// The converters run in this order. First, an XSLT stylesheet named together with this
		/// assembly moves TrendPlot files from 0.0 to 1.0. It is followed by
		/// TrendPlotTypeConverter1020.
		/// </summary>
		private static readonly List<IFileVersionConverter> _fileVersionConverters = new List<IFileVersionConverter>
		                                                                             {
		                                                                             	new XsltXmlZipFileVersionConverter(
		                                                                             		"TrendPlot",
		                                                                             		new Version(0, 0),
		                                                                             		new Version(1, 0),
		                                                                             		Assembly.GetExecutingAssembly(),
		                                                                             		"TrendPlot_v0_0_To_v1_0.xslt"),
		                                                                             	new TrendPlotTypeConverter1020()
		                                                                             };

    	#region IDocumentType Members

        #region Guid Id

        public override Guid Id
        {
			get { return _id; }
        }

        #endregion

        #region String Name

        public override string Name
        {
            // Localized from resources, unlike SystemName, which is a fixed constant string.
            get { return Resources.DocumentType_TrendPlot; }
        }

        #endregion

        #region Version Version

        public override Version Version
        {
			get { return _version; }
        }

        #endregion

        #region IEnumerable<IFileVersionConverter> FileVersionConverters

        public override IEnumerable<IFileVersionConverter> FileVersionConverters
        {
        	get { return _fileVersionConverters; }
        }

        #endregion

        #region string SystemName

        public override string SystemName
        {
			get { return SYSTEM_NAME; }
        }

        #endregion

        #region Image Icon

        public override Image Icon
        {
            // Icon.ToBitmap creates a new Bitmap on each read, so every caller gets a separate
            // image object.
            get { return Resources.Icon_PlotTrend.ToBitmap(); }
        }

        #endregion

        #region Int32 GroupIndex

        public override int GroupIndex
        {
            // Trend reports GroupIndex 20 and SortIndex 10, against 30 and 20 for the waveform
            // type and 40 and 20 for the waterfall type.
            get { return 20; }
        }

        #endregion

        #region Int32 SortIndex

        public override int SortIndex
        {
            get { return 10; }
        }

        #endregion

        #region IEnumerable<DataType> SupportedDataTypes

        public override IEnumerable<DataType> SupportedDataTypes
        {
            get { return _supportedDataTypes; }
        }

        #endregion

        #region IEnumerable<DataType> DefaultForDataTypes

        public override IEnumerable<DataType> DefaultForDataTypes
        {
            get { return _defaultForDataTypes; }
        }

        #endregion

        #region PlotExportProperties ExportProperties

        public override PlotExportProperties ExportProperties
        {
            // A new PlotExportProperties is built on each read. This type passes true, whereas the
            // waterfall and waveform types pass false.
            get { return new PlotExportProperties(true); }
        }

        #endregion

        #region void RegisterDocumentSmartLoaders()

        public override void RegisterDocumentSmartLoaders()
        {
            // Registers both the zoom and the cursor smart loaders under this type's Id; the
            // waveform type registers only the cursor loader.
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, ZoomSmartLoader.Instance);
            SmartLoadingManager.Instance.RegisterSmartLoader(Id, CursorSmartLoader.Instance);
        }

        #endregion 

        #region DocumentModel CreateInstance()

        public override DocumentModel CreateInstance()
        {
            // Unlike the named overload, parameterless creation reads no settings.
            return new TrendPlotModel();
        }

        #endregion

        #region DocumentModel CreateInstance(String name)

        public override DocumentModel CreateInstance(String name)
        {
			// The X axis dimension type is read from the TrendPlotSettings singleton on each call,
			// so a settings change applies only to models created afterwards.
			SeriesDimensionType xAxisDimensionType = LantariaSingletonSettingsBase<TrendPlotSettings>.Instance.XAxisDimensionType;
			return new TrendPlotModel(name, xAxisDimensionType);
        }
        #endregion

        #endregion
    }
}
