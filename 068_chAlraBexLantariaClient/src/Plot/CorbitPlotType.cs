/*
 * Describes the Corbit plot document type, which accepts only orbit data and is the default for
 * none. Its version is 1.0 with an empty converter list, so no upgrade steps are offered for its
 * saved files. Named instances take their z-axis dimension from the shared Corbit plot settings,
 * and both zoom and cursor smart loaders are registered under its Id.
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
	public class CorbitPlotType : PlotType
	{
		private static readonly Guid m_id = new Guid(@"{C866CDF1-0705-4ECA-A042-D0CE548F6D97}");
		private static readonly Version m_version = new Version(1, 0);

		private static readonly DataType[] m_supportedDataTypes = new DataType[]
		{
			DataType.Orbit
		};

		private static readonly DataType[] m_defaultForDataTypes = new DataType[0];

		private static readonly List<IFileVersionConverter> m_fileVersionConverters = new List<IFileVersionConverter>();

		public override Guid Id => m_id;

		public override string Name => Resources.DocumentType_CorbitPlot;

		public override Version Version => m_version;

		public override IEnumerable<IFileVersionConverter> FileVersionConverters => m_fileVersionConverters;

		private const string SYSTEM_NAME = @"CorbitPlot";

		public override string SystemName => SYSTEM_NAME;

		public override Image Icon => Resources.Icon_PlotCorbit.ToBitmap();

		/// <summary>
		/// Shares TypeGroupIndex.Orbit with LongWaveformPlotType.
		/// </summary>
		public override int GroupIndex => (int)TypeGroupIndex.Orbit;

		public override int SortIndex => (int)TypeSortIndex.CorbitPlot;

		public override IEnumerable<DataType> SupportedDataTypes => m_supportedDataTypes;

		public override IEnumerable<DataType> DefaultForDataTypes => m_defaultForDataTypes;

		/// <summary>
		/// CanInterpolate is false, and a fresh object is built at every read.
		/// </summary>
		public override PlotExportProperties ExportProperties => new PlotExportProperties(false);

		public override void RegisterDocumentSmartLoaders()
		{
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, ZoomSmartLoader.Instance);
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, CursorSmartLoader.Instance);
		}

		public override DocumentModel CreateInstance()
		{
			return new CorbitPlotModel();
		}

		public override DocumentModel CreateInstance(string name)
		{
			// Passes the ZAxisDimensionType held by the CorbitPlotSettings singleton at the time
			// of the call; the parameterless overload leaves the axis to the model's own
			// constructor.
			return new CorbitPlotModel(name, LantariaSingletonSettingsBase<CorbitPlotSettings>.Instance.ZAxisDimensionType);
		}
	}
}
