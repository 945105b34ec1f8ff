/*
 * Models a two-dimensional waveform plot on top of Cartesian2DPlotModel. It accepts only waveform
 * series, exposes one configurable X dimension and an amplitude Y axis, and manages a baseline
 * mode and a data cursor. Whether a baseline is available is recomputed when the split mode, the X
 * dimension type or analysis-parameter support changes, and the resulting mode is pushed to every
 * curve in the axis systems. Data cursors are created once series exist, removed when none remain,
 * and pulled back into the visible X range whenever the shared X axis range changes. Baseline
 * modes and base settings are saved in a two-level XML element.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Xml;

   using ch.AlraBex.Lantaria.Client.AxisSystem;
   using ch.AlraBex.Lantaria.Client.DataHandling;
   using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
   using ch.AlraBex.Lantaria.Client.Plot.Properties;
   using ch.AlraBex.Lantaria.Client.Plot.Settings;
   using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
   using ch.AlraBex.Lantaria.Client.Series;
   using ch.AlraBex.Lantaria.Common.Configuration;
   using ch.AlraBex.Lantaria.Common.Configuration.Range;
   using ch.AlraBex.Lantaria.Configuration.Utils;
   using ch.AlraBex.Lantaria.Settings;

   /// <summary>
   /// Also serves as a one-dimension data cursor owner and a baseline-capable plot model, so the
   /// cursor and baseline members below back those roles.
   /// </summary>
   public sealed class WaveformPlotModel : Cartesian2DPlotModel, IDataCursorOwner1BaseDimension, IBaselinePlotModel, IWaveformBasedPlotModel
   {
      #region Constants and Fields

      /// <summary>
      /// Element name written by WriteXml and matched by ReadXml; both must use the same constant
      /// for saved plots to load again.
      /// </summary>
      private const string XML_ELEMENT_PLOT_MODEL = "SpectrumPlotModel";
      /// <summary>
      /// Wraps the base class XML so ReadXml can hand that part to base.ReadXml through a subtree
      /// reader.
      /// </summary>
      private const string XML_ELEMENT_BASE = "Base";
      private const string XML_ATTRIBUTE_BASELINE_MODE = "BaselineMode";
      private const string XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE = "PreviousBaselineMode";
      /// <summary>
      /// Fixed overhead reported through PerformancePlotOverhead (500000).
      /// </summary>
      private const double PLOT_OVERHEAD = 0.5e6;

      /// <summary>
      /// Returned by the SeriesRatio override.
      /// </summary>
      private const double SERIES_RATIO = 0.6;
      /// <summary>
      /// Passed to both base constructors as the data command queue capacity.
      /// </summary>
      private const int DATA_COMMAND_QUEUE_CAPACITY = 32;

      /// <summary>
      /// Backing field for SupportsBaseline; it changes only through the private setter, so events
      /// and curve updates stay in step.
      /// </summary>
      private bool _supportsBaseline;
      /// <summary>
      /// The user-chosen mode; curves get BaselineMode.Off instead while SupportsBaseline is false,
      /// but this field keeps the choice.
      /// </summary>
      private BaselineMode _baselineMode;
      /// <summary>
      /// Mode that was active before the last change made through the BaselineMode setter, or read
      /// from XML.
      /// </summary>
      private BaselineMode _previousBaselineMode;

      /// <summary>
      /// Identity of the X and Y main axis position groups. The named constructor replaces both
      /// values, and it does so before InitializeAxisPositionGroups registers them.
      /// </summary>
      private readonly Guid _cartesianXMainAxisId = new Guid(2066, 7355, 18305, 157, 201, 250, 73, 175, 44, 185, 188);
      private readonly Guid _cartesianYMainAxisId = new Guid(20156, 8261, 18487, 133, 205, 215, 81, 183, 155, 19, 240);

      /// <summary>
      /// The shared axis covering the X main position, tracked so its RangeChanged subscription can
      /// be moved when another X axis is added.
      /// </summary>
      private Axis _sharedXAxis;

      #endregion

      #region Events

      public event EventHandler SupportsBaselineChanged;

      public event EventHandler BaselineModeChanged;

      #endregion

      #region Properties

      protected override double SeriesRatio => SERIES_RATIO;

      public override SeriesDimensionType CursorSyncSeriesDimensionType => this.BaseDimensionType;

      public override double PerformancePlotOverhead => PLOT_OVERHEAD;

      #endregion

      #region Constructors

      /// <summary>
      /// Lighter constructor: it registers zoom sync, error manager events and axis groups, but it
      /// does not call Initialize or apply the cursor and baseline settings the named constructor
      /// reads.
      /// </summary>
      public WaveformPlotModel() : base(Resources.DocumentType_WaveformPlot, DATA_COMMAND_QUEUE_CAPACITY)
      {
         this.RegisterZoomSyncSeriesDimensionTypes();
         this.RegisterErrorManagerEvents();
         this.InitializeAxisPositionGroups();
      }

      public WaveformPlotModel(string name, SeriesDimensionType baseDimensionType) : base(name, DATA_COMMAND_QUEUE_CAPACITY, baseDimensionType)
      {
         // The IDs must be reassigned before InitializeAxisPositionGroups, which reads them.
         this._cartesianXMainAxisId = new Guid(2087, 7807, 18649, 147, 192, 73, 123, 175, 181, 30, 121);
         this._cartesianYMainAxisId = new Guid(11606, 40813, 19251, 185, 219, 84, 59, 183, 129, 117, 55);

         this.RegisterZoomSyncSeriesDimensionTypes();
         this.InitializeAxisPositionGroups();
         // Initialize runs after the axis position groups exist.
         this.Initialize();
         this.RegisterErrorManagerEvents();
         // The starting cursor type follows the global DisplayMainCursor setting; no cursor object
         // exists until a series is added.
         this.DataCursorType = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DisplayMainCursor ? DataCursorType.SingleDataCursor : DataCursorType.NoDataCursor;
         // Goes through the setter, so the previous mode is recorded and change notifications
         // fire.
         this.BaselineMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.BaselineMode;

         this.ShowPoints = false;
      }

      #endregion

      #region Public methods

      public override IPlotModelErrorManager CreateErrorManager()
      {
         return new WaveformOrbitModelErrorManager(this);
      }

      public override bool SupportsSpecificValue => true;

      /// <summary>
      /// Empty on purpose; the BaselineMode setter still calls it.
      /// </summary>
      public override void HandleZoomSmartLoaderConstraintsChanged()
      {
         // no smart loading for waveforms
      }

      public override IDocumentType Type => StandardDocumentTypeProvider.WaveformPlotType;

      /// <summary>
      /// The base dimension follows the X dimension, so a change of the X dimension type also
      /// changes how zoom, axis defaults and cursor sync behave.
      /// </summary>
      public override SeriesDimensionType BaseDimensionType => this.XDimensionType;

      public override IEnumerable<DataCursorType> SupportedDataCursorTypes
      {
         get
         {
            // A new array is built on each access.
            return new[]
            {
               DataCursorType.NoDataCursor,
               DataCursorType.SingleDataCursor,
               DataCursorType.DualDataCursor
            };
         }
      }

      public override DataCategory DataCategory => DataCategory.Collected;

      public bool SupportsBaseline
      {
         // Recomputed by HandleSupportsBaselineChanged rather than set from outside.
         get => this._supportsBaseline;
         private set
         {
            if (this._supportsBaseline == value)
            {
               return;
            }

            this._supportsBaseline = value;
            // Curves are updated before SupportsBaselineChanged is raised, so handlers already see
            // the effective baseline mode.
            this.HandleBaselineSettingsChanged();

            var handler = this.SupportsBaselineChanged;
            handler?.Invoke(this, EventArgs.Empty);
         }
      }

      public override BaselineMode BaselineMode
      {
         get => this._baselineMode;
         set
         {
            // Setting the same mode again returns early, so PreviousBaselineMode and the
            // notifications stay untouched.
            if (value.Equals(this._baselineMode))
            {
               return;
            }

            // Order matters: the model-changing notice comes first, then the previous mode is
            // saved, the curves are updated and BaselineModeChanged is raised, and only then the
            // model-changed notice.
            this.NotifyModelChanging();

            this._previousBaselineMode = this._baselineMode;
            this._baselineMode = value;
            this.HandleBaselineSettingsChanged();
            this.NotifyBaselineModeChanged();

            this.NotifyModelChanged();

            this.HandleZoomSmartLoaderConstraintsChanged();
         }
      }

      /// <summary>
      /// Slow roll compensation is not applied to waveforms.
      /// </summary>
      public override bool ApplySlowRollCompensation
      {
         get => false;
         set { /* nop for waveforms */ }
      }

      /// <summary>
      /// Read-only view of the mode before the last real change; it equals the current mode only if
      /// both were set that way, for example from XML.
      /// </summary>
      public BaselineMode PreviousBaselineMode => this._previousBaselineMode;

      #endregion

      #region Methods

      public override FloatRange GetValueRange(SeriesDimensionType dimensionType, Unit unit, RectifierFamily rectifierFamily, bool compensateForOffset = false)
      {
         // For Duration and Revolutions with offset compensation, the range is moved to start at
         // zero while its width is kept. Min 2 and Max 10 give 0 to 8, since -(2 - 10) = 8.
         var result = base.GetValueRange(dimensionType, unit, rectifierFamily, compensateForOffset);

         if (compensateForOffset)
         {
            if (dimensionType.Equals(SeriesDimensionType.Duration) || dimensionType.Equals(SeriesDimensionType.Revolutions))
            {
               result.SetRange(0f, -(result.Min - result.Max), true);
            }
         }

         return result;
      }

      public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
      {
         // Only the X main axis produces a range. If the shared axis is missing or is not a
         // ValueAxis, for example a TimeAxis, an empty array is returned.
         var xAxis = this.GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.Main, AxisType.WaveformXAxis) as ValueAxis;
         if (xAxis != null)
         {
            ISeriesDimensionRange[] result = { this.GetDimensionRange(xAxis, this.XDimensionType) };
            return result;
         }

         return new ISeriesDimensionRange[0];
      }

      public override bool IsSeriesSupported(ISeries series) => series is IWaveformSeries;

      public override bool IsDataTypeSupported(DataType dataType) => dataType == DataType.Waveform || dataType == DataType.Rotor;

      public override TimeRange GetGlobalTimeRange()
      {
         // Duplicate and null time ranges are dropped first. The result starts at the latest start
         // and ends at the latest end: ranges [1,5] and [3,4] give [3,5].
         var visibleIndividualRanges = this.DataSeries.Select(t => t.TimeRange).Where(r => r != null).Distinct().ToArray();
         if (!visibleIndividualRanges.Any())
         {
            // No series with a time range means there is no global range at all, and null is
            // returned rather than an empty range.
            return null;
         }

         return new TimeRange(visibleIndividualRanges.Select(r => r.Min).Max(), visibleIndividualRanges.Select(r => r.Max).Max());
      }

      public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
      {
         // The X main position is checked before the Y main position. A group holding neither gets
         // an empty list.
         if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)))
         {
            return new[] {SeriesDimensionType.Duration, SeriesDimensionType.Time, SeriesDimensionType.Revolutions, SeriesDimensionType.Pole};
         }
         if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)))
         {
            return new[] {SeriesDimensionType.Amplitude};
         }

         return new SeriesDimensionType[0];
      }

      public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
      {
         // Only the X main axis has a selectable dimension; the subarea argument is ignored, and
         // any other axis id throws.
         if (axisId != AxisId.CartesianX)
         {
            throw new NotSupportedException($"Only the X axis is configurable; {axisId} is not supported by this method.");
         }

         return this.XDimensionType;
      }

      #endregion

      #region Other methods

      public override void ApplyDefaultAxisSettings(Axis axis)
      {
         // Min and max stay linked for every axis type before the type-specific scale modes are
         // set.
         axis.MinMaxLinked = true;

         if (axis is WaveformXAxis)
         {
            // On a Pole base the EightRevolutions setting is replaced by Auto on both ends. Any
            // other case copies the waveform setting as it is.
            if (this.BaseDimensionType.Equals(SeriesDimensionType.Pole))
            {
               var waveformAxisRangeScaleMode = LantariaSingletonSettingsBase<WaveformPlotSettings>.Instance.AxisRangeScaleMode;
               if (waveformAxisRangeScaleMode.Equals(ScaleMode.EightRevolutions))
               {
                  axis.MinScaleMode = ScaleMode.Auto;
                  axis.MaxScaleMode = ScaleMode.Auto;

                  return;
               }
            }

            axis.MinScaleMode = LantariaSingletonSettingsBase<WaveformPlotSettings>.Instance.AxisRangeScaleMode;
            axis.MaxScaleMode = LantariaSingletonSettingsBase<WaveformPlotSettings>.Instance.AxisRangeScaleMode;
            return;
         }

         // Axes that are not waveform X axes use the general plot settings. Value axes also switch
         // between full-scale and engineering units according to QuantityAsFdr.
         axis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
         axis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;

         if (!(axis is ValueAxis valueAxis))
         {
            return;
         }

         valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
      }

      public float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset)
      {
         // Both the returned X offset and the synchronization index offset are always zero.
         synchronizationIndexOffset = 0f;

         return 0;
      }

      public override float GetValueOffset(ISeriesDimensionFloat dimension)
      {
         // Dimensions other than the X dimension get no offset. The X dimension goes through
         // GetWaveformXOffset, which returns zero.
         if (!dimension.DimensionType.Equals(this.XDimensionType))
         {
            return 0;
         }

         float synchronizationIndexOffset;
         return this.GetWaveformXOffset(dimension.DimensionType, dimension.Unit, out synchronizationIndexOffset);
      }

      /// <summary>
      /// Writes the baseline modes and the base plot model settings.
      /// </summary>
      public override void WriteXml(XmlWriter writer)
      {
         // Layout written: the plot model element carries both baseline modes as attributes, and a
         // Base child holds the base class XML.
         writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);

         writer.WriteAttributeString(XML_ATTRIBUTE_BASELINE_MODE, this._baselineMode);
         writer.WriteAttributeString(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE, this._previousBaselineMode);

         writer.WriteStartElement(XML_ELEMENT_BASE);
         base.WriteXml(writer);
         writer.WriteEndElement();

         writer.WriteEndElement();
      }

      /// <summary>
      /// Reads the baseline modes and the base plot model settings.
      /// </summary>
      public override void ReadXml(XmlReader reader)
      {
         // loop through section
         do
         {
            // Non-element nodes are skipped. Inside a do-while, continue jumps to the
            // reader.Read() condition, so the loop still moves forward.
            if (reader.NodeType != XmlNodeType.Element)
            {
               continue;
            }

            switch (reader.LocalName)
            {
               case XML_ELEMENT_PLOT_MODEL:
               {
                  var mode = reader.GetAttribute(XML_ATTRIBUTE_BASELINE_MODE);
                  if (!string.IsNullOrEmpty(mode))
                  {
                     // Fields are set directly, so reading raises no BaselineModeChanged event and
                     // no model notifications. Enum.Parse throws on a value it cannot map to
                     // BaselineMode.
                     this._baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), mode);
                  }

                  var previousMode = reader.GetAttribute(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE);
                  if (!string.IsNullOrEmpty(previousMode))
                  {
                     this._previousBaselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), previousMode);
                  }
                  continue;
               }
               case XML_ELEMENT_BASE:
               {
                  // The two Read calls move the subtree reader onto the Base element and then onto
                  // its first child, which is where base.ReadXml expects to begin. Disposing the
                  // subtree reader leaves the outer reader on Base's end element.
                  using var subReader = reader.ReadSubtree();
                  subReader.Read();
                  subReader.Read();

                  base.ReadXml(subReader);
                  continue;
               }
            }
         }
         while (reader.Read());

         // Runs after the whole section has been consumed, so it sees the restored modes and base
         // settings.
         this.Initialize();
      }

      protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
      {
         // Only Overlaid and Separated are handled; any other display mode throws.
         switch (displayMode)
         {
            case PlotDisplayMode.Overlaid:
               return new WaveformAxisSystemManager1PerCurve(this);

            case PlotDisplayMode.Separated:
               return new WaveformAxisSystemManagerOverlay(this);

            default:
               throw new NotSupportedException($"Unsupported {nameof(this.DisplayMode)}:{this.DisplayMode}");
         }
      }

      protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
      {
         base.HandleSeriesAdded(seriesList);

         // If a cursor type is selected but no cursor exists yet, for example because the plot had
         // no series, the first series added creates it.
         this.DataCursorLock.EnterUpgradeableReadLock();
         try
         {
            if (this.DataCursor == null && !this.DataCursorType.Equals(DataCursorType.NoDataCursor))
            {
               this.SetDataCursorType(this.DataCursorType);
            }
         }
         finally
         {
            this.DataCursorLock.ExitUpgradeableReadLock();
         }
      }

      protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
      {
         base.HandleSeriesRemoved(seriesList);

         // The cursor is dropped once the last series is gone. HandleSeriesAdded builds it again
         // later.
         if (this.Series.Count == 0)
         {
            this.RemoveDataCursor();
         }
      }

      protected override void HandleAllSeriesRemoved()
      {
         base.HandleAllSeriesRemoved();

         this.RemoveDataCursor();
      }

      protected override void HandleDataSettingModeChanged()
      {
         // Series take the new mode before the base class reacts to the change.
         this.Series.OfType<IDynamicTimeNavigableSeries>().ForEach(s => s.DataSettingMode = this.DataSettingMode);

         base.HandleDataSettingModeChanged();
      }

      protected override void HandleSetSpecificData(DateTime timestamp)
      {
         // The series are copied into an array first, so the list is not enumerated while each
         // series moves to the timestamp.
         this.Series.OfType<IDynamicTimeNavigableSeries>().ToArray().ForEach(s => s.SetDataItem(timestamp));

         base.HandleSetSpecificData(timestamp);
      }

      /// <summary>
      /// The split mode, the X dimension type and analysis-parameter support all feed the
      /// SupportsBaseline rule, so a change in any of them recomputes it.
      /// </summary>
      protected override void HandleSplitModeDescriptorChanged()
      {
         this.HandleSupportsBaselineChanged();
      }

      protected override void HandleXDimensionTypeChanged()
      {
         base.HandleXDimensionTypeChanged();

         this.HandleSupportsBaselineChanged();
      }

      protected override void HandleSupportAnalysisParametersChanged()
      {
         this.HandleSupportsBaselineChanged();
      }

      protected override void AddSharedAxis(Axis axis)
      {
         base.AddSharedAxis(axis);

         // Only an axis whose group holds the X main position is tracked. Others are added through
         // the base class only.
         if (!axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)))
         {
            return;
         }

         // The old axis is unsubscribed first, so only one X axis at a time calls
         // OnSharedXAxisRangeChanged.
         if (this._sharedXAxis != null)
         {
            this.UnregisterSharedXAxisEvents();
         }

         this._sharedXAxis = axis;
         this.RegisterSharedXAxisEvents();
      }

      /// <summary>
      /// Duration, Revolutions and Pole take part in zoom sync as base axes; Time and Amplitude are
      /// not registered here.
      /// </summary>
      private void RegisterZoomSyncSeriesDimensionTypes()
      {
         // register supported dimension types
         this.RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Duration, ZoomSyncAxisType.Base);
         this.RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Revolutions, ZoomSyncAxisType.Base);
         this.RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Pole, ZoomSyncAxisType.Base);
      }

      protected override void SetDataCursorType(DataCursorType dataCursorType)
      {
         // The base class records the type first; then the matching cursor object is removed or
         // built. Any other cursor type only reaches the base class.
         base.SetDataCursorType(dataCursorType);

         if (dataCursorType.Equals(DataCursorType.NoDataCursor))
         {
            this.RemoveDataCursor();
            return;
         }

         if (dataCursorType.Equals(DataCursorType.SingleDataCursor))
         {
            this.InitializeSingleDataCursor();
            return;
         }

         if (dataCursorType.Equals(DataCursorType.DualDataCursor))
         {
            this.InitializeDualDataCursor();
         }
      }

      protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
      {
         // Only the Y main group uses a custom auto-scale manager; the X group uses the default
         // one.
         return axisPositionGroup.Id == this._cartesianYMainAxisId;
      }

      private void HandleSupportsBaselineChanged()
      {
         // A baseline needs analysis parameters, a split mode that is either absent or allows
         // baselines, and an X dimension other than Time. The setter ignores values that do not
         // change.
         this.SupportsBaseline = this.SupportsAnalysisParameters && (this.SplitModeDescriptor == null || this.SplitModeDescriptor.SupportBaseline) && !Equals(this.XDimensionType, SeriesDimensionType.Time);
      }

      private void HandleBaselineSettingsChanged()
      {
         // Each curve in every axis system gets the model's mode, or Off while baselines are
         // unsupported.
         foreach (var curve in this.AllAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.Curves))
         {
            curve.BaselineMode = this.SupportsBaseline ? this.BaselineMode : BaselineMode.Off;
         }
      }

      private void PutCursorInXAxisRange(SingleDataCursor1Index cursor)
      {
         if (cursor == null)
         {
            throw new ArgumentNullException(nameof(cursor));
         }

         // An X axis that is neither a TimeAxis nor a ValueAxis, or no tracked X axis at all,
         // leaves the cursor where it is.
         if (this._sharedXAxis is TimeAxis timeAxis)
         {
            this.PutCursorInXTimeAxisRange(cursor, timeAxis);
         }
         else if (this._sharedXAxis is ValueAxis valueAxis)
         {
            this.PutCursorInXFloatAxisRange(cursor, valueAxis);
         }
      }

      private void PutCursorInXFloatAxisRange(SingleDataCursor1Index cursor, ValueAxis valueAxis)
      {
         // With an invalid range there is nothing to clamp against, so the cursor stays put.
         if (!valueAxis.Range.IsValid)
         {
            return;
         }

         if (!cursor.TryGetIndex(out var index))
         {
            // A cursor without a valid index moves to the start of the visible range.
            cursor.MoveToBeginningOfRange();
            return;
         }

         var series = cursor.Series;

         var seriesDimension = series[this.XDimensionType];
         if (seriesDimension == null)
         {
            return;
         }

         if (!((ISeries1Index)series).GetValue<float>(index, seriesDimension, out var x))
         {
            // If the X value cannot be read at the index, the cursor moves to the start of the
            // data, not the start of the range.
            cursor.MoveToBeginning();
            return;
         }

         if (valueAxis.Range.IsValueInRange(x))
         {
            return;
         }

         // Outside the range the cursor snaps to the nearest edge. With range 10 to 20, x = 5
         // moves it to the start of the range and x = 25 to the end.
         if (valueAxis.Range.Min > x)
         {
            cursor.MoveToBeginningOfRange();
            return;
         }

         if (valueAxis.Range.Max < x)
         {
            cursor.MoveToEndOfRange();
         }
      }

      /// <summary>
      /// Same steps as the float version, but for DateTime values on a time axis.
      /// </summary>
      private void PutCursorInXTimeAxisRange(SingleDataCursor1Index cursor, TimeAxis timeAxis)
      {
         if (!timeAxis.Range.IsValid)
         {
            return;
         }

         if (!cursor.TryGetIndex(out var index))
         {
            cursor.MoveToBeginningOfRange();
            return;
         }

         var series = cursor.Series;

         var seriesDimension = series[this.XDimensionType];
         if (seriesDimension == null)
         {
            return;
         }

         if (!((ISeries1Index)series).GetValue<DateTime>(index, seriesDimension, out var x))
         {
            cursor.MoveToBeginning();
            return;
         }

         if (timeAxis.Range.IsValueInRange(x))
         {
            return;
         }

         if (timeAxis.Range.Min > x)
         {
            cursor.MoveToBeginningOfRange();
            return;
         }

         if (timeAxis.Range.Max < x)
         {
            cursor.MoveToEndOfRange();
         }
      }

      private void PutCursorInXAxisRange(DualDataCursor1Index cursor)
      {
         if (cursor == null)
         {
            throw new ArgumentNullException(nameof(cursor));
         }

         // Each of the two cursors is clamped on its own, so both end up inside the visible X
         // range.
         this.PutCursorInXAxisRange(cursor.SingleDataCursorA);
         this.PutCursorInXAxisRange(cursor.SingleDataCursorB);
      }

      private void InitializeAxisPositionGroups()
      {
         // The X group gets false, true and the Y group true, false for the two flags; both use
         // the IDs set in the constructor.
         this.RegisterAxisPositionGroup(new AxisPositionGroup(this._cartesianXMainAxisId, new[] {new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)}, false, true));
         this.RegisterAxisPositionGroup(new AxisPositionGroup(this._cartesianYMainAxisId, new[] {new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)}, true, false));
      }

      private void InitializeSingleDataCursor()
      {
         this.DataCursorLock.EnterUpgradeableReadLock();
         try
         {
            // An existing single cursor is kept, and the method returns without raising any change
            // notifications.
            if (this.DataCursor is SingleDataCursor1Index)
            {
               return;
            }

            // Listeners are told before the old cursor is removed, and again after the lock is
            // released.
            this.NotifyBeforeDataCursorChanged();
            this.HandleBeforeDataCursorChanged();

            // remove existing data cursor
            if (this.DataCursor != null)
            {
               this.RemoveDataCursor();
            }

            // Uses the first one-index series that CanShowDataCursorForSeries accepts. If none
            // does, DataCursor stays null, but the change notifications still fire.
            var series = this.Series.OfType<ISeries1Index>().FirstOrDefault(this.CanShowDataCursorForSeries);

            if (series != null)
            {
               this.DataCursor = new SingleDataCursor1Index(this, series);
            }
         }
         finally
         {
            this.DataCursorLock.ExitUpgradeableReadLock();
         }

         this.HandleDataCursorChanged();
         this.NotifyDataCursorChanged();
      }

      private void InitializeDualDataCursor()
      {
         this.DataCursorLock.EnterUpgradeableReadLock();
         try
         {
            if (this.DataCursor is DualDataCursor1Index)
            {
               return;
            }

            this.NotifyBeforeDataCursorChanged();
            this.HandleBeforeDataCursorChanged();

            // remove existing data cursor
            if (this.DataCursor != null)
            {
               this.RemoveDataCursor();
            }

            var series = this.Series.OfType<ISeries1Index>().FirstOrDefault(this.CanShowDataCursorForSeries);

            // Unlike the single cursor, the dual cursor falls back to the first visible one-index
            // series.
            if (series == null)
            {
               series = this.Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);
            }

            if (series != null)
            {
               this.DataCursor = new DualDataCursor1Index(this, series);
            }
         }
         finally
         {
            this.DataCursorLock.ExitUpgradeableReadLock();
         }

         this.HandleDataCursorChanged();
         this.NotifyDataCursorChanged();
      }

      private void RegisterSharedXAxisEvents()
      {
         if(this._sharedXAxis == null)
         {
            return;
         }

         this._sharedXAxis.RangeChanged += this.OnSharedXAxisRangeChanged;
      }

      private void UnregisterSharedXAxisEvents()
      {
         if (this._sharedXAxis == null)
         {
            return;
         }

         this._sharedXAxis.RangeChanged -= this.OnSharedXAxisRangeChanged;
      }

      private void OnSharedXAxisRangeChanged(object sender, EventArgs e)
      {
         // Only single and dual one-index cursors are clamped; no cursor or any other type is
         // ignored.
         switch (this.DataCursor)
         {
            case SingleDataCursor1Index singleDataCursor1Index:
               this.PutCursorInXAxisRange(singleDataCursor1Index);
               break;
            case DualDataCursor1Index dualDataCursor1Index:
               this.PutCursorInXAxisRange(dualDataCursor1Index);
               break;
         }
      }

      private void NotifyBaselineModeChanged()
      {
         var handler = this.BaselineModeChanged;
         handler?.Invoke(this, EventArgs.Empty);
      }

      #endregion
   }
}
