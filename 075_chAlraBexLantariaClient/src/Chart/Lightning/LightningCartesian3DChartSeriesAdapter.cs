/*
 * Bridges a Cartesian3DChartSeries to a LightningChart PointLineSeries3D in the chart's 3D view.
 * The constructor creates and adds the Lightning series and applies the base series' style. It
 * also subscribes to chart mouse clicks and to the base series' visibility, selection and style
 * events, each of which reapplies the style. The generic base handles Y values and disposal; one
 * subclass fills the Points array with DateTime Z values converted by ToOADate, the other fills
 * the PointsCompact array with float Z values. Every public data method throws
 * ObjectDisposedException once Dispose has set IsDisposing, and otherwise runs its chart edits
 * through InvokeInChartControlWithBeginEndUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using LightningSeries3D = Arction.WinForms.Charting.Series3D;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="ICartesian3DChartSeriesAdapter{TX,TZ}"/>型のアダプターの基本クラスです。
    /// </summary>
    public abstract class LightningCartesian3DChartSeriesAdapter<TX, TZ> : LightningChartSeriesAdapter, ICartesian3DChartSeriesAdapter<TX, TZ>
    {
        /// <summary>
        /// Receives exceptions that Dispose and FreeSeries catch and do not rethrow.
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger("Lightning");

        /// <summary>
        /// Feeds the base class, which reaches the chart adapter and the LightningChart through
        /// ChartSeries.Chart, so those lookups only work once BaseSeries is assigned.
        /// </summary>
        protected override ChartSeries ChartSeries => BaseSeries;

        protected readonly Cartesian3DChartSeries<TX, TZ> BaseSeries;

        /// <summary>
        /// Created in InitializeLightningSeries and set to null by FreeSeries. Its PointsType is
        /// fixed by the subclass constructor and decides whether Points or PointsCompact holds the
        /// data.
        /// </summary>
        protected LightningSeries3D.PointLineSeries3D LightningPointLineSeries3D;

        protected LightningCartesian3DChartSeriesAdapter(Cartesian3DChartSeries<TX, TZ> baseSeries,
            ChartControl chartControl, PointsType3D pointsType) : base(chartControl)
        {
            if (baseSeries == null)
            {
                throw new ArgumentNullException(nameof(baseSeries));
            }
            // BaseSeries must be assigned before InitializeLightningSeries, because
            // ApplyChartSeriesStyle and the LightningChart property both read it. The base
            // constructor has already stored the control that InvokeInChartControl uses.
            BaseSeries = baseSeries;
            InitializeLightningSeries(pointsType);
            RegisterChartControlEvents();
            RegisterBaseSeriesEvents();
        }

        /// <summary>
        /// Y軸を新規に設定します。
        /// </summary>
        /// <param name="yValues">設定する座標値のコレクション。</param>
        /// <exception cref="ObjectDisposedException"><see cref="LightningCartesian3DChartSeriesAdapter{TX,TZ}"/>オブジェクトは破棄済みです。</exception>
        public void SetYValues(IEnumerable<float> yValues)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // Routes to the array that matches the PointsType chosen at construction: the
            // float/DateTime adapter uses Points and the float/float adapter uses PointsCompact.
            if (LightningPointLineSeries3D.PointsType == PointsType3D.Points)
            {
                SetYValuesToPoints(yValues);
            }
            else
            {
                SetYValuesToPointsCompact(yValues);
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            try
            {
                // Set first so that public data calls arriving during or after disposal throw
                // ObjectDisposedException instead of touching a freed series.
                IsDisposing = true;
                // Removes the Lightning series before the event handlers are detached. A second
                // Dispose finds the field null in FreeSeries, and removing handlers that are
                // already gone has no effect.
                InvokeInChartControlWithBeginEndUpdate(FreeSeries);
                UnregisterChartControlEvents();
                UnregisterBaseSeriesEvents();
            } // ErrorHandle: #5. Dispose内のExceptionは、Chartの破棄処理の中で意図的に発生される
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Y軸を新規に設定します。ポイント構造体の数とコレクションのサイズが同じことを確認して、この方法を使用します。
        /// これが可能でない場合は、<see cref="SetAllValues(System.Collections.Generic.IEnumerable{TX}, System.Collections.Generic.IEnumerable{float}, System.Collections.Generic.IEnumerable{TZ})"/>メソッドを使用してください。
        /// </summary>
        /// <param name="yValues">設定する座標値のコレクション。</param>
        private void SetYValuesToPoints(IEnumerable<float> yValues)
        {
            // The loop runs over the existing point count, not over the input. Extra Y values are
            // ignored. If there are fewer values than points, the index exception is logged by the
            // wrapper, earlier points keep their new Y and InvalidateData is skipped.
            float[] yValuesArray = yValues.ToArray();
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                for (int i = 0; i < LightningPointLineSeries3D.Points.Length; i++)
                {
                    // Points is an array of structs, so indexing it edits the stored element in
                    // place rather than a copy.
                    LightningPointLineSeries3D.Points[i].Y = yValuesArray[i];
                }
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }

        /// <summary>
        /// Y軸を新規に設定します。ポイント構造体の数とコレクションのサイズが同じことを確認して、この方法を使用します。
        /// これが可能でない場合は、<see cref="SetAllValues(System.Collections.Generic.IEnumerable{TX}, System.Collections.Generic.IEnumerable{float}, System.Collections.Generic.IEnumerable{TZ})"/>メソッドを使用してください。
        /// </summary>
        /// <param name="yValues">設定する座標値のコレクション。</param>
        private void SetYValuesToPointsCompact(IEnumerable<float> yValues)
        {
            // Same length rule as SetYValuesToPoints, applied to PointsCompact: the current point
            // count drives the loop and excess input is ignored.
            float[] yValuesArray = yValues.ToArray();
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                for (int i = 0; i < LightningPointLineSeries3D.PointsCompact.Length; i++)
                {
                    LightningPointLineSeries3D.PointsCompact[i].Y = yValuesArray[i];
                }
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }

        /// <summary>
        /// 描画で使用するシリーズのスタイルを適用 
        /// </summary>
        protected virtual void ApplyChartSeriesStyle()
        {
            var style = BaseSeries.Style;
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The series is shown only when its curve has a chart position (index 0 or above)
                // and the base series is visible. For example, index -1 hides it even when Visible
                // is true.
                LightningPointLineSeries3D.Visible = BaseSeries.Curve.ChartPositionIndex >= 0 && ChartSeries.Visible;
                LightningPointLineSeries3D.LineVisible = style.LineVisible;
                LightningPointLineSeries3D.LineStyle.Color = style.CurveColor;
                LightningPointLineSeries3D.LineStyle.Pattern = style.LinePattern.ToLightningLinePattern();
                // The selected state picks the width: Selected true gives SelectedCurveWidth,
                // otherwise CurveWidth.
                LightningPointLineSeries3D.LineStyle.Width = (ChartSeries.Selected ? style.SelectedCurveWidth : style.CurveWidth);
                LightningPointLineSeries3D.PointsVisible = style.MarkersVisible;
            });
        }

        /// <summary>
        /// Lightning系列の作成
        /// </summary>
        private void InitializeLightningSeries(PointsType3D pointsType)
        {
            // Uses the plain invoke without BeginUpdate/EndUpdate. ApplyChartSeriesStyle, called
            // inside it, opens its own update block.
            InvokeInChartControl(() =>
            {
                // All three axis bindings are Primary, and the series is kept out of the legend
                // box.
                LightningPointLineSeries3D = new LightningSeries3D.PointLineSeries3D(LightningChart.View3D,
                    Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary)
                {
                    LineStyle =
                    {
                        AntiAliasing = LineAntialias.Normal,
                        LineOptimization = LineOptimization.Normal
                    },
                    Highlight = Highlight.None,
                    PointsOptimization = PointsRenderOptimization3D.LowPointsMode,
                    PointsType = pointsType,
                    ShowInLegendBox = false
                };
                LightningChart.View3D.PointLineSeries3D.Add(LightningPointLineSeries3D);
                // Applied right after the series is added, so the new series starts with the base
                // series' current visibility, colour, pattern, width and marker settings.
                ApplyChartSeriesStyle();
            });
        }

        /// <summary>
        /// Hook called for every mouse click on the chart control; it does nothing by default.
        /// Neither adapter in this file overrides it.
        /// </summary>
        protected virtual void HandleChartControlMouseClick(ChartControlMouseEventArgs args)
        {
        }
        
        private void RegisterChartControlEvents()
        {
            // Subscribes on the control reached through the base series' chart, not on the
            // constructor's chartControl argument. Nothing is subscribed if the chart or its
            // control is null.
            var chartControl = BaseSeries?.Chart?.ChartControl;
            if (chartControl == null)
            {
                return;
            }
            chartControl.MouseClick += OnChartControlMouseClick;
        }

        private void UnregisterChartControlEvents()
        {
            // Detaches from the control found through the same path, so it only unsubscribes if
            // that path still resolves at Dispose time.
            var chartControl = BaseSeries?.Chart?.ChartControl;
            if (chartControl == null)
            {
                return;
            }
            chartControl.MouseClick -= OnChartControlMouseClick;
        }

        private void RegisterBaseSeriesEvents()
        {
            if (BaseSeries == null)
            {
                return;
            }
            BaseSeries.VisibleStateChanged += OnBaseSeriesVisibleStateChanged;
            BaseSeries.SelectedStateChanged += OnBaseSeriesSelectedStateChanged;
            // The handler is attached to the Style object held at construction. Unregistering
            // reads Style again, so it matches only if the same object is still in place.
            BaseSeries.Style.StyleChanged += OnBaseSeriesStyleChanged;
        }

        private void UnregisterBaseSeriesEvents()
        {
            if (BaseSeries == null)
            {
                return;
            }
            BaseSeries.VisibleStateChanged -= OnBaseSeriesVisibleStateChanged;
            BaseSeries.SelectedStateChanged -= OnBaseSeriesSelectedStateChanged;
            BaseSeries.Style.StyleChanged -= OnBaseSeriesStyleChanged;
        }

        // ReSharper disable once InconsistentNaming
        private void OnBaseSeriesVisibleStateChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
        }

        // ReSharper disable once InconsistentNaming
        private void OnBaseSeriesSelectedStateChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
        }

        // ReSharper disable once InconsistentNaming
        private void OnBaseSeriesStyleChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
        }

        // ReSharper disable once InconsistentNaming
        private void OnChartControlMouseClick(object sender, ChartControlMouseEventArgs args)
        {
            HandleChartControlMouseClick(args);
        }

        private void FreeSeries()
        {
            try
            {
                // Only frees when the series exists and the base series still has a chart, because
                // the LightningChart property is reached through ChartSeries.Chart.
                if (LightningPointLineSeries3D != null)
                {
                    if (BaseSeries?.Chart != null)
                    {

                        // The steps run in this order: clear the data, detach the series from the
                        // view's collection, dispose it, then null the field so a repeated call
                        // does nothing.
                        LightningPointLineSeries3D.Clear();
                        LightningChart.View3D.PointLineSeries3D.Remove(LightningPointLineSeries3D);
                        LightningPointLineSeries3D.Dispose();
                        LightningPointLineSeries3D = null;
                    }
                }
            } // ErrorHandle: #1. Dispose内のExceptionは、Chartの破棄処理の中で意図的に発生される
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Each subclass converts TX and TZ into the point array that matches its PointsType.
        /// </summary>
        public abstract void InsertValuePair(int index, TX xValue, float yValue, TZ zValue);

        public abstract void RemoveValuePair(int index);

        public abstract void RemoveAllValues();

        public abstract void UpdateValuePair(int index, TX xValue, float yValue, TZ zValue);

        public abstract void SetXValues(IEnumerable<TX> xValues);

        public abstract void SetZValues(IEnumerable<TZ> zValues);
        public abstract void SetAllValues(IEnumerable<TX> xValues, IEnumerable<float> yValues, IEnumerable<TZ> zValues);
    }

    /// <summary>
    /// 第1独立軸が時刻型の3次元値
    /// </summary>
    public class LightningCartesian3DChartSeriesFloatDateTimeAdapter : LightningCartesian3DChartSeriesAdapter<float, DateTime>
    {
        /// <summary>
        /// Uses PointsType3D.Points, whose Z receives DateTime values as OLE Automation dates from
        /// ToOADate. For example, noon on a day gives a whole day count plus 0.5.
        /// </summary>
        public LightningCartesian3DChartSeriesFloatDateTimeAdapter(Cartesian3DChartSeries<float, DateTime> baseSeries, ChartControl chartControl)
            : base(baseSeries, chartControl, PointsType3D.Points)
        {
        }

        public override void InsertValuePair(int index, float xValue, float yValue, DateTime zValue)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // The list is built before entering the invoke. An out-of-range index makes
            // List.Insert throw to the caller rather than being logged by the wrapper.
            var currentPoints = LightningPointLineSeries3D.Points.ToList();
            currentPoints.Insert(index, new SeriesPoint3D(xValue, yValue, zValue.ToOADate()));
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The whole array is replaced; this subclass sends no separate InvalidateData
                // call.
                LightningPointLineSeries3D.Points = currentPoints.ToArray();
            });
        }

        public override void RemoveValuePair(int index)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The array returned by RemoveAt replaces Points. Errors from a bad index are
                // logged by the wrapper, not thrown.
                LightningPointLineSeries3D.Points = LightningPointLineSeries3D.Points.RemoveAt(index);
            });
        }

        public override void RemoveAllValues()
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            InvokeInChartControlWithBeginEndUpdate(() => LightningPointLineSeries3D.Clear());
        }

        public override void UpdateValuePair(int index, float xValue, float yValue, DateTime zValue)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Edits the element in place, so InvalidateData follows to mark the changed data.
                // An invalid index is logged by the wrapper and nothing is redrawn.
                LightningPointLineSeries3D.Points[index].X = xValue;
                LightningPointLineSeries3D.Points[index].Y = yValue;
                LightningPointLineSeries3D.Points[index].Z = zValue.ToOADate();
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }

        public override void SetAllValues(IEnumerable<float> xValues, IEnumerable<float> yValues, IEnumerable<DateTime> zValues)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // The point count comes from xValues. If yValues or zValues is shorter, the index
            // exception is thrown here, before the invoke, and reaches the caller; longer Y or Z
            // input is ignored.
            float[] xValuesArray = xValues.ToArray();
            float[] yValuesArray = yValues.ToArray();
            var points = new SeriesPoint3D[xValuesArray.Length];
            // Each point gets its own Z from zValues, converted with ToOADate as in the other
            // methods.
            DateTime[] zValuesArray = zValues.ToArray();
            for (var i = 0; i < xValuesArray.Length; ++i)
            {
                points[i].X = xValuesArray[i];
                points[i].Y = yValuesArray[i];
                points[i].Z = zValuesArray[i].ToOADate();
            }
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Clears the old data before the new array is assigned, inside one update block.
                LightningPointLineSeries3D.Clear();
                LightningPointLineSeries3D.Points = points;
            });
        }

        public override void SetXValues(IEnumerable<float> xValues)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // The current Points length drives the loop, so the X input must have at least as many
            // entries as there are points.
            float[] xValuesArray = xValues.ToArray();

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                for (int i = 0; i < LightningPointLineSeries3D.Points.Length; i++)
                {
                    LightningPointLineSeries3D.Points[i].X = xValuesArray[i];
                }
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }

        public override void SetZValues(IEnumerable<DateTime> zValues)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // As with X, each existing point takes the Z value at the same position, converted by
            // ToOADate. A shorter input stops the loop with a logged error.
            DateTime[] zValuesArray = zValues.ToArray();

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                for (int i = 0; i < LightningPointLineSeries3D.Points.Length; i++)
                {
                    LightningPointLineSeries3D.Points[i].Z = zValuesArray[i].ToOADate();
                }
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }
    }

    /// <summary>
    /// 第1独立軸がfloat型の3次元値
    /// </summary>
    public class LightningCartesian3DChartSeriesFloatFloatAdapter : LightningCartesian3DChartSeriesAdapter<float, float>
    {
        /// <summary>
        /// Uses PointsType3D.PointsCompact; all three coordinates are floats and are stored without
        /// conversion.
        /// </summary>
        public LightningCartesian3DChartSeriesFloatFloatAdapter(Cartesian3DChartSeries<float, float> baseSeries, ChartControl chartControl)
            : base(baseSeries, chartControl, PointsType3D.PointsCompact)
        {
        }

        public override void InsertValuePair(int index, float xValue, float yValue, float zValue)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // The copy and Insert happen before the invoke, so a bad index throws to the caller.
            var currentPoints = LightningPointLineSeries3D.PointsCompact.ToList();
            currentPoints.Insert(index, new SeriesPointCompact3D(xValue, yValue, zValue));
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningPointLineSeries3D.PointsCompact = currentPoints.ToArray();
            });
        }

        public override void RemoveValuePair(int index)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The array returned by RemoveAt replaces PointsCompact.
                LightningPointLineSeries3D.PointsCompact = LightningPointLineSeries3D.PointsCompact.RemoveAt(index);
            });
        }

        public override void RemoveAllValues()
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            InvokeInChartControlWithBeginEndUpdate(() => LightningPointLineSeries3D.Clear());
        }

        public override void UpdateValuePair(int index, float xValue, float yValue, float zValue)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Edits the element in place, then InvalidateData marks the change.
                LightningPointLineSeries3D.PointsCompact[index].X = xValue;
                LightningPointLineSeries3D.PointsCompact[index].Y = yValue;
                LightningPointLineSeries3D.PointsCompact[index].Z = zValue;
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }

        public override void SetAllValues(IEnumerable<float> xValues, IEnumerable<float> yValues, IEnumerable<float> zValues)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // The X length sets the point count. For example, 3 X values with 2 Z values throw an
            // index exception before any chart change, and the exception reaches the caller.
            float[] xValuesArray = xValues.ToArray();
            float[] yValuesArray = yValues.ToArray();
            float[] zValuesArray = zValues.ToArray();
            var points = new SeriesPointCompact3D[xValuesArray.Length];
            for (var i = 0; i < xValuesArray.Length; ++i)
            {
                points[i].X = xValuesArray[i];
                points[i].Y = yValuesArray[i];
                points[i].Z = zValuesArray[i];
            }
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningPointLineSeries3D.Clear();
                LightningPointLineSeries3D.PointsCompact = points;
            });
        }
        public override void SetXValues(IEnumerable<float> xValues)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            float[] xValuesArray = xValues.ToArray();

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The existing PointsCompact length drives the loop; a shorter X input is logged
                // inside the wrapper.
                for (int i = 0; i < LightningPointLineSeries3D.PointsCompact.Length; i++)
                {
                    LightningPointLineSeries3D.PointsCompact[i].X = xValuesArray[i];
                }
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }

        public override void SetZValues(IEnumerable<float> zValues)
        {
            if (IsDisposing)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            var zValuesArray = zValues.ToArray();

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Each existing compact point takes the Z value at the same position; extra Z
                // values are ignored.
                for (int i = 0; i < LightningPointLineSeries3D.PointsCompact.Length; i++)
                {
                    LightningPointLineSeries3D.PointsCompact[i].Z = zValuesArray[i];
                }
                // 描画更新開始
                LightningPointLineSeries3D.InvalidateData();
            });
        }
    }
}
