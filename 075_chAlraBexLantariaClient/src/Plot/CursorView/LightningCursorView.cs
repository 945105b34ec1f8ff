/*
 * Base for cursor views drawn on a LightningChart. It rejects any chart whose adapter is not a
 * LightningChartAdapter and forwards the chart control's key presses to overridable handlers. The
 * key handlers are attached in RegisterEvents before the base registration runs, and detached in
 * Dispose before the base disposal runs. Derived classes run chart changes on the chart owner's
 * thread through the Invoke helpers. These helpers wrap the work in an update block of the adapter
 * and log, rather than rethrow, any exception from the work.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public abstract class LightningCursorView : CursorView
{
    #region Private fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningCursorView));

    #endregion

    #region Protected fields

    /// <summary>
    /// Set once in the constructor; it is not null once construction succeeds.
    /// </summary>
    protected LightningChartAdapter ChartAdapter;

    #endregion

    #region Constructor

    protected LightningCursorView(DataCursor.DataCursor dataCursor, Client.Chart.Chart chart, AxisSystem.AxisSystemData axisSystemData)
        : base(dataCursor, chart, axisSystemData)
    {
        // The "as" cast yields null for any other adapter type, and the check below turns that
        // into NotSupportedException.
        ChartAdapter = chart.ChartAdapter as LightningChartAdapter;

        if (ChartAdapter == null)
        {
            throw new NotSupportedException($"Only {nameof(LightningChartAdapter)} is supported.");
        }
    }
    #endregion

    #region Public methods

    public override void Dispose()
    {
        UnregisterLightningChartEvents();

        base.Dispose();
    }
    #endregion

    #region Protected methods

    protected override void RegisterEvents()
    {
        RegisterLightningChartEvents();

        base.RegisterEvents();
    }

    /// <summary>
    /// Empty hooks that subclasses override to react to keys pressed while the chart control has
    /// focus.
    /// </summary>
    protected virtual void OnLightningChartKeyDown(object sender, KeyEventArgs keyEventArgs)
    {
    }

    protected virtual void OnLightningChartKeyUp(object sender, KeyEventArgs keyEventArgs)
    {
    }
    /// <summary>
    /// Throws when Chart or its Owner is missing, so derived constructors and RegisterEvents may
    /// only run after the chart has an owner.
    /// </summary>
    protected void InvokeIfRequired(Action action)
    {
        if (Chart?.Owner == null)
        {
            throw new NotSupportedException("Chart or ChartOwner should be set when registering events. Maybe register events is called at the wrong place.");
        }

        Chart.Owner.InvokeIfRequired(action);
    }
    protected void ImmediateBeginUpdate()
    {
        ChartAdapter.ImmediateBeginUpdate();
    }

    protected void ImmediateEndUpdate()
    {
        ChartAdapter.ImmediateEndUpdate();
    }

    /// <summary>
    /// The finally block pairs every BeginUpdate with EndUpdate even when the action throws. The
    /// exception is logged and swallowed, so callers never see it.
    /// </summary>
    protected void InvokeInChartControlWithBeginEndUpdate(Action action)
    {
        InvokeIfRequired(() =>
        {
            ChartAdapter.BeginUpdate();
            try
            {
                action();
            }
            catch (Exception exc)
            {
                _logger.Error(exc);
            }
            finally
            {
                ChartAdapter.EndUpdate();
            }
        });
    }

    /// <summary>
    /// Same pattern, using the adapter's immediate begin and end update pair instead.
    /// </summary>
    protected void InvokeInChartControlWithImmediateBeginEndUpdate(Action action)
    {
        InvokeIfRequired(() =>
        {
            ImmediateBeginUpdate();
            try
            {
                action();
            }
            catch (Exception exc)
            {
                _logger.Error(exc);
            }
            finally
            {
                ImmediateEndUpdate();
            }
        });
    }

    #endregion

    #region Private methods

    private void RegisterLightningChartEvents()
    {
        // Assumes the adapter returns a WinForms Control; the cast throws for anything else.
        var chartControl = (Control)Chart.ChartAdapter.GetLightningChart();

        chartControl.KeyUp += OnLightningChartKeyUp;
        chartControl.KeyDown += OnLightningChartKeyDown;
    }

    private void UnregisterLightningChartEvents()
    {
        // Must resolve the same control as registration did, so that -= removes exactly the
        // handlers added there.
        var chartControl = (Control)Chart.ChartAdapter.GetLightningChart();

        chartControl.KeyUp -= OnLightningChartKeyUp;
        chartControl.KeyDown -= OnLightningChartKeyDown;
    }

    #endregion
}
