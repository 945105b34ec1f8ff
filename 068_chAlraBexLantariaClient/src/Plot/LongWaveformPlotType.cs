/*
 * Describes the long waveform plot document type. It supports waveform and state data and is the
 * default plot for waveform data. There are no file version converters, so version 1.0 files are
 * read as they are. Named instances always use a time dimension, and zoom and cursor smart loaders
 * are registered under its Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public class LongWaveformPlotType : PlotType
	{
		private static readonly Guid _id = new Guid(@"{66AC2AED-3C24-4415-8FC4-61A80E627197}");
		private static readonly Version _version = new Version(1, 0);

		private static readonly DataType[] _supportedDataTypes = new DataType[]
		{
			DataType.Waveform,
			DataType.State
		};

		/// <summary>
		/// The only plot type in these files with a non-empty default list; State is supported but
		/// not a default.
		/// </summary>
		private static readonly DataType[] _defaultForDataTypes = new DataType[]
		{
			DataType.Waveform
		};

		public override Guid Id => _id;

		public override string Name => Resources.DocumentType_LongWaveformPlot;

		public override Version Version => _version;

		public override IEnumerable<IFileVersionConverter> FileVersionConverters => Enumerable.Empty<IFileVersionConverter>();

		private const string SYSTEM_NAME = @"LongWaveformPlot";

		public override string SystemName => SYSTEM_NAME;

		public override Image Icon => Resources.Icon_PlotLongWaveform.ToBitmap();

		public override int GroupIndex => (int)TypeGroupIndex.Orbit;

		public override int SortIndex => (int)TypeSortIndex.LongWaveformPlot;

		public override IEnumerable<DataType> SupportedDataTypes => _supportedDataTypes;

		public override IEnumerable<DataType> DefaultForDataTypes => _defaultForDataTypes;

		/// <summary>
		/// CanInterpolate is false on each new object returned.
		/// </summary>
		public override PlotExportProperties ExportProperties => new PlotExportProperties(false);

		public override DocumentModel CreateInstance()
		{
			return new LongWaveformPlotModel();
		}

		public override DocumentModel CreateInstance(string name)
		{
			// The dimension is fixed to Time rather than read from settings, unlike the Bode and
			// Corbit types.
			return new LongWaveformPlotModel(name, SeriesDimensionType.Time);
		}

		public override void RegisterDocumentSmartLoaders()
		{
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, ZoomSmartLoader.Instance);
			SmartLoadingManager.Instance.RegisterSmartLoader(this.Id, CursorSmartLoader.Instance);
		}
	}
}
