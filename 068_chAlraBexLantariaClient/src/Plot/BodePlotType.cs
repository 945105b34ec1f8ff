/*
 * Describes the Bode plot document type as a variant of TrendPlotType. It replaces the identity,
 * version, display values and upgrade step, and keeps the inherited supported data types and
 * export properties because it does not override them. Named instances take their x-axis dimension
 * from the shared Bode plot settings.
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
	public class BodePlotType : TrendPlotType
	{
		private static readonly Guid m_id = new Guid(@"{3BA8EAE8-1339-4FC5-BD93-CF8723420F89}");

		private static readonly DataType[] m_defaultForDataTypes = new DataType[0];

		private static readonly Version m_version = new Version(1, 0);

		/// <summary>
		/// A single XSLT step on PlotBodeModelList.xml from 0.0 to 1.0, which reaches m_version.
		/// </summary>
		private static readonly List<IFileVersionConverter> m_fileVersionConverters = new()
		{
			new XsltXmlZipFileVersionConverter("PlotBodeModelList.xml", new Version(0, 0), new Version(1, 0),
				System.Reflection.Assembly.GetExecutingAssembly(), "ch.alrabex.lantaria.client.plot.PlotTypes.Visitors.V1000_to_V1100.xsl")
		};

		public override Guid Id => m_id;

		public override string Name => Resources.DocumentType_BodePlot;

		public override Version Version => m_version;

		public override IEnumerable<IFileVersionConverter> FileVersionConverters => m_fileVersionConverters;

		public override int GroupIndex => (int)TypeGroupIndex.Trend;

		public override int SortIndex => (int)TypeSortIndex.BodePlot;

		private const string SYSTEM_NAME = @"BodePlot";

		public override string SystemName => SYSTEM_NAME;

		public override Image Icon => Resources.Icon_PlotBode.ToBitmap();

		public override IEnumerable<DataType> DefaultForDataTypes => m_defaultForDataTypes;

		public override void RegisterDocumentSmartLoaders()
		{
			// Both the zoom and the cursor loader are registered under this type's Id.
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, ZoomSmartLoader.Instance);
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, CursorSmartLoader.Instance);
		}

		public override DocumentModel CreateInstance()
		{
			return new BodePlotModel();
		}

		public override DocumentModel CreateInstance(string name)
		{
			// Passes the XAxisDimensionType held by the BodePlotSettings singleton at the moment
			// of the call; the parameterless overload does not consult the settings and leaves the
			// axis to the model's own constructor.
			return new BodePlotModel(name, LantariaSingletonSettingsBase<BodePlotSettings>.Instance.XAxisDimensionType);
		}
	}
}
