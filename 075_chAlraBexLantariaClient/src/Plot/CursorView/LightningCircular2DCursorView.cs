/*
 * Draws and drives one data cursor on a LightningChart polar view: a dotted radial line at the
 * cursor's phase angle, a square tracker at the cursor series' amplitude, and a round marker for
 * each other curve at the same cursor index. Update reads the cursor index, reads phase and
 * amplitude from the dimensions, converts the phase to degrees through the angular axis adapter
 * and moves the annotations inside chart update blocks. Mouse move decides whether the pointer is
 * on the cursor line and sets the pointer icon; mouse down starts a tracking session, later moves
 * drag the data cursor once the pointer maps to a series index, and mouse up ends it. Dimension,
 * baseline and slow-roll changes call RefreshView, series visibility and colour changes restyle
 * the round markers, and Dispose removes the annotations and unhooks the dimension and axis-system
 * events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewPolar;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
   public abstract class LightningCircular2DCursorView : LightningSingleCursorViewBase
   {
      /// <summary>
      /// Radius in client pixels within which the pointer counts as on the cursor line;
      /// CalculateMouseNearCursor compares it squared against a squared distance.
      /// </summary>
      private const float NEAR_CURSOR_DISTANCE = 5f;
      private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningCircular2DCursorView));

      private readonly IValueDimension _amplitudeDimension;
      private readonly IValueDimension _phaseDimension;
      /// <summary>
      /// Dotted radial line showing the cursor angle; Update changes only its target angle and
      /// visibility.
      /// </summary>
      private AnnotationPolar _cursorAnnotation;
      /// <summary>
      /// 14 by 14 square placed at the cursor series' amplitude on the cursor angle.
      /// </summary>
      private AnnotationPolar _trackerAnnotation;
      private readonly ChartPolarAmplitudeAxis _chartPolarAmplitudeAxis;
      /// <summary>
      /// Set on a press near the cursor line and cleared on release; UpdateCursorIcon reads it so
      /// the move icon stays while dragging, even when the pointer leaves the line.
      /// </summary>
      private bool _isInPrimaryMouseTrackingSession;
      private bool _isMouseNearPrimaryCursor;
      /// <summary>
      /// One ellipse marker per other curve's series, created lazily in UpdateRoundAnnotation;
      /// entries own their annotation, which is disposed when the entry is removed.
      /// </summary>
      private readonly Dictionary<IDataSeries, AnnotationPolar> _chartSeriesRoundAnnotations;

      protected Circular2DChart Circular2DChart { get; }

      private LightningChart LightningChart
      {
         get { return Chart.ChartAdapter.GetLightningChart(); }
      }

      private AxisPolar AxisPolar
      {
         get { return _chartPolarAmplitudeAxis.AxisAdapter.GetLightningAxisPolar(); }
      }

      private AxisPolar LightningAngularAxis
      {
         // First polar axis of the view; its MaxAmplitude and InnerCircleRadiusPercentage size the
         // cursor line.
         get { return LightningChart.ViewPolar.Axes[0]; }
      }

      private SingleDataCursor1Index SingleDataCursor
      {
         get { return DataCursor as SingleDataCursor1Index; }
      }

      /// <summary>
      /// Kept apart from the session flag: a press only opens a session, and dragging moves the
      /// data cursor only after the pointer has reached a position that maps to a series index;
      /// cleared on release or when the pointer leaves the series range.
      /// </summary>
      private bool IsPrimaryMouseTrackingEnabled { get; set; }

      [Obsolete("This can be removed from the interface and implementation when the new Lightning cursor for polar is available.")]
      public override bool IsMouseNearPrimaryCursor
      {
         get { return _isMouseNearPrimaryCursor; }
      }

      public override bool IsInPrimaryMouseTrackingSession
      {
         get { return _isInPrimaryMouseTrackingSession; }
         set
         {
            // Skips redundant work, since every real change repaints the pointer icon.
            if (_isInPrimaryMouseTrackingSession == value)
               return;

            _isInPrimaryMouseTrackingSession = value;

            UpdateCursorIcon();
         }
      }

      protected LightningCircular2DCursorView(SingleDataCursor1Index dataCursor, IValueDimension amplitudeDimension, IValueDimension phaseDimension, Circular2DChart circular2DChart)
         : base(dataCursor, circular2DChart, amplitudeDimension.AxisSystemData)
      {
         _amplitudeDimension = amplitudeDimension ?? throw new ArgumentNullException(nameof(amplitudeDimension));
         _phaseDimension = phaseDimension ?? throw new ArgumentNullException(nameof(phaseDimension));
         Circular2DChart = circular2DChart;
         // Uses the radial axis bound to the amplitude dimension's value axis and falls back to
         // the first radial axis; First throws when the chart has no radial axes.
         _chartPolarAmplitudeAxis = circular2DChart.RadialChartAxes.FirstOrDefault(a => a.ValueAxis == amplitudeDimension.Axis)
                                    ?? circular2DChart.RadialChartAxes.First();
         _chartSeriesRoundAnnotations = new Dictionary<IDataSeries, AnnotationPolar>();

         // Update writes to both annotations, so they are created before events are registered and
         // the first refresh runs.
         InitializeCursorAnnotation(Color);
         RegisterEvents();
         RefreshView();
      }

      public override void Dispose()
      {
         // Any exception during teardown is logged and not rethrown, so disposing a view cannot
         // fail its caller.
         try
         {
            base.Dispose();

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
               LightningChart.ViewPolar.Annotations.Remove(_cursorAnnotation);
               LightningChart.ViewPolar.Annotations.Remove(_trackerAnnotation);
            });

            UnregisterDimensionChange();
            RemoveAllRoundAnnotations();
            UnsubscribeFromSystemAxisEvents();
         }
         catch (Exception exception)
         {
            _logger.Error(exception);
         }
      }

      protected override void Update()
      {
         // Nothing is drawn once the view is disposed or its series no longer belongs to the
         // owning cursor.
         if (IsDisposed || !DataCursor.Owner.DataCursorSeries.Contains(Series))
            return;

         double index;
         var indexMode = GetIndexForSeries1Index(out index);
         var angularAxisAdapter = (LightningPolarAngularCircular2DAxisAdapter)Circular2DChart.AngularChartAxis.AxisAdapter;
         float angle;
         // If the index is out of range or the angle cannot be read, the line and tracker keep
         // their last state; only the round markers are refreshed below.
         if (indexMode != IndexMode.OutOfRange && GetAngle(index, out angle))
         {
            // Dimension values are in the model's angle convention; LightningChart axis values
            // need degrees.
            var angleDouble = angularAxisAdapter.ConvertAngularModelValueToDegrees(angle);
            double trackerAmplitude;
            if (GetTrackerAmplitude(_phaseDimension, _amplitudeDimension, index, indexMode, angle, out trackerAmplitude))
            {
               InvokeInChartControlWithImmediateBeginEndUpdate(() =>
               {
                  _cursorAnnotation.Visible = true;
                  _cursorAnnotation.TargetAxisValues.Angle = angleDouble;
                  _trackerAnnotation.Visible = true;
                  // RotateAngle takes the absolute angle so the square turns with the radial line,
                  // while the location stays in axis degrees.
                  _trackerAnnotation.RotateAngle = angularAxisAdapter.GetAbsoluteAngle(angleDouble);
                  _trackerAnnotation.LocationAxisValues.Angle = angleDouble;
                  // The amplitude goes through InvertAmplitudeIfNeeded because the tracker is
                  // placed in the radial axis' own value space.
                  _trackerAnnotation.LocationAxisValues.Amplitude = ((LightningPolarAmplitudeCircular2DAxisAdapter)_chartPolarAmplitudeAxis.AxisAdapter).InvertAmplitudeIfNeeded(trackerAmplitude);
               });
            }
            else
            {
               // Without an amplitude the tracker has no position, so the line is hidden with it.
               InvokeInChartControlWithImmediateBeginEndUpdate(() =>
               {
                  _cursorAnnotation.Visible = false;
                  _trackerAnnotation.Visible = false;
               });
            }
         }

         UpdateAllRoundAnnotations();
      }

      protected override void RegisterEvents()
      {
         base.RegisterEvents();
         RegisterDimensionChange();
      }

      protected override void OnChartMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (IsDisposed)
            return;

         // A session starts only if the last mouse move found the pointer on the cursor line and
         // the press lies inside the chart bounds.
         if (IsMouseNearPrimaryCursor)
         {
            //we only do this if the click is on the lightning chart
            if (LightningChart.Bounds.Contains(e.X, e.Y) && !(new ToolActionBeginEventArgs(this).Cancel))
            {
               IsInPrimaryMouseTrackingSession = true;
            }
         }
      }

      protected override void OnChartMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (IsDisposed)
            return;

         // Release ends both the session and dragging; the session setter repaints the icon, which
         // drops back to normal unless the pointer is still near the line.
         IsInPrimaryMouseTrackingSession = false;
         IsPrimaryMouseTrackingEnabled = false;
      }

      protected override void HandleColorChange()
      {
         InvokeInChartControlWithBeginEndUpdate(UpdateMainCursorColors);
      }

      protected override void OnChartMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         // Leaving the chart or a disposed view clears the near state so the move icon is not left
         // on.
         if (IsDisposed || !LightningChart.Bounds.Contains(e.X, e.Y))
         {
            SetIsMouseNearPrimaryCursor(false);
            return;
         }

         // With no readable cursor angle there is no line to be near.
         float angleCursor;
         if (!GetAngle(out angleCursor))
         {
            SetIsMouseNearPrimaryCursor(false);
            return;
         }

         double amplitudeMouse, angleMouse;
         // The pointer is converted into amplitude and angle on the amplitude axis the cursor
         // uses, so both can be compared with data values.
         Circular2DChart.GetAmplitudeAndAngleFromClientCoordinates(_chartPolarAmplitudeAxis, e.X, e.Y, out amplitudeMouse, out angleMouse);

         SetIsMouseNearPrimaryCursor(CalculateMouseNearCursor(e, amplitudeMouse, angleCursor));

         // Dragging is switched on only when the pointer maps to a series index, so pressing on
         // the line outside the data does not move the cursor.
         if (_isInPrimaryMouseTrackingSession && !IsPrimaryMouseTrackingEnabled && IsAngleAndAmplitudeValuesInSeriesRange((float)angleMouse, (float)amplitudeMouse))
         {
            IsPrimaryMouseTrackingEnabled = true;
         }

         if (IsPrimaryMouseTrackingEnabled)
         {
            UpdateDataCursor(amplitudeMouse, angleMouse);
         }
      }

      protected override void HandleSeriesModified()
      {
         RefreshView();
      }

      protected bool GetAngle(double index, out float angle)
      {
         return GetAngle(_phaseDimension, index, out angle);
      }

      /// <summary>
      /// The series index is first mapped to an axis-system data index; in Deviation baseline mode
      /// the deviation value is read instead of the raw value. Any exception, including a null
      /// dimension, yields NaN and false.
      /// </summary>
      protected bool GetAngle(IValueDimension dimension, double index, out float angle)
      {
         try
         {
            var axisSystemDataIndex = dimension.AxisSystemData.GetAxisSystemDataIndex(index);
            if (dimension.AxisSystemData.BaselineMode.Equals(BaselineMode.Deviation))
               return dimension.GetBaselineDeviationValue(axisSystemDataIndex, out angle);
            return dimension.GetValue(axisSystemDataIndex, out angle);
         }
         catch
         {
            angle = float.NaN;
            return false;
         }
      }

      protected bool GetAmplitude(double index, out float amplitude)
      {
         return GetAmplitude(_amplitudeDimension, index, out amplitude);
      }

      /// <summary>
      /// Same lookup as the angle overload: axis-system index, deviation value in Deviation
      /// baseline mode, NaN and false on any exception.
      /// </summary>
      protected bool GetAmplitude(IValueDimension dimension, double index, out float amplitude)
      {
         try
         {
            var axisSystemDataIndex = dimension.AxisSystemData.GetAxisSystemDataIndex(index);
            if (dimension.AxisSystemData.BaselineMode.Equals(BaselineMode.Deviation))
               return dimension.GetBaselineDeviationValue(axisSystemDataIndex, out amplitude);
            return dimension.GetValue(axisSystemDataIndex, out amplitude);
         }
         catch
         {
            amplitude = float.NaN;
            return false;
         }
      }

      /// <summary>
      /// Returns the plain amplitude at the index; the angle, index mode and angle dimension are
      /// not used here and are passed for overrides.
      /// </summary>
      protected virtual bool GetTrackerAmplitude(IValueDimension angleDimension, IValueDimension amplitudeDimension, double index, IndexMode indexMode, double angle, out double trackerAmplitude)
      {
         float amplitude;
         var returnValue = GetAmplitude(amplitudeDimension, index, out amplitude);
         trackerAmplitude = amplitude;
         return returnValue;
      }

      /// <summary>
      /// Only the line and tracker follow the view colour; round markers take their series' colour.
      /// </summary>
      private void UpdateMainCursorColors()
      {
         _cursorAnnotation.ArrowLineStyle.Color = Color;
         _trackerAnnotation.BorderLineStyle.Color = Color;
      }

      private void SetIsMouseNearPrimaryCursor(bool value)
      {
         if (_isMouseNearPrimaryCursor == value) return;

         _isMouseNearPrimaryCursor = value;

         UpdateCursorIcon();
      }

      private void UpdateCursorIcon()
      {
         // The move icon shows while hovering near the line or during a session; otherwise the
         // chart may again change its pointer itself and the pointer is reset.
         var isMouseNearPrimaryCursor = IsMouseNearPrimaryCursor || _isInPrimaryMouseTrackingSession;

         if (isMouseNearPrimaryCursor)
         {
            InvokeInChartControlWithImmediateBeginEndUpdate(() =>
            {
               LightningChart.Options.AllowInternalCursorChange = false;
               LightningChart.Cursor = System.Windows.Forms.Cursors.SizeAll;
            });
         }
         else
         {
            InvokeInChartControlWithImmediateBeginEndUpdate(()=>
            {
               LightningChart.Options.AllowInternalCursorChange = true;
               LightningChart.ResetCursor();
            });
         }
      }

      /// <summary>
      /// Any change to unit, rectifier, angle convention or value mode of either dimension redraws;
      /// baseline and slow-roll events come only from the amplitude dimension's axis-system data.
      /// </summary>
      private void RegisterDimensionChange()
      {
         _amplitudeDimension.UnitChanged += OnDimensionChanged;
         _amplitudeDimension.RectifierChanged += OnDimensionChanged;
         _amplitudeDimension.AngleConventionChanged += OnDimensionChanged;
         _amplitudeDimension.ValueModeChanged += OnDimensionChanged;

         _phaseDimension.UnitChanged += OnDimensionChanged;
         _phaseDimension.RectifierChanged += OnDimensionChanged;
         _phaseDimension.AngleConventionChanged += OnDimensionChanged;
         _phaseDimension.ValueModeChanged += OnDimensionChanged;

         _amplitudeDimension.AxisSystemData.BaselineModeChanged += OnBaselineModeChanged;
         _amplitudeDimension.AxisSystemData.BaselineDataChanged += OnBaselineDataChanged;
         _amplitudeDimension.AxisSystemData.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
         _amplitudeDimension.AxisSystemData.SlowRollDataChanged += OnSlowRollDataChanged;
      }

      /// <summary>
      /// The null checks let teardown run even if a dimension field was never set.
      /// </summary>
      private void UnregisterDimensionChange()
      {
         if (_amplitudeDimension != null)
         {
            _amplitudeDimension.UnitChanged -= OnDimensionChanged;
            _amplitudeDimension.RectifierChanged -= OnDimensionChanged;
            _amplitudeDimension.AngleConventionChanged -= OnDimensionChanged;
            _amplitudeDimension.ValueModeChanged -= OnDimensionChanged;
            _amplitudeDimension.AxisSystemData.BaselineModeChanged -= OnBaselineModeChanged;
            _amplitudeDimension.AxisSystemData.BaselineDataChanged -= OnBaselineDataChanged;
            _amplitudeDimension.AxisSystemData.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
            _amplitudeDimension.AxisSystemData.SlowRollDataChanged -= OnSlowRollDataChanged;
         }

         if (_phaseDimension != null)
         {
            _phaseDimension.UnitChanged -= OnDimensionChanged;
            _phaseDimension.RectifierChanged -= OnDimensionChanged;
            _phaseDimension.AngleConventionChanged -= OnDimensionChanged;
            _phaseDimension.ValueModeChanged -= OnDimensionChanged;
         }
      }

      /// <summary>
      /// Angle at the cursor's current index for this view's series; an out-of-range index gives
      /// NaN and false.
      /// </summary>
      private bool GetAngle(out float angle)
      {
         double index;
         var indexMode = GetIndexForSeries1Index(out index);
         if (indexMode == IndexMode.OutOfRange)
         {
            angle = float.NaN;
            return false;
         }

         return GetAngle(index, out angle);
      }

      /// <summary>
      /// Projects a point on the cursor line at the pointer's own amplitude and measures the
      /// squared pixel distance to it. Example: offsets of 3 and 4 pixels give 9 + 16 = 25, not
      /// below 25, so not near; offsets of 3 and 3 give 18, which is near.
      /// </summary>
      private bool CalculateMouseNearCursor(System.Windows.Forms.MouseEventArgs mouseEventArgs, double amplitudeMouse, double angleCursor)
      {
         PointFloat cursorPoint;
         Circular2DChart.GetClientCoordinatesFromAmplitudeAndAngle(_chartPolarAmplitudeAxis, amplitudeMouse, angleCursor, out cursorPoint);

         var deltaValue = (mouseEventArgs.X - cursorPoint.X) * (mouseEventArgs.X - cursorPoint.X) + (mouseEventArgs.Y - cursorPoint.Y) * (mouseEventArgs.Y - cursorPoint.Y);

         return deltaValue < (NEAR_CURSOR_DISTANCE * NEAR_CURSOR_DISTANCE);
      }

      /// <summary>
      /// The line starts at a negative amplitude that scales with the inner circle percentage; with
      /// MaxAmplitude 10 and 20 percent it begins at -10 * 20 / 80 = -2.5 and ends at 10.
      /// </summary>
      private void InitializeCursorAnnotation(Color color)
      {
         _cursorAnnotation = new AnnotationPolar
         {
            AllowUserInteraction = false,
            ArrowStyleBegin = ArrowStyle.None,
            ArrowStyleEnd = ArrowStyle.None,
            ArrowLineStyle =
            {
               Color = color,
               Pattern = LinePattern.Dot,
               PatternScale = 7,
               Width = 1
            },
            Style = AnnotationStyle.GraduatedArrow,
            TextStyle =
            {
               Visible = false
            },
            LocationCoordinateSystem = CoordinateSystem.AxisValues,
            LocationAxisValues =
            {
               Angle = 0,
               Amplitude = -LightningAngularAxis.MaxAmplitude * LightningAngularAxis.InnerCircleRadiusPercentage / (100 - LightningAngularAxis.InnerCircleRadiusPercentage)
            },
            TargetAxisValues =
            {
               Angle = 0,
               Amplitude = LightningAngularAxis.MaxAmplitude
            }
         };

         // Square tracker, 14 by 14, created at angle and amplitude 0 and moved by Update.
         _trackerAnnotation = AnnotationHelper.CreateRectanglePolarAnnotation(color, 14, 14, 0, 0, LightningChart.ViewPolar, AxisPolar);

         // The annotations become visible to the chart only once added to the view's collection.
         InvokeInChartControlWithBeginEndUpdate(() =>
         {
            LightningChart.ViewPolar.Annotations.Add(_cursorAnnotation);
            LightningChart.ViewPolar.Annotations.Add(_trackerAnnotation);
         });
      }

      /// <summary>
      /// IsNotifyingModel is raised only around MoveToIndex so the move is marked as coming from
      /// this view. An out-of-range pointer stops dragging until the next press and redraws the
      /// current cursor state.
      /// </summary>
      private void UpdateDataCursor(double amplitude, double angle)
      {
         double index;
         var indexMode = GetSeriesIndexFromPhaseAndAmplitude(amplitude, angle, out index);
         if (indexMode != IndexMode.OutOfRange)
         {
            IsNotifyingModel = true;
            SingleDataCursor.MoveToIndex(index, true, true, false);
            IsNotifyingModel = false;
         }
         else
         {
            IsPrimaryMouseTrackingEnabled = false;
            RefreshView();
         }
      }

      /// <summary>
      /// Asks the cursor for the series index whose phase matches the pointer angle, with the
      /// pointer amplitude passed as the associated value.
      /// </summary>
      private IndexMode GetSeriesIndexFromPhaseAndAmplitude(double amplitude, double angle, out double index)
      {
         var parameters = new CursorDataPointValues(_phaseDimension.SeriesDimensionFloat)
         {
            CursorValueForReferenceDimension = (float)angle,
            AssociatedAmplitudeValue = (float)amplitude
         };

         return SingleDataCursor.TryGetSeriesIndex(parameters, out index);
      }

      private bool IsAngleAndAmplitudeValuesInSeriesRange(float angleValue, float amplitudeValue)
      {
         double index;
         return GetSeriesIndexFromPhaseAndAmplitude(amplitudeValue, angleValue, out index) != IndexMode.OutOfRange;
      }

      /// <summary>
      /// Single cursors give their index for the series, dual cursors their main index; a null
      /// cursor gives NaN and OutOfRange, and any other cursor type throws.
      /// </summary>
      private double GetMainCursorIndex(ISeries1Index series, out IndexMode indexMode)
      {
         var dataCursor = DataCursor;
         if (dataCursor is SingleDataCursor1Index singleDataCursor)
            return singleDataCursor.GetIndexForSeries(series, out indexMode);

         if (dataCursor is DualDataCursor1Index dualDataCursor1Index)
            return dualDataCursor1Index.GetIndexMainForSeries(series, out indexMode);

         if (dataCursor is null)
         {
            indexMode = IndexMode.OutOfRange;
            return double.NaN;
         }

         throw new InvalidOperationException();
      }

      /// <summary>
      /// Each curve of the axis system is handled, including the view's own, whose marker is
      /// removed there.
      /// </summary>
      private void UpdateAllRoundAnnotations()
      {
         foreach (var curve in Chart.AxisSystem.Curves)
         {
            UpdateRoundAnnotation(curve);
         }
      }

      /// <summary>
      /// The view's own series is shown by the square tracker, so any round marker for it is
      /// removed instead.
      /// </summary>
      private void UpdateRoundAnnotation(Curve curve)
      {
         var series1Index = (ISeries1Index)curve.DataSeries;
         var viewPolar = LightningChart.ViewPolar;
         if (series1Index.Equals(Series))
         {
            InvokeInChartControlWithBeginEndUpdate(() => { RemoveRoundAnnotation(series1Index, viewPolar); });
         }
         else
         {
            IndexMode indexMode;
            var index = GetMainCursorIndex(series1Index, out indexMode);

            // Out-of-range curves only hide an existing marker; no marker is created for them.
            if (indexMode == IndexMode.OutOfRange)
            {
               HideAnnotation(series1Index);
            }
            else
            {
               var dataCursorAxisSystemDimensions = curve.Dimensions
                                                         .OfType<IValueDimension>();

               var angularAxisAdapter = (LightningPolarAngularCircular2DAxisAdapter)Circular2DChart.AngularChartAxis.AxisAdapter;

               double angleDouble;
               // The curve's dimensions are matched to this view's by series dimension type; a
               // null match makes GetAngle return false through its catch, and the marker is
               // hidden.
               var angularDimension = dataCursorAxisSystemDimensions.FirstOrDefault(dimension => dimension.SeriesDimensionType.Equals(_phaseDimension.SeriesDimensionType));

               float angle;
               if (GetAngle(angularDimension, index, out angle))
               {
                  angleDouble = angularAxisAdapter.ConvertAngularModelValueToDegrees(angle);
                  var amplitudeDimension = dataCursorAxisSystemDimensions.FirstOrDefault(dimension => dimension.SeriesDimensionType.Equals(_amplitudeDimension.SeriesDimensionType));
                  double amplitude;
                  // In the base GetTrackerAmplitude a null amplitude dimension already returns
                  // false, so the marker is hidden.
                  if (GetTrackerAmplitude(angularDimension, amplitudeDimension, index, indexMode, angle, out amplitude) && amplitudeDimension != null)
                  {
                     // Each curve uses the radial axis of its own amplitude axis, so markers on
                     // different radial axes are scaled right.
                     var axisAdapter = (LightningPolarAmplitudeCircular2DAxisAdapter)Circular2DChart.RadialChartAxes.FirstOrDefault(a => a.ValueAxis == amplitudeDimension.Axis)?.AxisAdapter;

                     // If no radial axis matches, the marker is neither moved nor hidden.
                     if (axisAdapter != null)
                     {
                        InvokeInChartControlWithBeginEndUpdate(() =>
                        {
                           AnnotationPolar annotation;
                           // The marker is created and added to the view once per series; later
                           // updates only move it and sync visibility.
                           if (!_chartSeriesRoundAnnotations.TryGetValue(series1Index, out annotation))
                           {
                              var axisPolar = axisAdapter.GetLightningAxisPolar();
                              annotation = AnnotationHelper.CreateEllipsePolarAnnotation(series1Index.Color, 14, 14,
                                 index,
                                 amplitude, viewPolar, axisPolar);
                              _chartSeriesRoundAnnotations.Add(series1Index, annotation);
                              viewPolar.Annotations.Add(annotation);
                           }

                           annotation.Visible = series1Index.Visible;
                           annotation.RotateAngle = angularAxisAdapter.GetAbsoluteAngle(angleDouble);
                           annotation.LocationAxisValues = new PointPolar(angleDouble,
                              axisAdapter.InvertAmplitudeIfNeeded(amplitude));
                        });
                        // Unsubscribing first keeps one handler per series, however often this
                        // runs.
                        UnsubscribeFromSeriesEvents(series1Index);
                        SubscribeToSeriesEvents(series1Index);
                     }
                  }
                  else
                  {
                     HideAnnotation(series1Index);
                  }
               }
               else
                  HideAnnotation(series1Index);
            }
         }
      }

      private void SubscribeToSystemAxisEvents()
      {
         Chart.AxisSystem.CurvesAdded += OnAxisSystemCurvesAdded;
         Chart.AxisSystem.CurvesRemoved += OnAxisSystemCurvesRemoved;
      }

      private void UnsubscribeFromSystemAxisEvents()
      {
         Chart.AxisSystem.CurvesAdded -= OnAxisSystemCurvesAdded;
         Chart.AxisSystem.CurvesRemoved -= OnAxisSystemCurvesRemoved;
      }

      /// <summary>
      /// Markers of removed curves are taken off the view and disposed, and their dictionary
      /// entries dropped.
      /// </summary>
      private void OnAxisSystemCurvesRemoved(object sender, CurvesRemovedEventArgs e)
      {
         InvokeInChartControlWithBeginEndUpdate(() =>
         {
            var viewPolar = LightningChart.ViewPolar;
            foreach (var curve in e.Curves)
            {
               RemoveRoundAnnotation(curve.DataSeries, viewPolar);
            }
         });
      }

      private void OnAxisSystemCurvesAdded(object sender, CurvesAddedEventArgs e)
      {
         foreach (var curve in e.Curves)
         {
            UpdateRoundAnnotation(curve);
         }
      }

      /// <summary>
      /// Disposes the annotation but leaves the dictionary entry; callers remove or clear it.
      /// </summary>
      private void RemoveRoundAnnotation(IDataSeries series, ViewPolar viewPolar, AnnotationPolar annotation)
      {
         UnsubscribeFromSeriesEvents(series);
         viewPolar.Annotations.Remove(annotation);
         annotation.Dispose();
      }

      private void RemoveRoundAnnotation(IDataSeries series, ViewPolar viewPolar)
      {
         AnnotationPolar addedAnnotation;
         if (_chartSeriesRoundAnnotations.TryGetValue(series, out addedAnnotation))
         {
            RemoveRoundAnnotation(series, viewPolar, addedAnnotation);
            _chartSeriesRoundAnnotations.Remove(series);
         }
      }

      /// <summary>
      /// The loop does not change the dictionary, which is cleared only after it ends.
      /// </summary>
      private void RemoveAllRoundAnnotations()
      {
         InvokeInChartControlWithBeginEndUpdate(() =>
         {
            var viewPolar = LightningChart.ViewPolar;
            foreach (var keyValuePair in _chartSeriesRoundAnnotations)
            {
               var annotation = keyValuePair.Value;
               RemoveRoundAnnotation(keyValuePair.Key, viewPolar, annotation);
            }
         });
         _chartSeriesRoundAnnotations.Clear();
      }

      /// <summary>
      /// Only hides a marker that exists; no marker is created here.
      /// </summary>
      private void HideAnnotation(ISeries1Index series1Index)
      {
         AnnotationPolar annotation;
         if (_chartSeriesRoundAnnotations.TryGetValue(series1Index, out annotation))
            annotation.Visible = false;
      }

      private void OnDimensionChanged(object sender, System.EventArgs eventArgs)
      {
         RefreshView();
      }

      private void OnBaselineModeChanged(AxisSystemData sender, System.EventArgs args)
      {
         RefreshView();
      }

      private void OnBaselineDataChanged(AxisSystemData sender, System.EventArgs eventArgs)
      {
         RefreshView();
      }


      private void OnApplySlowRollCompensationChanged(AxisSystemData sender, System.EventArgs args)
      {
         RefreshView();
      }

      private void OnSlowRollDataChanged(AxisSystemData sender, System.EventArgs args)
      {
         RefreshView();
      }

      private void SubscribeToSeriesEvents(IDataSeries series)
      {
         series.VisibleStateChanged += OnSeriesVisibleStateChanged;
         series.ColorChanged += OnSeriesColorChanged;
      }

      private void UnsubscribeFromSeriesEvents(IDataSeries series)
      {
         series.VisibleStateChanged -= OnSeriesVisibleStateChanged;
         series.ColorChanged -= OnSeriesColorChanged;
      }

      /// <summary>
      /// Marker visibility follows the series' Visible flag; senders that are not ISeries1Index or
      /// have no marker are ignored.
      /// </summary>
      private void OnSeriesVisibleStateChanged(object sender, System.EventArgs args)
      {
         var item = (sender as ISeries1Index);

         AnnotationPolar annotation;
         if (item != null && _chartSeriesRoundAnnotations.TryGetValue(item, out annotation))
         {
            annotation.Visible = item.Visible;
         }
      }

      private void OnSeriesColorChanged(object sender, System.EventArgs args)
      {
         var series1Index = (sender as ISeries1Index);
         AnnotationPolar annotation;
         if (series1Index != null && _chartSeriesRoundAnnotations.TryGetValue(series1Index, out annotation))
         {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
               // Markers show the series colour on their border, so only the border is restyled.
               annotation.BorderLineStyle.Color = series1Index.Color;
            });
         }
      }
   }
}
