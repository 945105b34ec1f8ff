using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

	public sealed class SpectrumPlotModel : Cartesian2DPlotModel, IDataCursorOwner1BaseDimension, IBaselinePlotModel
	{
		private const string XML_ELEMENT_PLOT_MODEL = "SpectrumPlotModel";
		private const string XML_ELEMENT_BASE = "Base";
		private const string XML_ATTRIBUTE_BASELINE_MODE = "BaselineMode";
		private const string XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE = "PreviousBaselineMode";
		private const string XML_ATTRIBUTE_PEAK_HOLD = "PeakHold";
		private const string XML_ATTRIBUTE_AMPLITUDE_VISIBLE = "AmplitudeVisible";
		private const string XML_ATTRIBUTE_PHASE_VISIBLE = "PhaseVisible";
		private const double PLOT_OVERHEAD = 0.5e6;
		private const double SERIES_RATIO = 0.6;
		private const int DATA_COMMAND_QUEUE_CAPACITY = 32;

		private readonly Guid _cartesianXMainAxisId = new Guid("{e8c00914-0db0-4210-9f4c-7ee6ba599e8b}");
		private readonly Guid _cartesianYAmplitudeAxisId = new Guid("{0d4194b6-f663-4dbb-9311-2a90295e41b8}");
		private readonly Guid _cartesianYPhaseAxisId = new Guid("{6df75d37-8a6a-48f9-a3ab-04c4a35fad7d}");

		private bool _supportsBaseline;
		private BaselineMode _baselineMode;
		private BaselineMode _previousBaselineMode;
		private bool _peakHold;
		private bool _amplitudeVisible = true;
		private bool _phaseVisible;

		public event EventHandler SupportsBaselineChanged;

		public event EventHandler BaselineModeChanged;

		public event EventHandler<SpectrumPlotModel, EventArgs> PeakHoldChanged;

		public event EventHandler<SpectrumPlotModel, EventArgs> AmplitudeVisibleChanged;

		public event EventHandler<SpectrumPlotModel, EventArgs> PhaseVisibleChanged;

		public SpectrumPlotModel()
			: base(Resources.DocumentType_SpectrumPlot, DATA_COMMAND_QUEUE_CAPACITY)
		{
			RegisterZoomSyncSeriesDimensionTypes();
			RegisterErrorManagerEvents();
			InitializeAxisPositionGroups();
		}

		public SpectrumPlotModel(string name, SeriesDimensionType xDimensionType)
			: base(name, DATA_COMMAND_QUEUE_CAPACITY, xDimensionType)
		{
			RegisterZoomSyncSeriesDimensionTypes();
			InitializeAxisPositionGroups();
			Initialize();
			RegisterErrorManagerEvents();
			DataCursorType = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DisplayMainCursor ? DataCursorType.SingleDataCursor : DataCursorType.NoDataCursor;
			BaselineMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.BaselineMode;
			_amplitudeVisible = LantariaSingletonSettingsBase<SpectrumPlotSettings>.Instance.DisplayAmplitude;
			_phaseVisible = LantariaSingletonSettingsBase<SpectrumPlotSettings>.Instance.DisplayPhase;
			ShowPoints = false;
		}

		protected override double SeriesRatio => SERIES_RATIO;

		public override double PerformancePlotOverhead => PLOT_OVERHEAD;

		public override IDocumentType Type => StandardDocumentTypeProvider.SpectrumPlotType;

		public override SeriesDimensionType BaseDimensionType => XDimensionType;

		public override SeriesDimensionType CursorSyncSeriesDimensionType => BaseDimensionType;

		public override DataCategory DataCategory => DataCategory.Collected;

		public override bool SupportsSpecificValue => true;

		public override IEnumerable<DataCursorType> SupportedDataCursorTypes => new[]
		{
			DataCursorType.NoDataCursor,
			DataCursorType.SingleDataCursor,
			DataCursorType.DualDataCursor
		};

		public bool SupportsBaseline
		{
			get => _supportsBaseline;
			private set
			{
				if (_supportsBaseline == value)
				{
					return;
				}
				_supportsBaseline = value;
				HandleBaselineSettingsChanged();
				SupportsBaselineChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public override BaselineMode BaselineMode
		{
			get => _baselineMode;
			set
			{
				if (value.Equals(_baselineMode))
				{
					return;
				}
				NotifyModelChanging();
				_previousBaselineMode = _baselineMode;
				_baselineMode = value;
				HandleBaselineSettingsChanged();
				BaselineModeChanged?.Invoke(this, EventArgs.Empty);
				NotifyModelChanged();
			}
		}

		public BaselineMode PreviousBaselineMode => _previousBaselineMode;

		public override bool ApplySlowRollCompensation
		{
			get => false;
			set
			{
			}
		}

		public bool PeakHold
		{
			get => _peakHold;
			set
			{
				if (_peakHold == value)
				{
					return;
				}
				NotifyModelChanging();
				_peakHold = value;
				PeakHoldChanged?.Invoke(this, EventArgs.Empty);
				ErrorManager?.RefreshErrorListAndNotify(true);
				NotifyModelChanged();
			}
		}

		public bool AmplitudeVisible
		{
			get => _amplitudeVisible;
			set
			{
				if (_amplitudeVisible == value)
				{
					return;
				}
				NotifyModelChanging();
				_amplitudeVisible = value;
				AmplitudeVisibleChanged?.Invoke(this, EventArgs.Empty);
				NotifyModelChanged();
			}
		}

		public bool PhaseVisible
		{
			get => _phaseVisible;
			set
			{
				if (_phaseVisible == value)
				{
					return;
				}
				NotifyModelChanging();
				_phaseVisible = value;
				PhaseVisibleChanged?.Invoke(this, EventArgs.Empty);
				NotifyModelChanged();
			}
		}

		public override IPlotModelErrorManager CreateErrorManager()
		{
			return new SpectrumPlotModelErrorManager(this);
		}

		public override void HandleZoomSmartLoaderConstraintsChanged()
		{
		}

		public override bool IsSeriesSupported(ISeries series) => series is ISpectrumSeries;

		public override bool IsDataTypeSupported(DataType dataType) => dataType == DataType.Spectrum;

		public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
		{
			if (GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.SpectrumAmplitude, AxisType.ValueAxis) is ValueAxis xAxis)
			{
				return new[] { GetDimensionRange(xAxis, XDimensionType) };
			}
			return new ISeriesDimensionRange[0];
		}

		public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
		{
			if (axisPositionGroup.Id == _cartesianXMainAxisId)
			{
				return LantariaSingletonSettingsBase<SpectrumPlotSettings>.Instance.AvailableXAxisDimensionTypes;
			}
			if (axisPositionGroup.Id == _cartesianYAmplitudeAxisId)
			{
				return new[] { SeriesDimensionType.Amplitude };
			}
			if (axisPositionGroup.Id == _cartesianYPhaseAxisId)
			{
				return new[] { SeriesDimensionType.Phase };
			}
			return new SeriesDimensionType[0];
		}

		public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
		{
			if (axisId != AxisId.CartesianX)
			{
				throw new NotSupportedException($"Only the X axis is configurable; {axisId} is not supported by this method.");
			}
			return XDimensionType;
		}

		public override void ApplyDefaultAxisSettings(Axis axis)
		{
			axis.MinMaxLinked = true;
			axis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
			axis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
			if (axis is ValueAxis valueAxis && !(axis is DecibelValueAxis))
			{
				valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
			writer.WriteAttributeString(XML_ATTRIBUTE_BASELINE_MODE, _baselineMode.ToString());
			writer.WriteAttributeString(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE, _previousBaselineMode.ToString());
			writer.WriteAttributeString(XML_ATTRIBUTE_PEAK_HOLD, XmlConvert.ToString(_peakHold));
			writer.WriteAttributeString(XML_ATTRIBUTE_AMPLITUDE_VISIBLE, XmlConvert.ToString(_amplitudeVisible));
			writer.WriteAttributeString(XML_ATTRIBUTE_PHASE_VISIBLE, XmlConvert.ToString(_phaseVisible));
			writer.WriteStartElement(XML_ELEMENT_BASE);
			base.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		public override void ReadXml(XmlReader reader)
		{
			do
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				switch (reader.LocalName)
				{
					case XML_ELEMENT_PLOT_MODEL:
					{
						string mode = reader.GetAttribute(XML_ATTRIBUTE_BASELINE_MODE);
						if (!string.IsNullOrEmpty(mode))
						{
							_baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), mode);
						}
						string previousMode = reader.GetAttribute(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE);
						if (!string.IsNullOrEmpty(previousMode))
						{
							_previousBaselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), previousMode);
						}
						string peakHold = reader.GetAttribute(XML_ATTRIBUTE_PEAK_HOLD);
						if (!string.IsNullOrEmpty(peakHold))
						{
							_peakHold = XmlConvert.ToBoolean(peakHold);
						}
						string amplitudeVisible = reader.GetAttribute(XML_ATTRIBUTE_AMPLITUDE_VISIBLE);
						if (!string.IsNullOrEmpty(amplitudeVisible))
						{
							_amplitudeVisible = XmlConvert.ToBoolean(amplitudeVisible);
						}
						string phaseVisible = reader.GetAttribute(XML_ATTRIBUTE_PHASE_VISIBLE);
						if (!string.IsNullOrEmpty(phaseVisible))
						{
							_phaseVisible = XmlConvert.ToBoolean(phaseVisible);
						}
						continue;
					}
					case XML_ELEMENT_BASE:
					{
						using XmlReader subReader = reader.ReadSubtree();
						subReader.Read();
						subReader.Read();
						base.ReadXml(subReader);
						continue;
					}
				}
			}
			while (reader.Read());
			Initialize();
		}

		protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
		{
			switch (displayMode)
			{
				case PlotDisplayMode.Overlaid:
					return new SpectrumPlotModelController(this);
				case PlotDisplayMode.Separated:
					return new MultiChartSpectrumPlotModelController(this);
				default:
					throw new NotSupportedException($"Unsupported {nameof(DisplayMode)}:{DisplayMode}");
			}
		}

		protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
			base.HandleSeriesAdded(seriesList);
			DataCursorLock.EnterUpgradeableReadLock();
			try
			{
				if (DataCursor == null && !DataCursorType.Equals(DataCursorType.NoDataCursor))
				{
					SetDataCursorType(DataCursorType);
				}
			}
			finally
			{
				DataCursorLock.ExitUpgradeableReadLock();
			}
		}

		protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
		{
			base.HandleSeriesRemoved(seriesList);
			if (Series.Count == 0)
			{
				RemoveDataCursor();
			}
		}

		protected override void HandleAllSeriesRemoved()
		{
			base.HandleAllSeriesRemoved();
			RemoveDataCursor();
		}

		protected override void HandleDataSettingModeChanged()
		{
			Series.OfType<IDynamicTimeNavigableSeries>().ForEach(s => s.DataSettingMode = DataSettingMode);
			base.HandleDataSettingModeChanged();
		}

		protected override void HandleSetSpecificData(DateTime timestamp)
		{
			Series.OfType<IDynamicTimeNavigableSeries>().ToArray().ForEach(s => s.SetDataItem(timestamp));
			base.HandleSetSpecificData(timestamp);
		}

		protected override void HandleSplitModeDescriptorChanged()
		{
			HandleSupportsBaselineChanged();
		}

		protected override void HandleXDimensionTypeChanged()
		{
			base.HandleXDimensionTypeChanged();
			HandleSupportsBaselineChanged();
		}

		protected override void HandleSupportAnalysisParametersChanged()
		{
			HandleSupportsBaselineChanged();
		}

		protected override void SetDataCursorType(DataCursorType dataCursorType)
		{
			base.SetDataCursorType(dataCursorType);
			if (dataCursorType.Equals(DataCursorType.NoDataCursor))
			{
				RemoveDataCursor();
			}
			else if (dataCursorType.Equals(DataCursorType.SingleDataCursor))
			{
				InitializeDataCursor(series => new SingleDataCursor1Index(this, series), typeof(SingleDataCursor1Index));
			}
			else if (dataCursorType.Equals(DataCursorType.DualDataCursor))
			{
				InitializeDataCursor(series => new DualDataCursor1Index(this, series), typeof(DualDataCursor1Index));
			}
		}

		protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
		{
			return false;
		}

		private void InitializeAxisPositionGroups()
		{
			RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianXMainAxisId, new[]
			{
				new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrumAmplitude),
				new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrumPhase)
			}, false, true));
			RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianYAmplitudeAxisId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SpectrumAmplitude) }, true, false));
			RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianYPhaseAxisId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SpectrumPhase) }, false, false));
		}

		private void RegisterZoomSyncSeriesDimensionTypes()
		{
			RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Frequency, ZoomSyncAxisType.Base);
			RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Orders, ZoomSyncAxisType.Base);
		}

		private void InitializeDataCursor(Func<ISeries1Index, DataCursor.DataCursor> createDataCursor, Type dataCursorType)
		{
			DataCursorLock.EnterUpgradeableReadLock();
			try
			{
				if (DataCursor != null && DataCursor.GetType() == dataCursorType)
				{
					return;
				}
				NotifyBeforeDataCursorChanged();
				HandleBeforeDataCursorChanged();
				if (DataCursor != null)
				{
					RemoveDataCursor();
				}
				ISeries1Index series = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries) ?? Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);
				if (series != null)
				{
					DataCursor = createDataCursor(series);
				}
			}
			finally
			{
				DataCursorLock.ExitUpgradeableReadLock();
			}
			HandleDataCursorChanged();
			NotifyDataCursorChanged();
		}

		private void HandleSupportsBaselineChanged()
		{
			SupportsBaseline = SupportsAnalysisParameters && (SplitModeDescriptor == null || SplitModeDescriptor.SupportBaseline);
		}

		private void HandleBaselineSettingsChanged()
		{
			foreach (Curve curve in AllAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.Curves))
			{
				curve.BaselineMode = SupportsBaseline ? BaselineMode : BaselineMode.Off;
			}
		}
	}
}
