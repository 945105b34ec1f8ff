/*
 * Base class for one cell of a ChartPageLayout. The layout calls SetLayout to place it, Move when
 * shifting, and DetachFromLayout to remove it; in response the element stores its layout and
 * position, subscribes to the layout's LayoutModified and the chart control's Resize, and
 * unsubscribes again. Subclasses receive these and chart-owner or name-manager events through the
 * Handle hooks. Header text is built from the common hierarchical path and a time range, and
 * HeaderTextChanged or HeaderVisibleChanged fire only on real changes, which the layout uses to
 * refresh the control's headers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public abstract class ChartPageLayoutElementBase: IChartPageLayoutElement
  {
    /// <summary>
    /// Used only to log exceptions swallowed by the resize handler.
    /// </summary>
    private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.Chart.ChartPageLayoutElementBase");

    public event EventHandler DetachingFromLayout;

    public event EventHandler DetachedFromLayout;

    public event EventHandler AttachedToLayout;

    public event ch.AlraBex.Lantaria.EventHandler<IChartPageLayoutElement, EventArgs> HeaderTextChanged;

    public event ch.AlraBex.Lantaria.EventHandler<IChartPageLayoutElement, EventArgs> HeaderVisibleChanged;


    /// <summary>
    /// Placed between the path and the time-range text in a combined header.
    /// </summary>
    private const string ELEMENT_HEADER_SEPARATOR = " | ";

    #region Lock

    /// <summary>
    /// Held for writing during DetachFromLayout. Being protected, subclasses can take it as well.
    /// </summary>
    protected readonly ReaderWriterLockSlim Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    #endregion // Lock

    #region Members

    /// <summary>
    /// Null until SetLayout and again after DetachFromLayout; the register and unregister helpers
    /// return early while it is null.
    /// </summary>
    protected ChartPageLayout ChartPageLayout;
    #endregion

    #region IChartPageLayoutElement Members

    /// <summary>
    /// Row and Column change only through SetLayout and Move.
    /// </summary>
    public int Row { get; private set; }

    public int Column { get; private set; }

    ChartPageLayout IChartPageLayoutElement.Layout
    {
      get { return this.ChartPageLayout; }
    }

    IEnumerable<Chart> IChartPageLayoutElement.Charts
    {
      get { return this.GetCharts(); }
    }

    /// <summary>
    /// Null means the element has no header; UpdateHeader derives visibility from this value.
    /// </summary>
    protected string ChartElementHeaderText;
    string IChartPageLayoutElement.HeaderText
    {
      get { return this.ChartElementHeaderText; }
    }

    protected bool ChartElementHeaderVisible;
    bool IChartPageLayoutElement.HeaderVisible
    {
      get { return this.ChartElementHeaderVisible; }
    }

    #endregion

    #region Abstract Methods

    protected abstract PlotModel PlotModel { get; }

    public abstract IAxisSystemElement AxisSystemElement { get; }

    public abstract void Refresh();

    protected abstract string ComputeHeaderText();
    #endregion // Abstract Methods

    /// <summary>
    /// Fields are assigned first so that the attach hook and both register helpers see the layout.
    /// AttachedToLayout is raised last, and none of this runs under Lock.
    /// </summary>
    void IChartPageLayoutElement.SetLayout(ChartPageLayout layout, int row, int column)
    {
      this.ChartPageLayout = layout;
      this.Row = row;
      this.Column = column;

      this.HandleAttachingToLayout();
      this.RegisterChartPageLayoutEvents();
      this.RegisterChartControlEvents();

      this.NotifyAttachedToLayout();
    }

    /// <summary>
    /// DetachingFromLayout is raised before the lock is taken and DetachedFromLayout after it is
    /// released, so handlers of both events run unlocked.
    /// </summary>
    void IChartPageLayoutElement.DetachFromLayout()
    {
      this.NotifyDetachingFromLayout();

      this.Lock.EnterWriteLock();

      try
      {
        this.HandleDetachingFromLayout();
        // Must run before ChartPageLayout is cleared, because both unregister helpers return early
        // once it is null.
        this.UnregisterChartControlEvents();
        this.UnregisterChartPageLayoutEvents();
        this.HandleDetachedFromLayout();

        this.ChartPageLayout = null;
      }
      finally
      {
        this.Lock.ExitWriteLock();
      }

      this.NotifyDetachedFromLayout();
    }

    /// <summary>
    /// Only the position and the move hook change; the subscriptions stay, since the layout is the
    /// same.
    /// </summary>
    void IChartPageLayoutElement.Move(int row, int column)
    {
      this.Row = row;
      this.Column = column;

      this.HandleElementMoved();
    }

    /// <summary>
    /// Text is computed only when a PlotModel exists with more than one data series; otherwise it
    /// is null and the header is hidden. Example: one series gives null and therefore hidden. An
    /// empty string from ComputeHeaderText still counts as visible.
    /// </summary>
    public void UpdateHeader()
    {
      this.SetHeaderText(this.PlotModel != null && this.PlotModel.DataSeries.Count > 1 ? this.ComputeHeaderText() : null);
      this.SetHeaderVisible(this.ChartElementHeaderText != null);
    }

    /// <summary>
    /// Removes only the layout and chart-control subscriptions; the layout reference and the
    /// position are kept.
    /// </summary>
    public virtual void Dispose()
    {
      this.UnregisterChartControlEvents();
      this.UnregisterChartPageLayoutEvents();
    }

    #region Protected Handler Methods

    protected abstract void HandleAttachingToLayout();

    protected abstract void HandleDetachingFromLayout();

    protected abstract void HandleDetachedFromLayout();

    protected virtual void HandleEndUpdateRanks(IDictionary<int, int> modifiedRanks) { }

    protected virtual void HandleBeginModification() { }

    protected virtual void HandleEndModification() { }

    protected abstract void HandleLayoutModified();

    protected abstract void HandleElementMoved();

    protected abstract void HandleChartControlResize();

    protected abstract void HandleSeriesNameManagerCommonPathChanged();
    #endregion //Protected Handler Methods

    #region Protected Methods

    protected void NotifyDetachingFromLayout()
    {
      this.DetachingFromLayout?.Invoke(this, EventArgs.Empty);
    }

    protected void NotifyDetachedFromLayout()
    {
      this.DetachedFromLayout?.Invoke(this, EventArgs.Empty);
    }

    protected void NotifyAttachedToLayout()
    {
      this.AttachedToLayout?.Invoke(this, EventArgs.Empty);
    }

    protected abstract IEnumerable<Chart> GetCharts();

    protected void NotifyHeaderTextChanged()
    {
      this.HeaderTextChanged?.Invoke(this, EventArgs.Empty);
    }

    protected void NotifyHeaderVisibilityChanged()
    {
      this.HeaderVisibleChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion //Protected Methods

    #region Header

    /// <summary>
    /// Example: "A/B" with "1h" gives "A/B | 1h", a path alone gives the path, and neither gives an
    /// empty string rather than null.
    /// </summary>
    protected string ComputeHeaderText(string path, string timeRangeText)
    {
      if (!String.IsNullOrEmpty(path) && !String.IsNullOrEmpty(timeRangeText))
      {
        return path + ELEMENT_HEADER_SEPARATOR + timeRangeText;
      }
      if (!String.IsNullOrEmpty(path))
      {
        return path;
      }
      if (!String.IsNullOrEmpty(timeRangeText))
      {
        return timeRangeText;
      }

      return String.Empty;
    }

    /// <summary>
    /// A time range is shown only if the whole owner has more than one distinct non-null TimeRange
    /// and this element's series share exactly one. Example: all series hold R1 and R2 and this
    /// element holds only R1, giving R1's text; if every series holds R1, no range is shown. An
    /// invalid range also gives empty text.
    /// </summary>
    protected virtual string ComputeHeaderText(IChartOwner chartOwner, IEnumerable<IDataSeries> seriesList, IEnumerable<IDataSeries> allSeriesList)
    {
      var timeRanges = seriesList
                       .Select(s => s.TimeRange)
                       .Where(t => t != null)
                       .Distinct()
                       .ToList();

      var timeRange = allSeriesList
                      .Select(s => s.TimeRange)
                      .Where(t => t != null)
                      .Distinct()
                      .ToList().Count > 1 ? (timeRanges.Count == 1 ? timeRanges.Single() : null) : null;

      var timeRangeText = timeRange != null && timeRange.IsValid ? SeriesTextHelper.GetTimeRangeText(timeRange.Min, timeRange.Max, true) : String.Empty;

      var displayedSeriesList = seriesList.Where(s => s.IsDisplayedInLegend).ToArray();

      // The path is taken only from series displayed in the legend.
      var path = chartOwner.HierarchicalNameManager.GetCommonPathPart(displayedSeriesList.Select(s => s.HierarchicalNamedNode));

      return ComputeHeaderText(path, timeRangeText);
    }

    /// <summary>
    /// Strings compare by value here, so HeaderTextChanged fires only when the text actually
    /// differs.
    /// </summary>
    protected void SetHeaderText(string text)
    {
      if (text == this.ChartElementHeaderText)
      {
        return;
      }

      this.ChartElementHeaderText = text;

      this.NotifyHeaderTextChanged();
    }

    protected void SetHeaderVisible(bool visible)
    {
      if (visible == this.ChartElementHeaderVisible)
      {
        return;
      }

      this.ChartElementHeaderVisible = visible;

      this.NotifyHeaderVisibilityChanged();
    }
    #endregion //Header

    #region Events

    #region ChartOwner

    /// <summary>
    /// Subclasses must pass the same owner to UnregisterChartOwnerEvents. The name manager is read
    /// at call time, so its handler is added only if one is present then.
    /// </summary>
    protected void RegisterChartOwnerEvents(IChartOwner chartOwner)
    {
      if (chartOwner == null)
      {
        return;
      }

      chartOwner.EndUpdateRanks += this.OnOwnerEndUpdateRanks;

      chartOwner.BeginModification += this.OnChartOwnerBeginModification;
      chartOwner.EndModification += this.OnChartOwnerEndModification;

      if (chartOwner.HierarchicalNameManager != null)
      {
        chartOwner.HierarchicalNameManager.PathsChanged += this.OnSeriesNameManagerPathsChanged;
      }
    }

    protected void UnregisterChartOwnerEvents(IChartOwner chartOwner)
    {
      if (chartOwner == null)
      {
        return;
      }

      chartOwner.EndUpdateRanks -= this.OnOwnerEndUpdateRanks;

      chartOwner.BeginModification -= this.OnChartOwnerBeginModification;
      chartOwner.EndModification -= this.OnChartOwnerEndModification;

      if (chartOwner.HierarchicalNameManager != null)
      {
        chartOwner.HierarchicalNameManager.PathsChanged -= this.OnSeriesNameManagerPathsChanged;
      }
    }
    #endregion // ChartOwner

    #region ChartPageLayout

    private void RegisterChartPageLayoutEvents()
    {
      if (this.ChartPageLayout == null)
      {
        return;
      }

      this.ChartPageLayout.LayoutModified += this.OnPageLayoutModified;
    }

    private void UnregisterChartPageLayoutEvents()
    {
      if (this.ChartPageLayout == null)
      {
        return;
      }

      this.ChartPageLayout.LayoutModified -= this.OnPageLayoutModified;
    }
    #endregion // ChartPageLayout

    #region ChartControl

    /// <summary>
    /// Both the layout and its ChartControl must be present to subscribe.
    /// </summary>
    private void RegisterChartControlEvents()
    {
      if (this.ChartPageLayout?.ChartControl == null)
      {
        return;
      }

      this.ChartPageLayout.ChartControl.Resize += this.OnChartControlResize;
    }

    private void UnregisterChartControlEvents()
    {
      if (this.ChartPageLayout?.ChartControl == null)
      {
        return;
      }

      this.ChartPageLayout.ChartControl.Resize -= this.OnChartControlResize;
    }

    #endregion // ChartControl
    #endregion // Events

    #region Helpers

    #region Related to Events

    private void OnPageLayoutModified(object sender, EventArgs args)
    {
      this.HandleLayoutModified();
    }

    /// <summary>
    /// Exceptions from the subclass hook are logged and swallowed, so they do not propagate out of
    /// the control's Resize event.
    /// </summary>
    private void OnChartControlResize(object sender, EventArgs args)
    {
      try
      {
        this.HandleChartControlResize();
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
      }
    }

    /// <summary>
    /// The commonPathChanged flag is ignored; the hook runs on every PathsChanged.
    /// </summary>
    private void OnSeriesNameManagerPathsChanged(object sender, bool commonPathChanged)
    {
      this.HandleSeriesNameManagerCommonPathChanged();
    }

    /// <summary>
    /// Passes the event's dictionary payload to the hook.
    /// </summary>
    private void OnOwnerEndUpdateRanks(IChartOwner sender, ch.AlraBex.Lantaria.EventArgs<IDictionary<int, int>> args)
    {
      this.HandleEndUpdateRanks(args.Data);
    }

    private void OnChartOwnerBeginModification(IChartOwner sender, EventArgs args)
    {
      this.HandleBeginModification();
    }

    private void OnChartOwnerEndModification(IChartOwner sender, EventArgs args)
    {
      this.HandleEndModification();
    }
    #endregion // Related to Events
    #endregion // Helpers
  }
}
