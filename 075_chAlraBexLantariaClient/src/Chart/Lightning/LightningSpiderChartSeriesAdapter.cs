/*
 * Binds one spider-chart series to a shared LightningChart polar line series. Each adapter owns
 * one vertex of that line, at the series' display index, and one polar event marker drawn on the
 * polar axis with the same index. The first SetValue call grows the shared point array and creates
 * the marker; later calls rewrite the same vertex. The raw value is kept in the point's Tag and
 * mapped onto the master axis (index 0) so all vertices share one scale, and the last point is
 * kept equal to the first so the line closes into a polygon. Axis range, selection, display index
 * and label events are forwarded into point and marker updates, and Dispose removes the vertex and
 * marker under a write lock that SetValue waits on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesPolar;
using Arction.WinForms.Charting.Views.ViewPolar;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
	public class LightningSpiderChartSeriesAdapter : LightningChartSeriesAdapter, ISpiderChartSeriesAdapter
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningSpiderChartSeriesAdapter));

		private readonly SpiderChartSeries m_spiderChartSeries;
		private readonly ValueAxis m_axis;

		private ViewPolar LightningViewPolar => this.LightningChart.ViewPolar;

		private AxisPolar LightningAxisMaster => this.LightningViewPolar.Axes[0];

		/// <summary>
		/// The polar axis at this series' display index; incoming values are read against its range
		/// and then scaled onto the master axis.
		/// </summary>
		private AxisPolar LightningAxis => this.LightningViewPolar.Axes[this.DisplayIndex];

		/// <summary>
		/// Shared by every adapter on the same polar view: the first adapter creates it and later
		/// ones reuse it, so each adapter must touch only its own index.
		/// </summary>
		private PointLineSeriesPolar m_lightningSeries;
		private PolarEventMarker m_eventMarker;
		private Color m_seriesColor;
		/// <summary>
		/// Set once the vertex and marker exist; it decides whether SetValue inserts or updates and
		/// whether RemoveDataPoint has anything to undo.
		/// </summary>
		private bool m_isDataPointInserted;
		/// <summary>
		/// Recursive so a thread already holding the lock can re-enter. SetValue calls share the
		/// read lock, and Dispose takes the write lock so it waits for running updates, and updates
		/// that start later see IsDisposing.
		/// </summary>
		private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		private bool ShowLabels => this.m_spiderChartSeries.SpiderChart.ShowLabels;

		private string SeriesName => this.m_spiderChartSeries.SingleData.Name;

		public LightningSpiderChartSeriesAdapter(SpiderChartSeries spiderChartSeries, ValueAxis axis,
			ChartControl chartControl) : base(chartControl)
		{
			if (spiderChartSeries == null)
			{
				throw new ArgumentNullException(nameof(spiderChartSeries));
			}

			if (axis == null)
			{
				throw new ArgumentNullException(nameof(axis));
			}

			this.m_spiderChartSeries = spiderChartSeries;
			this.m_axis = axis;

			// Must come before the axis assignment below, which dereferences m_lightningSeries.
			this.InitializeLightningSeries();

			// Assign the series to the axis at index 0
			if (this.DisplayIndex == 0)
			{
				this.m_lightningSeries.AssignPolarAxisIndex = 0;
			}

			this.RegisterSpiderChartSeriesEvents();
			this.RegisterAxisEvents();
			this.RegisterSpiderChartEvents();
		}

		override protected ChartSeries ChartSeries => this.m_spiderChartSeries;

		public Color SeriesColor
		{
			get => this.m_seriesColor;
			// The stored color is also used when the marker is first built, so setting it before
			// the first value still takes effect.
			set
			{
				if (this.m_seriesColor == value)
				{
					return;
				}

				this.m_seriesColor = value;
				if (this.m_eventMarker != null)
				{
					this.InvokeInChartControlWithBeginEndUpdate(() => this.m_eventMarker.Symbol.Color1 = value);
				}
			}
		}

		public int DisplayIndex => this.m_spiderChartSeries.DisplayIndex;

		/// <summary>
		/// The first call creates this series' vertex and marker; every later call updates them in
		/// place.
		/// </summary>
		public void SetValue(float value, string labelText = null)
		{
			this.InsertOrUpdateDataPoint(value, labelText);
		}


		public override void Dispose()
		{
			this.m_lock.EnterWriteLock();
			try
			{
				// Set under the write lock so any SetValue that gets the read lock afterwards
				// returns without touching the chart.
				this.IsDisposing = true;

				// Handlers are detached before the vertex and marker are removed, so no event can
				// reach a disposed marker.
				UnregisterSpiderChartSeriesEvents();
				UnregisterEventMarkerEvents();
				UnregisterAxisEvents();
				UnregisterSpiderChartEvents();
				RemoveDataPoint();
				_logger.Debug("SpiderChart.Item.Dispose: HashCode = {0}, SeriesName = {1}", this.GetHashCode(), this.SeriesName);
			}
			finally
			{
				this.m_lock.ExitWriteLock();
			}
		}

		private void InitializeLightningSeries()
		{
			// Whichever adapter runs first creates the series on the master axis; the others
			// attach to that same series.
			if (this.LightningViewPolar.PointLineSeries.Count == 0)
			{
				this.m_lightningSeries = new PointLineSeriesPolar(this.LightningViewPolar, this.LightningAxisMaster)
				{
					PointsVisible = false,
					AllowDragging = false,
					LineStyle = { Color = LigthningChartSettings.Default.SpiderChartLineColor }
				};
				this.InvokeInChartControlWithBeginEndUpdate(() => this.LightningViewPolar.PointLineSeries.Add(this.m_lightningSeries));
			}
			else
			{
				this.m_lightningSeries = this.LightningViewPolar.PointLineSeries.First();
			}
		}

		private void InsertOrUpdateDataPoint(float value, string labelText)
		{
			this.m_lock.EnterReadLock();
			try
			{
				// Once Dispose has started, values are dropped instead of being written into a
				// series whose point is being removed.
				if (this.IsDisposing)
				{
					return;
				}

				// if chartControl is updating perform the _InsertDataPoint in delegate
				// as otherwise it's not clear after which update we should perform it
				this.InvokeInChartControlWithBeginEndUpdate(() =>
				{
					var points = this.m_lightningSeries.Points;
					// The first value grows the shared array and creates the marker before the
					// vertex can be written.
					if (!this.m_isDataPointInserted)
					{
						points = this.InsertLightningDataPoint(points);
						_logger.Debug($"(SeriesPolar: {this.m_lightningSeries.GetHashCode()})" +
									  $" Number of points in series after adding a new point: {points.Length}");
					}

					PointPolar markerTargetPoint;
					// NaN and values below this axis' minimum are drawn at angle 0 with the master
					// axis' minimum amplitude, instead of being scaled.
					if (float.IsNaN(value) || value < this.LightningAxis.MinAmplitude)
					{
						markerTargetPoint = new PointPolar(0, this.LightningAxisMaster.MinAmplitude);
					}
					else
					{
						markerTargetPoint = this.LightningAxis.ScaleToMasterAxis(this.LightningAxisMaster, value);
					}

					// The raw value is kept in Tag so RefreshValue and UpdateMarkerVisibility can
					// recompute from it after the axis range changes.
					points[this.DisplayIndex].Tag = value;
					points[this.DisplayIndex].Amplitude = markerTargetPoint.Amplitude;
					points[this.DisplayIndex].Angle = markerTargetPoint.Angle;
					// The marker takes the unscaled value because it sits on its own axis, not on
					// the master axis.
					this.m_eventMarker.Amplitude = value;
					this.m_eventMarker.AssignPolarAxisIndex = this.DisplayIndex;
					if (this.ShowLabels && !string.IsNullOrEmpty(labelText))
					{
						this.m_eventMarker.Label.Visible = true;
						this.m_eventMarker.Label.Text = labelText;
					}
					else
					{
						this.m_eventMarker.Label.Visible = false;
					}

					this.SetLightningSeriesPoints(points);
					// Writing index 0 changes the first point, so the closing last point is copied
					// again afterwards.
					this.SynchronizeFirstAndLastPoint();
					this.UpdateMarkerVisibility();
					_logger.Debug($"SpiderChart.Item.SetValue: SeriesName={this.SeriesName}, DisplayIndex={this.DisplayIndex}, value={value:F3}, markerTargetPoint.Amplitude={markerTargetPoint.Amplitude:F3}, markerTargetPoint.Angle={markerTargetPoint.Angle:F3}");
					_logger.Debug($"SpiderChart.Item.SetValue: SeriesName={this.SeriesName}, target axis={this.m_eventMarker.AssignPolarAxisIndex}, marker.Amplitude={this.m_eventMarker.Amplitude}, marker.Visible={this.m_eventMarker.Visible}");
				});
			}
			finally
			{
				this.m_lock.ExitReadLock();
			}
		}

		private void UpdateMarkerVisibility()
		{
			// Relies on the Tag written by InsertOrUpdateDataPoint for this index.
			var realValue = (float)this.m_lightningSeries.Points[this.DisplayIndex].Tag;
			this.InvokeInChartControlWithBeginEndUpdate(() =>
			{
				// The marker shows only when the value is a number and lies inside this axis'
				// current range, both ends included.
				m_eventMarker.Visible = !float.IsNaN(realValue) &&
										m_eventMarker.Amplitude >= LightningAxis.MinAmplitude &&
										m_eventMarker.Amplitude <= LightningAxis.MaxAmplitude;
			});
		}

		private PolarSeriesPoint[] InsertLightningDataPoint(PolarSeriesPoint[] existingPoints)
		{
			// An empty array gets two slots, the vertex plus the closing point; otherwise one
			// slot. Example: with 2 existing points and DisplayIndex 1 the new array has 3 slots,
			// slot 1 takes the value and SynchronizeFirstAndLastPoint fills slot 2 from slot 0.
			var newPoints = new PolarSeriesPoint[existingPoints.Length + (existingPoints.Length == 0 ? 2 : 1)];
			System.Array.Copy(existingPoints, newPoints, existingPoints.Length);

			this.m_eventMarker = new PolarEventMarker
			{
				Visible = true,
				Label =
				{
					Font = LightningChartHelper.GetDefaultFont(),
					Distance = 7,
					Fill = new Fill
					{
						Style = RectFillStyle.ColorOnly,
						Color = LigthningChartSettings.Default.GlobalLabelBackgroundColor,
						GradientFill = GradientFill.Solid
					},
					Color = LigthningChartSettings.Default.GlobalLabelForegroundColor,
					Border = new Border()
					{
						Style = BorderType.Line,
						Width = LigthningChartSettings.Default.SpiderChartMarkerBorderWidthUnselected,
						Color1 = LigthningChartSettings.Default.GlobalLabelBoderColor
					}
				},
				AssignPolarAxisIndex = this.DisplayIndex,
				SnapToClosestPoint = PolarEventMarker.MarkerSnapToType.None,
				AllowDragging = false,
				Symbol =
				{
					Shape = Shape.Ellipse,
					Width = LigthningChartSettings.Default.SpiderChartMarkerDiameterUnselected,
					Height = LigthningChartSettings.Default.SpiderChartMarkerDiameterUnselected,
					GradientFill = GradientFillPoint.None,
					Color1 = this.SeriesColor,
					BorderColor = LigthningChartSettings.Default.SpiderChartMarkerBorderColor,
					BorderWidth = LigthningChartSettings.Default.SpiderChartMarkerBorderWidthUnselected
				}
			};
			// Needs m_eventMarker to be assigned already, since it sets that marker's label
			// alignment.
			this.RefreshLabelAngle();
			this.RegisterEventMarkerEvents();

			this.InvokeInChartControlWithBeginEndUpdate(() => this.LightningViewPolar.Markers.Add(this.m_eventMarker));
			this.m_isDataPointInserted = true;
			_logger.Debug($"SpiderChart.Item.InsertLightningDataPoint: " +
						  $"HashCode={this.m_eventMarker.GetHashCode()}," +
						  $" SeriesName={this.SeriesName}, LightningViewPolarHashCode={this.LightningViewPolar.GetHashCode()}," +
						  $" DisplayIndex={this.DisplayIndex}, marker count={this.LightningViewPolar.Markers.Count}");
			return newPoints;
		}

		private void RemoveDataPoint()
		{
			// Nothing to remove if SetValue was never called.
			if (!this.m_isDataPointInserted)
			{
				return;
			}

			this.InvokeInChartControlWithBeginEndUpdate(() =>
			{
				// Removes this series' vertex from the shared array, shifting later vertices down
				// by one.
				this.SetLightningSeriesPoints(this.m_lightningSeries.Points.RemoveAt(this.DisplayIndex));
				_logger.Debug($"SpiderChart: remove point => (markerSeries: {this.m_lightningSeries.GetHashCode()}, points: {this.m_lightningSeries.Points.Length}) ");

				this.LightningViewPolar.Markers.Remove(this.m_eventMarker);
				this.m_eventMarker.Dispose();
				_logger.Debug($"SpiderChart: remove marker => (HashCode: {this.m_eventMarker.GetHashCode()} ,SeriesName: {this.SeriesName}, markersCount: {this.LightningViewPolar.Markers.Count})");

				// The series at index 0 supplies the first point, so its removal also affects the
				// closing point and the series' axis.
				if (this.DisplayIndex == 0)
				{
					// if this is the only point in the polar series, dereference the polar series points...
					if (this.m_lightningSeries.Points.Length == 1)
					{
						this.SetLightningSeriesPoints(Array.Empty<PolarSeriesPoint>());
						_logger.Debug($"SpiderChart: point series remove point => (markerSeries: {this.m_lightningSeries.GetHashCode()}, count: {this.m_lightningSeries.Points.Length})");
					}
					else
					{
						this.SynchronizeFirstAndLastPoint();
						// ...otherwise assign the polar series to axis 1
						if (this.LightningViewPolar.Axes.Count > 1)
						{
							this.m_lightningSeries.AssignPolarAxisIndex = 1;
						}
					}
				}

				_logger.Debug($"SpiderChart.Item.InsertLightningDataPoint: DisplayIndex: {this.DisplayIndex}, PointSerie.Point.Length: {this.m_lightningSeries.Points.Length}");
			});
		}

		private void SynchronizeFirstAndLastPoint()
		{
			// The polygon needs a first point and a separate closing point; fewer than two points
			// is rejected with an exception.
			if (this.m_lightningSeries.PointCount < 2)
			{
				throw new NotSupportedException("couldn't execute SynchronizeFirstAndLastPont because the SeriesPolar has less then 2 points");
			}

			var firstPoint = this.m_lightningSeries.Points[0];
			// Skips the write and redraw when the closing point already matches the first one.
			if (!firstPoint.Equals(this.m_lightningSeries.Points[this.m_lightningSeries.PointCount - 1]))
			{
				this.InvokeInChartControlWithBeginEndUpdate(() =>
				{
					this.m_lightningSeries.Points[this.m_lightningSeries.PointCount - 1] = this.m_lightningSeries.Points[0];
					this.m_lightningSeries.InvalidateData();
					_logger.Debug($"Spider.Item.SyncFirstLastPoint(): microwave link: {this.SeriesName}" +
								  $" first point => amplitude:{firstPoint.Amplitude}, angel:{firstPoint.Angle}");
				});
			}
		}

		private void SetLightningSeriesPoints(PolarSeriesPoint[] points)
		{
			this.InvokeInChartControlWithBeginEndUpdate(() =>
			{
				int old = this.m_lightningSeries.Points.Length;
				this.m_lightningSeries.Points = points;
				this.m_lightningSeries.InvalidateData();
				// Checked first so the per-point join is built only when debug output is enabled.
				if (_logger.DebugEnabled)
				{
					_logger.Debug($"Spider: set lightning series points from {old} to {points.Length}, " +
								  $"points.Amplitude: {string.Join("; ",
									  points.Select(p => $"{p.Tag}, Amplitude : {p.Amplitude}, Angle: {p.Angle} "))}");
				}
			});
		}

		/// <summary>
		/// Range changes are applied in this order: visibility from the raw value, then the vertex
		/// rescaled to the master axis, then the grid lines.
		/// </summary>
		private void UpdateAxisRange()
		{
			_logger.Debug("SpiderChart.OnAxisRangeChanged", []);
			this.InvokeInChartControlWithBeginEndUpdate(() =>
			{
				this.UpdateMarkerVisibility();
				this.RefreshValue();
				this.LightningChart.RefreshGridLines(this.ChartAdapter);
			});
			_logger.Debug("SpiderChart.OnAxisRangeChanged", []);
		}

		/// <summary>
		/// Scales the marker value, using the old scaling for storing and after it's scaled new amplitude will be set
		/// </summary>
		private void RefreshValue()
		{
			this.InvokeInChartControlWithBeginEndUpdate(() =>
			{
				// Same mapping as InsertOrUpdateDataPoint, but from the stored raw value, so the
				// vertex follows the new axis range without a new SetValue.
				var value = (float)this.m_lightningSeries.Points[this.DisplayIndex].Tag;
				PointPolar markerTargetPoint;
				if (float.IsNaN(value) || value < this.LightningAxis.MinAmplitude)
				{
					markerTargetPoint = new PointPolar(0, this.LightningAxisMaster.MinAmplitude);
				}
				else
				{
					markerTargetPoint = this.LightningAxis.ScaleToMasterAxis(this.LightningAxisMaster, value);
				}

				this.m_lightningSeries.Points[this.DisplayIndex].Amplitude = markerTargetPoint.Amplitude;
				this.m_lightningSeries.Points[this.DisplayIndex].Angle = markerTargetPoint.Angle;

				this.m_lightningSeries.InvalidateData();
			});
		}

		/// <summary>
		/// Updates the angle of the label
		/// </summary>
		private void RefreshLabelAngle()
		{
			// Alignment matters only when labels are shown; with labels hidden nothing is changed.
			if (!this.ShowLabels)
			{
				return;
			}

			this.InvokeInChartControl(() =>
			{
				// Integer angle in degrees of this axis. Example: with 4 axes, index 1 gives 90
				// (Right, Middle), index 0 gives 0 (Center, Top), index 2 gives 180 (Center,
				// Bottom) and index 3 gives 270 (Left, Middle).
				var numArchors = 360 * this.DisplayIndex / this.LightningViewPolar.Axes.Count;
				AlignmentVertical verticalAlign;
				AlignmentHorizontal horizontalAlign;
				if (numArchors % 180 == 0)
				{
					horizontalAlign = AlignmentHorizontal.Center;
				}
				else if (numArchors > 0 && numArchors < 180)
				{
					horizontalAlign = AlignmentHorizontal.Right;
				}
				else
				{
					horizontalAlign = AlignmentHorizontal.Left;
				}

				// At 90 and 270 the label is centred vertically; above the horizontal it is
				// top-aligned, below it bottom-aligned.
				if ((numArchors - 90) % 180 == 0)
				{
					verticalAlign = AlignmentVertical.Middle;
				}
				else if (numArchors < 90 || numArchors > 270)
				{
					verticalAlign = AlignmentVertical.Top;
				}
				else
				{
					verticalAlign = AlignmentVertical.Bottom;
				}

				// The two alignments are set inside one begin/end update pair, with EndUpdate in
				// finally so an exception does not leave the update open.
				this.BeginUpdate();
				try
				{
					this.m_eventMarker.Label.VerticalAlign = verticalAlign;
					this.m_eventMarker.Label.HorizontalAlign = horizontalAlign;
				}
				finally
				{
					this.EndUpdate();
				}
			});
		}
		private void RegisterSpiderChartSeriesEvents()
		{
			this.m_spiderChartSeries.SelectedStateChanged += this.OnSpiderChartSeriesSelectedStateChanged;
			this.m_spiderChartSeries.DisplayIndexChanged += this.OnSpiderChartSeriesDisplayIndexChanged;
		}
		private void UnregisterSpiderChartSeriesEvents()
		{
			this.m_spiderChartSeries.SelectedStateChanged -= this.OnSpiderChartSeriesSelectedStateChanged;
			this.m_spiderChartSeries.DisplayIndexChanged -= this.OnSpiderChartSeriesDisplayIndexChanged;
		}

		private void RegisterEventMarkerEvents()
		{
			this.m_eventMarker.MouseClick += this.OnEventMarkerMouseClick;
		}
		private void UnregisterEventMarkerEvents()
		{
			if (this.m_eventMarker == null)
			{
				return;
			}

			this.m_eventMarker.MouseClick -= this.OnEventMarkerMouseClick;
		}

		private void RegisterAxisEvents()
		{
			this.m_axis.RangeChanged += this.OnAxisRangeChanged;
		}
		private void UnregisterAxisEvents()
		{
			this.m_axis.RangeChanged -= this.OnAxisRangeChanged;
		}

		private void RegisterSpiderChartEvents()
		{
			this.m_spiderChartSeries.SpiderChart.SingleDataAdded += this.OnSpiderChartSingleDataAdded;
			this.m_spiderChartSeries.SpiderChart.SingleDataRemoved += this.OnSpiderChartSingleDataRemoved;
			this.m_spiderChartSeries.SpiderChart.ShowLabelsChanged += this.OnSpiderChartShowLabelsChanged;
		}
		private void UnregisterSpiderChartEvents()
		{
			this.m_spiderChartSeries.SpiderChart.SingleDataAdded -= this.OnSpiderChartSingleDataAdded;
			this.m_spiderChartSeries.SpiderChart.SingleDataRemoved -= this.OnSpiderChartSingleDataRemoved;
			this.m_spiderChartSeries.SpiderChart.ShowLabelsChanged -= this.OnSpiderChartShowLabelsChanged;
		}

		private void OnSpiderChartSeriesSelectedStateChanged(object sender, EventArgs e)
		{
			this.InvokeInChartControlWithBeginEndUpdate(() =>
			{
				// Width and height share one assignment so the symbol stays a circle whether it is
				// selected or not.
				this.m_eventMarker.Symbol.Width = this.m_eventMarker.Symbol.Height =
					this.ChartSeries.Selected
						? LigthningChartSettings.Default.SpiderChartMarkerDiameterSelected
						: LigthningChartSettings.Default.SpiderChartMarkerDiameterUnselected;
				this.m_eventMarker.Symbol.BorderWidth = this.ChartSeries.Selected
					? LigthningChartSettings.Default.SpiderChartMarkerBorderWidthSelected
					: LigthningChartSettings.Default.SpiderChartMarkerBorderWidthUnselected;
			});
		}

		private void OnSpiderChartSeriesDisplayIndexChanged(SpiderChartSeries sender,
			DisplayIndexChangedEventArgs args)
		{
			this.InvokeInChartControlWithBeginEndUpdate(() =>
			{
				// Only the marker is moved to the new axis; the old index is read for the log
				// line.
				var oldIndex = this.m_eventMarker.AssignPolarAxisIndex;
				this.m_eventMarker.AssignPolarAxisIndex = args.CurrentDisplayIndex;
				_logger.Debug($"SpiderChart.Item.OnSpiderChartSeriesDisplayIndexChanged: SeriesName:{ this.m_spiderChartSeries.SingleData.Name}, m_lightningSeries.AssignPolarAxisIndex:{ this.m_eventMarker.AssignPolarAxisIndex}, prevIndex:{oldIndex}");
			});
		}

		private void OnEventMarkerMouseClick(object sender, MouseEventArgs e)
		{
			// A click flips the domain selection; the resize then comes from the
			// SelectedStateChanged handler.
			this.ChartSeries.Selected = !this.ChartSeries.Selected;
		}

		private void OnAxisRangeChanged(object sender, EventArgs e)
		{
			this.UpdateAxisRange();
		}

		/// <summary>
		/// The number of axes changes the angle of each axis, so the label alignment is computed
		/// again.
		/// </summary>
		private void OnSpiderChartSingleDataRemoved(SpiderChart sender, Lantaria.EventArgs<SingleData> args)
		{
			this.RefreshLabelAngle();
		}

		private void OnSpiderChartSingleDataAdded(SpiderChart sender, Lantaria.EventArgs<SingleData> args)
		{
			this.RefreshLabelAngle();
		}

		private void OnSpiderChartShowLabelsChanged(SpiderChart sender, System.EventArgs args)
		{
			this.RefreshLabelAngle();
		}
	}
}
