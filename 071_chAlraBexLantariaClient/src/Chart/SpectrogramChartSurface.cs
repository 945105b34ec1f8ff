/*
 * Keeps a 3D spectrogram surface in step with its data on a dedicated background thread. Event
 * handlers for axis, dimension and point changes only set IsRefreshNeeded. The refresh thread
 * polls that flag every 500 ms, and when it is set the thread clears it and calls the subclass's
 * SetAllValues. Data reaches the chart through an adapter created by
 * ChartSurfaceAdapterFactoryManager during construction, and Lock keeps full rebuilds from
 * interleaving with single-cell inserts and updates. Dispose stops the thread first, then detaches
 * the event handlers and disposes the adapter.
 */
using System;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Chart
{
	/// <summary>
	/// Generic over the x value type TX and the z value type TZ passed to the adapter; y values are
	/// float throughout.
	/// </summary>
	public abstract class SpectrogramChartSurface<TX, TZ> :
		ChartSurface,
		ISpectrogramChartSurface
	{
		#region Fields

		/// <summary>
		/// Poll period of the refresh thread, and the step used both when waiting for the adapter
		/// and when joining the thread on shutdown.
		/// </summary>
		private const int REFRESH_INTERVAL_MS = 500;
		/// <summary>
		/// Caps the adapter wait loop at 9 sleeps, and sets after how many 500 ms joins Dispose
		/// starts logging errors and interrupting again.
		/// </summary>
		private const int ADAPTER_INITIALIZATION_MAX_RETIRES = 10;
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrogramChartSurface<TX, TZ>));
		/// <summary>
		/// Shared across all instances so that each refresh thread gets a distinct name suffix.
		/// </summary>
		private static int _refreshThreadIndex;
		private readonly Cartesian3DChart _chart;

		/// <summary>
		/// Set first in Dispose; the refresh loop checks it before each pass and exits once it is
		/// true.
		/// </summary>
		private bool _isDisposing;
		private readonly MonitoredThread _refreshThread;

		#endregion

		#region Constructors

		protected SpectrogramChartSurface(
			Cartesian3DChart chart,
			Surface surface,
			SurfaceValueDimension ySurfaceDimension,
			ChartSeriesBaselineMode baselineMode)
			: base(surface, baselineMode)
		{
			_chart = chart ?? throw new ArgumentNullException(nameof(chart));
			YSurfaceDimension = ySurfaceDimension ?? throw new ArgumentNullException(nameof(ySurfaceDimension));

			// Handlers are attached before the thread starts, and the thread starts before the
			// adapter exists, so the first refresh pass may find Adapter null and subclasses must
			// tolerate that.
			RegisterYDimensionEvents();
			RegisterZAxisEvents();

			_refreshThread = new MonitoredThread(DoRefresh, $"Spectrogram Surface Refresh {_refreshThreadIndex++}", false);
			_refreshThread.Thread.Start();

			// Forces an initial full load on the first poll even if no change event fires.
			IsRefreshNeeded = true;
			LoadChartSurfaceAdapter();
		}

		#endregion

		#region Properties

		protected ISpectrogramChartSurfaceAdapter<TX, TZ> Adapter { get; private set; }
		/// <summary>
		/// Written by event handlers and read by the refresh thread without locking; a set between
		/// polls is picked up at most about one interval later.
		/// </summary>
		protected bool IsRefreshNeeded { get; set; }

		public override Chart Chart
		{
			get { return _chart; }
		}

		public SurfaceValueDimension YSurfaceDimension { get; }
		/// <summary>
		/// Held for the whole of a subclass's SetAllValues and around each single-cell insert or
		/// update, so adapter writes never interleave.
		/// </summary>
		protected object Lock { get; } = new object();

		#endregion

		protected abstract void SetAllValues();

		#region Methods

		/// <summary>
		/// Only schedules the work; the rebuild happens on the refresh thread within about one
		/// interval.
		/// </summary>
		public void Refresh() { IsRefreshNeeded = true; }

		#region Overrides of SpectrogramChartSurface

		public override void Dispose()
		{
			// Set before interrupting, so that even if the interrupt misses the sleep, the loop
			// ends at its next check.
			_isDisposing = true;
			base.Dispose();

			if (_refreshThread != null)
			{
				var loopCounter = 0;

				_refreshThread.Thread.Interrupt();
				// Joins in 500 ms slices. After more than 10 slices, each further slice logs an
				// error and interrupts again, and the loop ends only once the thread has exited.
				while (!_refreshThread.Thread.Join(REFRESH_INTERVAL_MS))
				{
					if (loopCounter > ADAPTER_INITIALIZATION_MAX_RETIRES)
					{
						_logger.Error("Waiting for refresh task termination too long; interrupting thread");
						_refreshThread.Thread.Interrupt();
					}
					else
					{
						_logger.Debug("Waiting for refresh task termination...");
					}
					loopCounter++;
				}
				_logger.Information("Refresh task has been terminated");
			}

			UnregisterYDimensionEvents();
			UnregisterZAxisEvents();

			// Disposed last, after the thread has ended, so no refresh pass can use it afterwards.
			Adapter?.Dispose();
		}

		#endregion

		/// <summary>
		/// Collects every finite y across all rows, sorts them, and takes the first and last as min
		/// and max; for example, {3, NaN, 1, +Inf} gives (1, 3), and no finite values gives (0, 0).
		/// </summary>
		protected static FloatRange GetYRange<T>(Point3D<T, float, float>[][] allValues)
		{
			float[] rangeY =
				allValues.SelectMany(pa => pa.Select(p => p.YValue))
					.Where(v => !float.IsInfinity(v) && !float.IsNaN(v))
					.OrderBy(p => p)
					.ToArray();

			return new FloatRange(rangeY.Any() ? rangeY.First() : 0,
				rangeY.Any() ? rangeY.Last() : 0);
		}

		/// <summary>
		/// Replaces only a negative-infinite lower bound and keeps Max: with yValueRange (-Inf, 10)
		/// and data whose smallest finite y is 2, the result is (2, 10). If the data range is
		/// invalid, the fixed fallback below is used. Any other range is returned unchanged.
		/// </summary>
		protected IReadOnlyFloatRange CheckMinValueRange<T>(IReadOnlyFloatRange yValueRange, Point3D<T, float, float>[][] allValues)
		{
			var maxFrequency = yValueRange.Min;

			if (float.IsNegativeInfinity(maxFrequency))
			{
				var yRange = GetYRange(allValues);
				if (yRange.IsValid && !float.IsNegativeInfinity(yRange.Min))
					maxFrequency = yRange.Min;
				else
					maxFrequency = 0.00001f;  // Use the minimum value as by FFT100 processing (logarithmic)

				return new FloatRange(maxFrequency, yValueRange.Max);
			}
			return yValueRange;
		}

		protected void WaitForAdapterInitialization()
		{
			// Wait until adapter is available, but maximum 5sec as the chart surface might be added before use
			var timeout = 0;
			// timeout is pre-incremented, so at most 9 sleeps of 500 ms (4.5 s) happen before the
			// method gives up with Adapter still null.
			while (Adapter == null && (++timeout) < ADAPTER_INITIALIZATION_MAX_RETIRES)
				Thread.Sleep(REFRESH_INTERVAL_MS);
		}

		#region Overrides of ChartSurface

		protected override void HandleBaselineModeChanged()
		{
		}

		protected override void HandlePointsChanged()
		{
			IsRefreshNeeded = true;
		}

		protected override void HandleAllPointRemoved()
		{
			IsRefreshNeeded = true;
		}

		protected override void HandleSurfaceRebuilt()
		{
			IsRefreshNeeded = true;
		}

		protected void InsertValuePair(
			int xIndex, 
			int yIndex, 
			TX xValue, 
			float yValue, 
			TZ zValue)
		{
			// Adapter must already be set here, because these helpers do not wait for it.
			lock (Lock)
			{
				Adapter.InsertValuePair(xIndex, yIndex, xValue, yValue, zValue);
			}
		}

		protected void UpdateValuePair(
			int xIndex, 
			int yIndex, 
			TX xValue, 
			float yValue, 
			TZ zValue)
		{
			lock (Lock)
			{
				Adapter.UpdateValuePair(xIndex, yIndex, xValue, yValue, zValue);
			}
		}

		#endregion

		#endregion

		#region Private methods

		private void LoadChartSurfaceAdapter()
		{
			if (Adapter != null)
			{
				throw new NotSupportedException("Chart surface adapter is already available. " +
					"Maybe Dispose() isn't called on this chart surface.");
			}
			// Resolves the adapter for the surface's series and this surface. A null result
			// becomes an exception, so Adapter is set once the constructor returns.
			Adapter = ChartSurfaceAdapterFactoryManager.Instance.CreateChartSurfaceAdapter<ISpectrogramChartSurfaceAdapter<TX, TZ>>(Surface.Series, this)
				?? throw new NotSupportedException("There's no adapter definition for " + GetType().FullName + ". " +
					"Add Assembly.Load(typeof(<YourClass>).FullName) to initialization code");
		}

		#region Event handling

		private void DoRefresh()
		{
			try
			{
				while (!_isDisposing)
				{
					if (IsRefreshNeeded)
					{
						try
						{
							SetAllValuesWrapper();
						}
						catch (ThreadInterruptedException)
						{
							// Rethrown so the outer handler ends the loop; other exceptions from a
							// single pass are logged and polling continues.
							throw;
						}
						catch (Exception ex)
						{
							_logger.Error(ex, "Exception occurred during refresh");
						}
					}
					// This sleep is where Dispose's interrupt usually lands, raising
					// ThreadInterruptedException and ending the task.
					Thread.Sleep(REFRESH_INTERVAL_MS);
				}
			}
			catch (ThreadInterruptedException)
			{
				_logger.Debug("Task has been interrupted");
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Exception occurred in refresh task");
			}
		}

		private void SetAllValuesWrapper()
		{
			// Cleared before the rebuild, so a change event arriving during SetAllValues sets the
			// flag again and triggers another pass.
			IsRefreshNeeded = false;
			SetAllValues();
		}

		#region Y dimension

		private void RegisterYDimensionEvents()
		{
			YSurfaceDimension.UnitChanged += OnYSurfaceDimensionUnitChanged;
			YSurfaceDimension.RectifierChanged += OnYSurfaceDimensionRectifierChanged;
			YSurfaceDimension.AngleConventionChanged += OnYSurfaceDimensionAngleConventionChanged;
			YSurfaceDimension.ValueModeChanged += OnYSurfaceDimensionValueModeChanged;
			YSurfaceDimension.UseDecibelsAutoReferenceLevelChanged += OnYSurfaceDimensionIsAutoReferenceLevelChanged;
			YSurfaceDimension.DecibelsManualReferenceLevelChanged += OnYSurfaceDimensionManualReferenceLevelChanged;

			// Only a value axis is watched for display-scale changes; other axis types are
			// skipped.
			if (YSurfaceDimension.Axis is ValueAxis valueAxis)
			{
				valueAxis.AxisDisplayScaleChanged += OnYValueAxisDisplayScaleChanged;
			}
		}

		private void RegisterZAxisEvents()
		{
			_chart.ZChartAxis.Axis.ZoomRangeChanged += OnZAxisZoomRangeChanged;
		}

		private void UnregisterZAxisEvents()
		{
			_chart.ZChartAxis.Axis.ZoomRangeChanged -= OnZAxisZoomRangeChanged;
		}

		private void UnregisterYDimensionEvents()
		{
			if (YSurfaceDimension == null)
				return;

			YSurfaceDimension.UnitChanged -= OnYSurfaceDimensionUnitChanged;
			YSurfaceDimension.RectifierChanged -= OnYSurfaceDimensionRectifierChanged;
			YSurfaceDimension.AngleConventionChanged -= OnYSurfaceDimensionAngleConventionChanged;
			YSurfaceDimension.ValueModeChanged -= OnYSurfaceDimensionValueModeChanged;
			YSurfaceDimension.UseDecibelsAutoReferenceLevelChanged -= OnYSurfaceDimensionIsAutoReferenceLevelChanged;
			YSurfaceDimension.DecibelsManualReferenceLevelChanged -= OnYSurfaceDimensionManualReferenceLevelChanged;

			if (YSurfaceDimension.Axis is ValueAxis valueAxis)
			{
				valueAxis.AxisDisplayScaleChanged -= OnYValueAxisDisplayScaleChanged;
			}
		}

		private void OnYSurfaceDimensionUnitChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYSurfaceDimensionRectifierChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYSurfaceDimensionAngleConventionChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYSurfaceDimensionValueModeChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYValueAxisDisplayScaleChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYSurfaceDimensionIsAutoReferenceLevelChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYSurfaceDimensionManualReferenceLevelChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		#endregion

		private void OnZAxisZoomRangeChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		#endregion

		#endregion
	}
}
