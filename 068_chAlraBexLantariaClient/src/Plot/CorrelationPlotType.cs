/*
 * Describes the correlation plot document type: four accepted data types, default for none,
 * version 2.0, and zoom and cursor smart loaders registered under its Id. Older files are upgraded
 * by an XSLT step followed by a hand-written XML converter. Unlike the bar, Corbit and long
 * waveform types, its export properties allow interpolation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.FileVersionManagement;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public class CorrelationPlotType : PlotType
	{
		private static readonly Guid m_id = new Guid(@"{25CF5FEA-59E6-4125-AC7B-559EEB25040C}");
		private static readonly Version m_version = new Version(2, 0);

		private static readonly DataType[] m_supportedDataTypes = new DataType[]
		{
			DataType.Vector,
			DataType.Phasor,
			DataType.FrequencyLine,
			DataType.Scalar
		};
		private static readonly DataType[] m_defaultForDataTypes = new DataType[0];

		/// <summary>
		/// Chain for PlotCorrelationModel.xml: the XSLT step lifts 0.0 to 1.0, then
		/// CorrelationPlotTypeConverter1020 lifts 1.0 to 2.0 by editing the XML in code; together
		/// they end at m_version.
		/// </summary>
		private static readonly List<IFileVersionConverter> m_fileVersionConverters = new()
		{
			new XsltXmlZipFileVersionConverter("PlotCorrelationModel.xml", new Version(0, 0), new Version(1, 0),
				System.Reflection.Assembly.GetExecutingAssembly(), "ch.alrabex.lantaria.client.plot.PlotTypes.Visitors.V1000_to_V1020.xsl"),
			new CorrelationPlotTypeConverter1020()
		};

		public override Guid Id => m_id;

		public override string Name => Resources.DocumentType_CorrelationPlot;

		public override Version Version => m_version;

		public override IEnumerable<IFileVersionConverter> FileVersionConverters => m_fileVersionConverters;

		private const string SYSTEM_NAME = @"CorrelationPlot";

		public override string SystemName => SYSTEM_NAME;

		public override Image Icon => Resources.Icon_PlotCorrelation.ToBitmap();

		public override int GroupIndex => (int)TypeGroupIndex.Trend;

		public override int SortIndex => (int)TypeSortIndex.CorrelationPlot;

		public override IEnumerable<DataType> SupportedDataTypes => m_supportedDataTypes;

		public override IEnumerable<DataType> DefaultForDataTypes => m_defaultForDataTypes;

		/// <summary>
		/// The parameterless PlotExportProperties constructor sets CanInterpolate to true; a new
		/// object is built on every read.
		/// </summary>
		public override PlotExportProperties ExportProperties => new PlotExportProperties();

		public override void RegisterDocumentSmartLoaders()
		{
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, ZoomSmartLoader.Instance);
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, CursorSmartLoader.Instance);
		}

		public override DocumentModel CreateInstance()
		{
			return new CorrelationPlotModel();
		}

		public override DocumentModel CreateInstance(string name)
		{
			// Unlike the Bode and Corbit types, no axis dimension is taken from settings here.
			return new CorrelationPlotModel(name);
		}
	}
}
