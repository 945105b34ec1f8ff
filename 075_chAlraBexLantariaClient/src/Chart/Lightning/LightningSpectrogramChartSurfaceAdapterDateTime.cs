using System;
using System.Collections.Generic;
using System.Linq;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
	public class LightningSpectrogramChartSurfaceAdapterDateTime :
		LightningSpectrogramChartSurfaceAdapter<DateTime, float>
	{
		public LightningSpectrogramChartSurfaceAdapterDateTime(SpectrogramChartSurfaceDateTime spectrogramChartSurface)
			: base(spectrogramChartSurface)
		{
			_spectrogramChartSurfaceDateTime = spectrogramChartSurface;
			RegisterRangeChangedEvents();
		}

		/// <summary>
		/// Spectra to be inserted at the position which is defined by indices.
		/// </summary>
		/// <param name="indexX">Index of data. After insert, this is the index of the inserted value.</param>
		/// <param name="indexZ">Index of the spectrum</param>
		/// <param name="xValue">Horiziontal value</param>
		/// <param name="yValue">Vertical value</param>
		/// <param name="zValue">Third dimension value (color-coded).</param>
		public override void InsertValuePair(
			int indexX,
			int indexZ,
			DateTime xValue,
			float yValue,
			float zValue)
		{
			// currently not supported
		}

		/// <summary>
		/// Changes the spectrum pointed at index.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <param name="xValue"></param>
		/// <param name="yValue"></param>
		/// <param name="zValue"></param>
		public override void UpdateValuePair(
			int indexX,
			int indexZ,
			DateTime xValue,
			float yValue,
			float zValue)
		{
			// currently not supported
		}

		/// <summary>
		/// Sets all new execution time values and their corresponding unit quantity values.
		/// </summary>
		/// <param name="allValues">Execution time values and their corresponding unit quantity values.</param>
		/// <param name="yRange">Valid display range for Y.</param>
		/// <param name="yAxisDisplayScale">Y Axis display scale.</param>
		public override void
			SetAllValues(
				Point3D<DateTime, float, float>[][] allValues,
				IReadOnlyFloatRange yRange,
				AxisDisplayScale yAxisDisplayScale)
		{
			SetAllValues(allValues, yRange, yAxisDisplayScale, true);
		}

		public override void Dispose()
		{
			UnregisterRangeChangedEvents();
			base.Dispose();
		}

		private void SetAllValues(
			Point3D<DateTime, float, float>[][] allValues,
			IReadOnlyFloatRange yRange,
			AxisDisplayScale yAxisDisplayScale,
			bool doUpdateCache)
		{
			// update cache
			if (doUpdateCache)
			{
				// The cache is written only on a fresh data set, so zoom-triggered redraws replay
				// the last data and ranges instead of replacing them.
				_allValues = allValues;
				_yRange = yRange;
				_yAxisDisplayScale = yAxisDisplayScale;
			}

			//fix exception : Unable to get the height of the image
			if (ChartControl == null)
			{
				return;
			}

			try
			{
				DateTime xMin, xMax;
				float zMin, zMax, yValueNoMeasurement, yValueAboveMax, yValueBelowMin;

				double[][] valuesData = GetDisplayValueArray(allValues, yRange, out xMin, out xMax,
					out zMin, out zMax, out yValueNoMeasurement,
					out yValueAboveMax, out yValueBelowMin);
				// Each spectrum is marked by the time of its first point; an empty spectrum here
				// throws and is caught below.
				IEnumerable<DateTime> allMeasuredSpectraTimeValues =
					allValues.Select(r => r.First().XValue).ToList();

				void UiUpdate()
				{
					LightningChart.BeginUpdate();
					try
					{
						// update spectrogram scale
						double xMinInOADate = XAxis.DateTimeToAxisValue(xMin);
						double xMaxInOADate = XAxis.DateTimeToAxisValue(xMax);
						double zMinInDecibels = zMin;
						double zMaxInDecibels = zMax;

						//dimensions (allways in OA DateTime from / to)
						LightningIntensityGridSeries.SetRangesXY(
							xMinInOADate,
							xMaxInOADate,
							zMinInDecibels,
							zMaxInDecibels);

						LightningIntensityGridSeries.SetValuesData(valuesData, IntensityGridValuesDataOrder.YSeries_ZLowToHigh_XLeftToRight);
						SetSpectraMeasurementTimeValues(allMeasuredSpectraTimeValues);
					}
					finally
					{
						LightningChart.EndUpdate();
					}
				}

				// Both the grid and the tick update run on the UI thread inside one
				// Begin/EndUpdate pair so the chart redraws once.
				InvokeIfRequired(UiUpdate);

				// An invalid Y range has no bounds to build a palette from, so the palette falls
				// back to its default.
				if (!yRange.IsValid)
				{
					ResetColorPalette();
				}
				else
				{
					RefreshColorPalette(yRange.Min, yRange.Max, yAxisDisplayScale,
						yValueNoMeasurement, yValueAboveMax, yValueBelowMin);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, $"Could not successfully set all new values.");
			}
		}

		private void SetSpectraMeasurementTimeValues(IEnumerable<DateTime> measurementTimes)
		{
			void UiUpdate()
			{
				LightningChart.BeginUpdate();
				try
				{
					SecondaryXAxis.CustomTicks.Clear();

					foreach (DateTime measurementTime in measurementTimes)
					{
						// The ticks use the same axis value conversion as the grid range, so
						// markers line up with the spectrum columns.
						SecondaryXAxis.CustomTicks.Add(new CustomAxisTick(SecondaryXAxis, XAxis.DateTimeToAxisValue(measurementTime), string.Empty, 7, true, LigthningChartSettings.Default.SpectrogramSpectrumMarkerColor, CustomTickStyle.NoLine));
					}

					SecondaryXAxis.InvalidateCustomTicks();
				}
				finally
				{
					LightningChart.EndUpdate();
				}
			}

			InvokeIfRequired(UiUpdate);
		}

		private double[][] GetDisplayValueArray(
			Point3D<DateTime, float, float>[][] allValues,
			IReadOnlyFloatRange yRange,
			out DateTime xMin,
			out DateTime xMax,
			out float zMin,
			out float zMax,
			out float yValueNoMeasurement,
			out float yValueAboveMax,
			out float yValueBelowMin)
		{
			xMin = default(DateTime);
			xMax = default(DateTime);
			zMin = float.NaN;
			zMax = float.NaN;

			// The three marker values sit below the range minimum in steps of one twentieth of the
			// span, so they never collide with real data; for a range 0..100 they are -5, -10 and
			// -15.
			float yDelta = (yRange.Max - yRange.Min) / 20;
			yValueNoMeasurement = yRange.Min - 1 * yDelta;
			yValueAboveMax = yRange.Min - 2 * yDelta;
			yValueBelowMin = yRange.Min - 3 * yDelta;

			if (allValues == null || !allValues.Any() || !allValues.Any(v => v.Length != 0))
			{
				return new double[0][];
			}

			// The line count is taken from the first spectrum only, so every spectrum must have at
			// least this many points or the column loop reads past its end.
			int numberOfLines = allValues.First().Length;

			List<DateTime> allMeasuredSpectraTimeValues = allValues.Select(v => v.Select(v2 => v2.XValue).First()).ToList();

			TimeAxis timeAxis = _spectrogramChartSurfaceDateTime.XSurfaceDimension.TimeAxis;
			IReadOnlyTimeRange timeRange = timeAxis.ZoomRange.IsValid ? timeAxis.ZoomRange : timeAxis.Range;

			//Cut of values before zoom
			IEnumerable<DateTime> allMeasuredSpectraTimeValuesBeforeZoom = allMeasuredSpectraTimeValues.Where(t => t <= timeRange.Min);
			// The window is widened to the last spectrum at or before the zoom start, so the
			// leftmost visible columns still show the spectrum that was active there instead of
			// being blank.
			DateTime firstTimestamp = allMeasuredSpectraTimeValuesBeforeZoom.Any() ? allMeasuredSpectraTimeValuesBeforeZoom.Max() : allMeasuredSpectraTimeValues.Min();

			//Cut of values after zoom
			IEnumerable<DateTime> allMeasuredSpectraTimeValuesAfterZoom = allMeasuredSpectraTimeValues.Where(t => t >= timeRange.Max);
			// Likewise the window ends at the first spectrum at or after the zoom end; if none
			// lies past it, the last measured spectrum closes the window.
			DateTime lastTimestamp = allMeasuredSpectraTimeValuesAfterZoom.Any() ? allMeasuredSpectraTimeValuesAfterZoom.Min() : allMeasuredSpectraTimeValues.Max();

			//Compute optimal resolution for all measuremnt timestamps between fisrt and last tiemstamp 
			TimeSpan resolution = ComputeXResolution(allMeasuredSpectraTimeValues, firstTimestamp, lastTimestamp);
			int count = (int)Math.Min((lastTimestamp - firstTimestamp).Ticks / resolution.Ticks, int.MaxValue);

			// The point budget is shared across all spectrum lines, so spectra with more lines get
			// fewer time rows; the constant must be at least the line count or this becomes zero.
			int maxNumberOfPoints = MAX_NUMBER_OF_POINTS_IN_SPECTROGRAM / numberOfLines;

			//Drawn optimized number of points in the spectrogram
			if (count > maxNumberOfPoints)
			{
				// When capped, rows are spaced evenly over the window and no longer align with
				// measurement times exactly; a spectrum then starts on the first row at or after
				// its time.
				TimeSpan interpolSpace = TimeSpan.FromTicks((lastTimestamp.Ticks - firstTimestamp.Ticks) / maxNumberOfPoints);
				_logger.Debug($"Spectrogram new resolution for all points between first and last timestamp. New resolution: {maxNumberOfPoints}, Interpolation space : {interpolSpace.TotalMilliseconds} (in ms), count: {count}, original resolution: {resolution.TotalMilliseconds} (in ms)");
				count = maxNumberOfPoints;
				resolution = interpolSpace;
			}

			bool autoCompress = false;
			IEnumerable<float> yValues = allValues.SelectMany(v => v.Select(v2 => v2.YValue).Where(v2 => !float.IsNaN(v2))).ToList();
			if (yValues.Any())
			{
				float yValuesMin = yValues.Min();
				float yValuesMax = yValues.Max();
				// Compression is switched on only when every non-NaN Y value lies inside the
				// display range.
				autoCompress = yRange.IsValueInRange(yValuesMin) && yRange.IsValueInRange(yValuesMax);
			}

			// We need a valuesData dimension of : Row = Number of Spectra for all time range,
			//                                     Column = Spectrum lines
			double[][] valuesData = new double[count + 1][];
			Point3D<DateTime, float, float>[] currentMeasurement = allValues.First(s => s.First().XValue >= firstTimestamp);
			int currentMeasurementIndex = allValues.FindIndex(currentMeasurement.Equals);
			double[] currentSpectrum = new double[numberOfLines];
			DateTime currentTimestamp = firstTimestamp;
			for (int row = 0; row <= count; row++)
			{
				bool updateSpectrumColumn;

				//We go to the next measurement
				if (allValues.Length > currentMeasurementIndex + 1 && currentTimestamp >= allValues.ElementAt(currentMeasurementIndex + 1).First().XValue)
				{
					++currentMeasurementIndex;
					while (allValues.Length > currentMeasurementIndex + 1 && currentTimestamp >= allValues.ElementAt(currentMeasurementIndex + 1).First().XValue)
					{
						++currentMeasurementIndex;
					}
					currentMeasurement = allValues.ElementAt(currentMeasurementIndex);

					updateSpectrumColumn = true;
					// A new array is allocated per spectrum because rows share the array by
					// reference; reusing one array would overwrite every earlier row.
					currentSpectrum = new double[numberOfLines];
				}
				else
				{
					// The first row must always be filled, since the starting spectrum was picked
					// before the loop and no switch happens on it.
					updateSpectrumColumn = row == 0;
				}

				//Row contain reference to current column spectrum
				valuesData[row] = currentSpectrum;

				//Update current spectrum coulmn
				if (updateSpectrumColumn)
				{
					for (int column = 0; column < numberOfLines; column++)
					{
						float displayYValue = GetDisplayYValue(currentMeasurement[column].YValue,
							yRange, yValueNoMeasurement, yValueAboveMax, yValueBelowMin, autoCompress);
						currentSpectrum[column] = displayYValue;
					}
				}

				currentTimestamp = currentTimestamp + resolution;
			}

			IEnumerable<float> zValues = allValues.SelectMany(v => v.Select(v2 => v2.ZValue)).Distinct().ToList();

			xMin = firstTimestamp;
			xMax = lastTimestamp;
			zMin = zValues.Where(v => !float.IsNaN(v)).Min(); // ignore NaNs,
			// NaNs are not filtered here, so a NaN Z value yields NaN as the maximum.
			zMax = zValues.Max(); // keep NaNs checking actual value (with ToList() before)
			return valuesData;
		}

		//Compute common resolution of all timestamps
		private static TimeSpan ComputeXResolution(IEnumerable<DateTime> timestamps, DateTime minTimestamp, DateTime maxTimestamp)
		{
			// Both empty cases throw rather than return zero, because a zero step would divide by
			// zero when computing the row count.
			if (!timestamps.Any())
			{
				throw new NotSupportedException(
					$"! Cannot compute a resolution because the timestamps list is empty");
			}

			List<DateTime> timestamps2 = timestamps.Where(ts => ts >= minTimestamp && ts <= maxTimestamp).ToList();
			if (!timestamps2.Any())
			{
				throw new NotSupportedException(
					$"! Cannot compute a resolution because the timestamps list contains 0 elements inside the current time range");
			}

			// Folding GCD over the tick offsets from the first timestamp gives the largest step that
			// lands on every measurement time exactly, so each spectrum starts on a row boundary;
			// for times 10:00, 10:10 and 10:25 the step is five minutes.
			return
				TimeSpan.FromTicks(Math.Max(1,
					timestamps2.Select(ts => ts.Ticks - minTimestamp.Ticks).Aggregate((x, y) => GreatestCommonDivisor(x, y))));
		}

		private static long GreatestCommonDivisor(long x, long y)
		{
			// Recursion depth stays small, since Euclid's algorithm needs only a few steps even
			// for tick counts.
			return y == 0 ? x : GreatestCommonDivisor(y, x % y);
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
			// Must mirror the constructor registration, otherwise the plot model keeps this
			// adapter alive after disposal.
			ChartSurface.Chart.AxisSystem.PlotModel.AxisViewRangeChanged -= OnAxisViewRangeChanged;
		}

		#region Eventhandler

		private void OnAxisViewRangeChanged(object sender, ZoomSyncEventArgs args)
		{
			// Only zooms on this chart's time dimension trigger a rebuild; zooms on other axes
			// leave the grid as is.
			if (Equals(args.Axis.SeriesDimensionType, _spectrogramChartSurfaceDateTime.XSurfaceDimension.SeriesDimension.DimensionType))
			{
				HandleXAxisViewRangeChanged();
			}
		}

		#endregion Eventhandler

		#region Private fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningSpectrogramChartSurfaceAdapterDateTime));

		private readonly SpectrogramChartSurfaceDateTime _spectrogramChartSurfaceDateTime;

		private Point3D<DateTime, float, float>[][] _allValues;

		private IReadOnlyFloatRange _yRange;
		private AxisDisplayScale _yAxisDisplayScale;

		#endregion Private fields
	}
}
