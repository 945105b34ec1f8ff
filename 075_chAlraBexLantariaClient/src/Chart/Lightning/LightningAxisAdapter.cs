/*
 * Abstract base for adapters that bind an application ChartAxis to a LightningChart control. The
 * constructor requires a non-null axis, a non-null chart, and a chart whose adapter is a
 * LightningChartAdapter. Subclasses supply Orientation, Initialize and UpdateAxisTitle. They use
 * the protected helpers to run code on the chart control's thread and to wrap changes in the chart
 * adapter's BeginUpdate/EndUpdate pair.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class LightningAxisAdapter : IAxisAdapter, IDisposable
    {
        public abstract LantariaAxisOrientation Orientation { get; }

        public abstract void Initialize();

        protected abstract void UpdateAxisTitle();

        protected LightningChart LightningChart { get; }

        protected ChartAxis ChartAxis { get; }

        public virtual Axis Axis => ChartAxis.Axis;

        protected bool IsDisposed { get; private set; }

        protected const ulong SCROLLBAR_NORMALIZED_LENGTH = 1000;

        protected const int SCROLLBAR_WIDTH = 16;

        protected LightningChartAdapter ChartAdapter;

        protected LightningAxisAdapter(ChartAxis chartAxis, LightningChart lightningChart)
        {
            ChartAxis = chartAxis ?? throw new ArgumentNullException(nameof(chartAxis));

            // ChartAxis is already assigned when this check runs. A chart that is backed by any
            // other adapter type fails construction with NotSupportedException.
            ChartAdapter = chartAxis.Chart.ChartAdapter as LightningChartAdapter;
            if (ChartAdapter == null)
            {
                throw new NotSupportedException("Internal chart object mismatch");
            }

            LightningChart = lightningChart ?? throw new ArgumentNullException(nameof(lightningChart));

            _logger.Debug("Creating adapter {0}", GetHashCode());
        }

        /// <summary>
        /// Only records the disposed state and logs it. Subclasses detach their own event handlers
        /// before calling this.
        /// </summary>
        public virtual void Dispose()
        {
            IsDisposed = true;

            _logger.Debug("Disposing adapter {0}", GetHashCode());
        }

        /// <summary>
        /// Builds a custom .NET number format by formatting zero with itself. For example, 3
        /// decimal places gives "0.000"; when showAllDigits is false every '0' becomes '#', giving
        /// "#.###", which hides trailing zeros. A negative decimalPlaces count is treated as 0.
        /// </summary>
        protected string GetCustomNumericLabelFormat(int decimalPlaces, bool showAllDigits)
        {
            string labelFormat = 0.0f.ToString("0." + new string('0', Math.Max(0, decimalPlaces)), System.Globalization.CultureInfo.InvariantCulture);
            return showAllDigits ? labelFormat : labelFormat.Replace('0', '#');
        }

        /// <summary>
        /// Runs the action on the chart's thread inside BeginUpdate/EndUpdate. An exception from
        /// the action is logged and swallowed, and EndUpdate still runs, so the update nesting
        /// stays balanced.
        /// </summary>
        protected void InvokeInChartControlWithBeginEndUpdate(Action action)
        {
            LightningChart.InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
                    action.Invoke();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        protected void InvokeIfRequired(Action action)
        {
            if (LightningChart == null)
            {
                throw new NotSupportedException("LightningChart must not be null");
            }
            LightningChart.InvokeIfRequired(action);
        }

        /// <summary>
        /// Each BeginUpdate must be matched by an EndUpdate. Callers in this document pair them
        /// with try/finally.
        /// </summary>
        protected void BeginUpdate()
        {
            ChartAdapter.BeginUpdate();
        }

        protected void EndUpdate()
        {
            ChartAdapter.EndUpdate();
        }

        protected void ImmediateBeginUpdate()
        {
            ChartAdapter.ImmediateBeginUpdate();
        }

        protected void ImmediateEndUpdate()
        {
            ChartAdapter.ImmediateEndUpdate();
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
