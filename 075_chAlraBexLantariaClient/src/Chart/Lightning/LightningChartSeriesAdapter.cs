/*
 * Base class for the series adapters. It keeps the control used to marshal work and resolves the
 * LightningChart through the managed series' chart adapter. Chart edits run inside that control's
 * Invoke. They are framed by a begin/end update pair on the chart adapter, and exceptions are
 * logged instead of rethrown.
 */
using System;
namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartSeriesAdapter"/>型のアダプターの基本クラスです。
    /// </summary>
    public abstract class LightningChartSeriesAdapter : IChartSeriesAdapter
    {
        /// <summary>
        /// Every action passed to InvokeInChartControl runs through this control's Invoke.
        /// </summary>
        private readonly ChartControl m_chartControl;
        private readonly Logger _logger = LoggerProvider.GetLogger("Lightning");

        /// <summary>
        /// 管理するシリーズオブジェクトを返します。
        /// </summary>
        protected abstract ChartSeries ChartSeries { get; }

        /// <inheritdoc />
        public abstract void Dispose();

        /// <summary>
        /// Dispose済みシリーズへの描画要求防止
        /// Disposeの中から設定されるとアクセス可能となります。
        /// </summary>
        protected bool IsDisposing { get; set; }

        /// <summary>
        /// チャートアダプタを返します。
        /// </summary>
        protected LightningChartAdapter ChartAdapter =>
            (LightningChartAdapter)ChartSeries.Chart.ChartAdapter;
        
        /// <summary>
        /// <see cref="LightningChart"/>型のチャートオブジェクトを返します。
        /// </summary>
        protected Arction.WinForms.Charting.LightningChart LightningChart => ChartAdapter.GetLightningChart();

        /// <inheritdoc cref="LightningChartSeriesAdapter"/>
        protected LightningChartSeriesAdapter(ChartControl chartControl)
        {
            if (chartControl == null)
            {
                throw new ArgumentNullException(nameof(chartControl));
            }
            m_chartControl = chartControl;
        }

        protected void InvokeInChartControl(Action action)
        {
            m_chartControl.Invoke(action);
        }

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

        protected void InvokeInChartControlWithBeginEndUpdate(Action action)
        {
            var executeAction = new Action(() =>
            {
                // EndUpdate runs in the finally block, so every BeginUpdate is matched even when
                // the action throws.
                BeginUpdate();
                try
                {
                    action.Invoke();
                }
                // ErrorHandle: #2. LightningChartのメソッドの呼び出しで発生処理は、呼び元にスローできないし、発生しても処理を止める必要ないのでログだけ記録する
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so callers get no sign that the
                    // action failed.
                    _logger.Error(ex);
                }
                finally
                {
                    EndUpdate();
                }
            });
            InvokeInChartControl(executeAction);
        }

        protected void InvokeInChartControlWithImmediateBeginEndUpdate(Action action)
        {
            var executeAction = new Action(() =>
            {
                // Same framing as the normal variant, but using the chart adapter's Immediate
                // begin/end update pair.
                ImmediateBeginUpdate();
                try
                {
                    action.Invoke();
                }
                // ErrorHandle: #3. LightningChartのメソッドの呼び出しで発生処理は、呼び元にスローできないし、発生しても処理を止める必要ないのでログだけ記録する
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
                finally
                {
                    ImmediateEndUpdate();
                }
            });
            InvokeInChartControl(executeAction);
        }
    }
}
