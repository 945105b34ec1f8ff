/*
 * Describes the bar plot document type: its fixed identity and version, display and grouping
 * values, accepted data types, upgrade steps for older saved files, and factory methods for
 * BarPlotModel. All backing values are static and read-only, so every instance reports the same
 * answers.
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
	public class BarPlotType : PlotType
	{
		private static readonly Guid m_id = new Guid(@"{DEBBCFFE-C6C0-4DFA-998E-72F0275152E6}");
		private static readonly Version m_version = new Version(3, 0);

		private static readonly DataType[] m_supportedDataTypes = new DataType[]
		{
			DataType.Scalar,
			DataType.Vector,
			DataType.FrequencyLine,
			DataType.Phasor
		};

		/// <summary>
		/// Empty, so a bar plot is the default plot for no data type even though it supports four.
		/// </summary>
		private static readonly DataType[] m_defaultForDataTypes = new DataType[0];

		/// <summary>
		/// XSLT steps on PlotBarModelList.xml chained 0.0 to 1.0, 1.0 to 2.0 and 2.0 to 3.0; the
		/// last target equals m_version, so a file saved at any of these versions has a path up to
		/// the current one.
		/// </summary>
		private static readonly List<IFileVersionConverter> m_fileVersionConverters = new()
		{
			new XsltXmlZipFileVersionConverter("PlotBarModelList.xml", new Version(0, 0), new Version(1, 0),
				System.Reflection.Assembly.GetExecutingAssembly(), "ch.alrabex.lantaria.client.plot.PlotTypes.Visitors.V1000_to_V1100.xsl"),
			new XsltXmlZipFileVersionConverter("PlotBarModelList.xml", new Version(1, 0), new Version(2, 0),
				System.Reflection.Assembly.GetExecutingAssembly(), "ch.alrabex.lantaria.client.plot.PlotTypes.Visitors.V1100_to_V1200.xsl"),
			new XsltXmlZipFileVersionConverter("PlotBarModelList.xml", new Version(2, 0), new Version(3, 0),
				System.Reflection.Assembly.GetExecutingAssembly(), "ch.alrabex.lantaria.client.plot.PlotTypes.Visitors.V1200_to_V1300.xsl")
		};

		public override Guid Id => m_id;

		public override string Name => Resources.DocumentType_BarPlot;

		public override Version Version => m_version;

		public override IEnumerable<IFileVersionConverter> FileVersionConverters => m_fileVersionConverters;

		private const string SYSTEM_NAME = @"BarPlot";

		public override string SystemName => SYSTEM_NAME;

		public override Image Icon => Resources.Icon_PlotBar.ToBitmap();

		public override int GroupIndex => (int)TypeGroupIndex.Spectral;

		public override int SortIndex => (int)TypeSortIndex.BarPlot;

		public override IEnumerable<DataType> SupportedDataTypes => m_supportedDataTypes;

		public override IEnumerable<DataType> DefaultForDataTypes => m_defaultForDataTypes;

		/// <summary>
		/// A new object is built on each read with CanInterpolate false, so edits a caller makes to
		/// it are not kept.
		/// </summary>
		public override PlotExportProperties ExportProperties => new PlotExportProperties(false);

		public override DocumentModel CreateInstance()
		{
			return new BarPlotModel();
		}

		public override DocumentModel CreateInstance(string name)
		{
			return new BarPlotModel(name);
		}

		public override void RegisterDocumentSmartLoaders()
		{
			// Registers only the cursor loader under this type's Id, unlike the other plot types
			// here, which also add the zoom loader.
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, CursorSmartLoader.Instance);
		}
	}
}
