/*
 * Holds the state that every chart series shares: its axis system data, its baseline mode and a
 * disposed flag. It also provides visibility and selection change events, which subclasses raise
 * through the protected notify methods.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public abstract class ChartSeries : IDisposable
  {
    public AxisSystemData AxisSystemData { get; }

    public abstract Chart Chart { get; }
    protected bool IsDisposed { get; set; }

    private ChartSeriesBaselineMode m_baselineMode;
    public ChartSeriesBaselineMode BaselineMode
    {
      get => m_baselineMode;
      set
      {
        // Setting the current value again does nothing, so HandleBaselineModeChanged runs only on
        // a real change, such as Measure to Deviation.
        if (value.Equals(m_baselineMode))
        {
          return;
        }

        m_baselineMode = value;
        HandleBaselineModeChanged();
      }
    }

    public abstract IChartSeriesAdapter ChartSeriesAdapter { get; }

    public abstract void HandleApplySlowRollCompensationChanged();

    protected abstract void HandleBaselineModeChanged();

    public abstract bool Visible { get; set; }

    public event EventHandler VisibleStateChanged;

    public abstract bool Selected { get; set; }

    public event EventHandler SelectedStateChanged;

    protected ChartSeries(AxisSystemData axisSystemData, ChartSeriesBaselineMode baselineMode)
    {
      if (axisSystemData == null)
      {
        throw new ArgumentNullException(nameof(axisSystemData));
      }

      AxisSystemData = axisSystemData;
      // The field is set directly rather than through the property, so HandleBaselineModeChanged
      // is never called before the derived constructors have run.
      m_baselineMode = baselineMode;
    }

    public virtual void Dispose()
    {
      // Only marks the series as disposed; subclasses override this to release their own
      // resources.
      IsDisposed = true;
    }

    protected void NotifyVisibleStateChanged()
    {
      VisibleStateChanged?.Invoke(this, EventArgs.Empty);
    }

    protected void NotifySelectedStateChanged()
    {
      SelectedStateChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
