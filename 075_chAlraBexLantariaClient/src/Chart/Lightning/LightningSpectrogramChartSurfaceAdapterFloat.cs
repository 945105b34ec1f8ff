/*
 * Turns a jagged array of measured spectra into the column data of a LightningChart intensity grid
 * and keeps the chart in step with X-axis zooming. The first point's X value of each row is taken
 * as that spectrum's speed. The public SetAllValues caches the input. GetDisplayValueArray then
 * resamples it onto an even X grid over the zoomed range. The grid, the X and Z ranges and one
 * tick per spectrum are applied through ChartControl.Invoke, followed by a colour palette update.
 * The constructor subscribes to the plot model's axis view range event and Dispose unsubscribes; a
 * change on the X surface dimension redraws from the cached input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningSpectrogramChartSurfaceAdapterFloat : LightningSpectrogramChartSurfaceAdapter<float, float>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(
            "LightningSpectrogramChartSurfaceAdapter");

        private readonly SpectrogramChartSurfaceFloat _spectrogramChartSurfaceFloat;

        /// <summary>
        /// Last input passed to the public SetAllValues, kept together with _yRange and
        /// _yAxisDisplayScale so the axis range handler can redraw without new data; before the
        /// first call they hold null or default values.
        /// </summary>
        private Point3D<float, float, float>[][] _allValues;

        private IReadOnlyFloatRange _yRange;

        private AxisDisplayScale _yAxisDisplayScale;

        public LightningSpectrogramChartSurfaceAdapterFloat(SpectrogramChartSurfaceFloat spectrogramChartSurface)
            : base(spectrogramChartSurface)
        {
            _spectrogramChartSurfaceFloat = spectrogramChartSurface;
            // The handler stays subscribed for the adapter's lifetime; Dispose removes it again.
            RegisterRangeChangedEvents();
        }

        public override void InsertValuePair(int indexX, int indexZ, float xValue, float yValue, float zValue)
        {
        }

        public override void UpdateValuePair(int indexX, int indexZ, float xValue, float yValue, float zValue)
        {
        }

        /// <summary>
        /// Public callers pass doUpdateCache true; the view range handler passes false and
        /// re-renders the cached input for the new X zoom. Any exception while building or applying
        /// the data is logged and not rethrown, so it never reaches the caller or the event raiser.
        /// </summary>
        private void SetAllValues(Point3D<float, float, float>[][] allValues, IReadOnlyFloatRange yRange, AxisDisplayScale yAxisDisplayScale, bool doUpdateCache)
        {
            if (doUpdateCache)
            {
                _allValues = allValues;
                _yRange = yRange;
                _yAxisDisplayScale = yAxisDisplayScale;
            }

            // Without a chart control nothing is drawn, but the cache is already updated, so a
            // later range change can still render it.
            if (ChartControl != null)
            {
                try
                {
                    var valuesData = GetDisplayValueArray(allValues, yRange, out float xMin, out float xMax, out float zMin, out float zMax, out float yValueNoMeasurement, out float yValueAboveMax, out float yValueBelowMin);
                    // The first X value of every spectrum, not only the zoomed ones, becomes one
                    // tick on the secondary X axis.
                    var allMeasuredSpectraSpeedValues = allValues.Select(r => r.First().XValue).ToList();

                    ChartControl.Invoke(new Action(() =>
                    {
                        // The finally makes EndUpdate run even when one of the setters between the
                        // update calls throws.
                        LightningChart.BeginUpdate();

                        try
                        {
                            LightningIntensityGridSeries.SetRangesXY(xMin, xMax, zMin, zMax);
                            LightningIntensityGridSeries.SetValuesData(valuesData);
                            SetSpectraMeasurementSpeedValues(allMeasuredSpectraSpeedValues);
                        }
                        finally
                        {
                            LightningChart.EndUpdate();
                        }
                    }));

                    // An invalid y range resets the palette; otherwise the palette spans yRange
                    // and receives the same three special values that GetDisplayValueArray wrote
                    // into the grid.
                    if (!yRange.IsValid)
                    {
                        ResetColorPalette();
                    }
                    else
                    {
                        RefreshColorPalette(yRange.Min, yRange.Max, yAxisDisplayScale, yValueNoMeasurement, yValueAboveMax, yValueBelowMin);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Set all values failed!");
                }
            }
        }

        public override void SetAllValues(Point3D<float, float, float>[][] allValues, IReadOnlyFloatRange yRange, AxisDisplayScale yAxisDisplayScale)
        {
            SetAllValues(allValues, yRange, yAxisDisplayScale, true);
        }

        public override void Dispose()
        {
            // Removing the handler before base disposal keeps the plot model from calling back
            // into a disposed adapter.
            UnregisterRangeChangedEvents();
            base.Dispose();
        }

        /// <summary>
        /// Returns one double array per grid column along X, each holding one display value per
        /// point of a spectrum, and reports the X span and Z span through the out parameters.
        /// </summary>
        private double[][] GetDisplayValueArray(IReadOnlyCollection<Point3D<float, float, float>[]> allValues, IReadOnlyFloatRange yRange, out float xMin, out float xMax, out float zMin, out float zMax, out float yValueNoMeasurement, out float yValueAboveMax, out float yValueBelowMin)
        {
            xMin = 0;
            xMax = 0;
            zMin = float.NaN;
            zMax = float.NaN;

            // The step is a twentieth of the y range: with yRange 0..100 it is 5, so no
            // measurement, above max and below min become -5, -10 and -15, and their grid heights
            // -7.5, -12.5 and -17.5.
            var axisHeightY = yRange.Max - yRange.Min;
            var axisStepY = axisHeightY / 20;

            // So that a filled 3dsurface series is created it is necessary that the 3d display values are not
            // Found on the range border or outside of the range
            yValueNoMeasurement = yRange.Min - (1 * axisStepY);
            yValueAboveMax = yRange.Min - (2 * axisStepY);
            yValueBelowMin = yRange.Min - (3 * axisStepY);

            // Make sure that a grid value is always drawn, even if only one special grid value is shown
            var gridHeightNoMeasurement = (float)(yValueNoMeasurement - 0.5 * axisStepY);
            var gridHeightAboveMax = (float)(yValueAboveMax - 0.5 * axisStepY);
            var gridHeightBelowMin = (float)(yValueBelowMin - 0.5 * axisStepY);

            // Null, empty or all-empty input yields zero columns with X span 0..0 and Z span NaN;
            // the special y values are still set for the palette.
            if (allValues == null || !allValues.Any() || !allValues.Any(v => v.Length > 0))
            {
                return new double[0][];
            }

            var allMeasuredSpectraSpeedValues = allValues.Select(v => v.Select(v2 => v2.XValue).First()).ToList();
            // The zoom range of the X value axis is used when valid, otherwise the axis' full
            // range.
            var floatRange = _spectrogramChartSurfaceFloat.XSurfaceDimension.ValueAxis.ZoomRange.IsValid ? _spectrogramChartSurfaceFloat.XSurfaceDimension.ValueAxis.ZoomRange : _spectrogramChartSurfaceFloat.XSurfaceDimension.ValueAxis.Range;
            // The bounds widen to the nearest spectra outside the view: speeds 10, 20, 30, 40 with
            // a view of 15..35 give 10 and 40; if no speed lies at or beyond a bound, the smallest
            // or largest speed is used.
            var xMinZoomed = allMeasuredSpectraSpeedValues.Where(t => t <= floatRange.Min).DefaultIfEmpty(allMeasuredSpectraSpeedValues.Min()).Max();
            var xMaxZoomed = allMeasuredSpectraSpeedValues.Where(t => floatRange.Max <= t).DefaultIfEmpty(allMeasuredSpectraSpeedValues.Max()).Min();

            // The common divisor of all speeds becomes the column step, so each measured speed
            // falls on a column: speeds 10, 20, 30, 40 give a step of 10 and, over 10..40, xCount
            // = 30 / 10 + 1 = 4.
            var xRes = ComputeXResolution(allMeasuredSpectraSpeedValues);

            // Limit the number of spectrograms
            var xCount = (int)Math.Round((xMaxZoomed - xMinZoomed) / xRes) + 1;

            // Divides the MAX_NUMBER_OF_POINTS_IN_SPECTROGRAM by the height (the number of values in all band measurements)
            // Tells the maximum number of spectrograms that are displayed so that the display is responsive 
            var maxNrOfSpectrograms = MAX_NUMBER_OF_POINTS_IN_SPECTROGRAM / allValues.First().Length;
            // The column cap is the point limit divided by the first spectrum's length; above it
            // the step is stretched so the cap still spans the whole range, e.g. a cap of 3 over
            // 10..40 gives a step of 30 / 2 = 15.
            if (xCount > maxNrOfSpectrograms)
            {
                // Changes the Resolution so that the number whole Spectrogram area is displayed even if xCount would be above the maximum number that can be displayed
                var newXresoultion = (xMaxZoomed - xMinZoomed) / (maxNrOfSpectrograms - 1);
                _logger.Debug($"xCount: {maxNrOfSpectrograms}, xres: {newXresoultion}, xCount: {xCount}, xres: {xRes}");
                xCount = maxNrOfSpectrograms;
                xRes = newXresoultion;
            }

            var yCount = allValues.First().Length;

            // Calculate min and max of allMeasuredSpectraValues allValues Range
            var isYValueRangeMinMaxValid = false;
            // The flag is true only when the smallest and largest non-NaN y values both lie inside
            // yRange; it is passed unchanged to GetDisplayYValue for every point.
            var allMeasuredSpectraValues = allValues.SelectMany(v => v.Select(v2 => v2.YValue).Where(v2 => !float.IsNaN(v2))).ToList();
            if (allMeasuredSpectraValues.Any())
            {
                var min = allMeasuredSpectraValues.Min();
                var max = allMeasuredSpectraValues.Max();

                isYValueRangeMinMaxValid = yRange.IsValueInRange(min) && yRange.IsValueInRange(max);
            }

            var valuesData = new double[xCount][];

            // Drawing starts at the spectrum whose speed equals xMinZoomed, which always comes
            // from the speed list; Math.Max keeps the index from being -1.
            var measurementIndex = Math.Max(0, allMeasuredSpectraSpeedValues.IndexOf(xMinZoomed));
            var indexMeasurements = allValues.ElementAt(measurementIndex);
            var yValues = new double[yCount];

            var xFloat = xMinZoomed;

            for (var measurementIndexX = 0; measurementIndexX < valuesData.Length; measurementIndexX++)
            {
                // Each column at xFloat shows the last spectrum whose speed is at or below xFloat,
                // and the while loop skips spectra between two columns. Columns up to the next
                // spectrum reuse the same yValues array instance: with speeds 10 and 30 and a step
                // of 10, columns 10 and 20 share spectrum 0's array and column 30 gets a new one.
                var isNewIndex = false;

                // Check if a next spectrogram exists
                if (allValues.Count > measurementIndex + 1 && xFloat >= allValues.ElementAt(measurementIndex + 1).First().XValue)
                {
                    measurementIndex++;
                    while (allValues.Count > measurementIndex + 1 && xFloat >= allValues.ElementAt(measurementIndex + 1).First().XValue)
                    {
                        measurementIndex++;
                    }
                    indexMeasurements = allValues.ElementAt(measurementIndex);
                    isNewIndex = true;
                    yValues = new double[yCount];
                }
                else if (measurementIndexX == 0)
                {
                    // The first column always fills its values, even when no advance happened.
                    isNewIndex = true;
                }

                // Get the currently active measurement
                valuesData[measurementIndexX] = yValues;

                // In case a new index was selected, recalculate the yValues for the measurement value
                if (isNewIndex)
                {
                    for (var indexY = 0; indexY < yCount; indexY++)
                    {
                        var floatYValue = indexMeasurements.ElementAt(indexY).YValue;
                        var value = GetDisplayYValue(floatYValue, yRange, gridHeightNoMeasurement, gridHeightAboveMax, gridHeightBelowMin, isYValueRangeMinMaxValid);
                        yValues[indexY] = value;
                    }
                }

                // X moves forward by repeated float addition of the step.
                xFloat += xRes;
            }

            xMin = xMinZoomed;
            xMax = xMaxZoomed;

            // The Z span covers every spectrum, not only the zoomed columns, and NaN values are
            // left out of zMin.
            var validZValues = allValues
                .SelectMany(v => v.Select(v2 => v2.ZValue))
                .Distinct()
                .ToList();

            zMin = validZValues.Where(v => !float.IsNaN(v)).Min();
            zMax = validZValues.Max();

            return valuesData;
        }

        /// <summary>
        /// Replaces all custom ticks of the secondary X axis with one unlabelled tick per spectrum
        /// speed, drawn in the spectrogram marker colour from the settings.
        /// </summary>
        private void SetSpectraMeasurementSpeedValues(IEnumerable<float> measurementSpeeds)
        {
            // Set the x axis ticks 
            InvokeIfRequired(() =>
            {
                LightningChart.BeginUpdate();
                try
                {
                    SecondaryXAxis.CustomTicks.Clear();
                    foreach (var measurementSpeed in measurementSpeeds)
                    {
                        SecondaryXAxis.CustomTicks.Add(new CustomAxisTick(SecondaryXAxis, measurementSpeed, string.Empty, 7, true, LigthningChartSettings.Default.SpectrogramSpectrumMarkerColor, CustomTickStyle.Tick));
                    }

                    SecondaryXAxis.InvalidateCustomTicks();
                }
                finally
                {
                    LightningChart.EndUpdate();
                }
            });
        }

        /// <summary>
        /// Calculates the greatest common divisor of all measured spectra speed values
        /// </summary>
        private static float ComputeXResolution(IEnumerable<float> speedValues)
        {
            // Aggregate throws on an empty sequence; GetDisplayValueArray calls this only after
            // its empty-input check.
            return speedValues.Aggregate(GreatestCommonDivisor);
        }

        /// <summary>
        /// Euclid's algorithm on floats, stopping once the remainder drops below 0.001: for 0.5 and
        /// 1.25 the pairs run (1.25, 0.5), (0.5, 0.25), (0.25, 0), giving 0.25.
        /// </summary>
        private static float GreatestCommonDivisor(float x, float y)
        {
            while (true)
            {
                if (Math.Abs(y) < .001)
                {
                    return x;
                }
                else
                {
                    var temp = x;
                    x = y;
                    y = temp % y;
                }
            }
        }

        private void HandleXAxisViewRangeChanged()
        {
            SetAllValues(_allValues, _yRange, _yAxisDisplayScale, false);
        }

        private void RegisterRangeChangedEvents()
        {
            ChartSurface.Chart.AxisSystem.PlotModel.AxisViewRangeChanged += OnAxisViewRangeChanged;
        }

        private void UnregisterRangeChangedEvents()
        {
            ChartSurface.Chart.AxisSystem.PlotModel.AxisViewRangeChanged -= OnAxisViewRangeChanged;
        }

        private void OnAxisViewRangeChanged(PlotModel sender, ZoomSyncEventArgs args)
        {
            // Only view changes on an axis with the same dimension type as the X surface dimension
            // trigger a redraw; all others are ignored.
            if (args.Axis.SeriesDimensionType.Equals(_spectrogramChartSurfaceFloat.XSurfaceDimension.SeriesDimension.DimensionType))
            {
                HandleXAxisViewRangeChanged();
            }
        }
    }
}
