using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart;

/// <summary>
/// Base class for all curve based chart series.
/// </summary>
public abstract class CurveBasedChartSeries : ChartSeries
{
    #region Protected Properties

    /// <summary>
    /// Gets a flag indicating if markers should be displayed for this <see cref="CurveBasedChartSeries"/>.
    /// </summary>
    protected virtual bool CurveFormatDisplayMarkers => true;

    /// <summary>
    /// Gets a flag indicating if markers are forced to be displayed.
    /// </summary>
    protected virtual bool CurveFormatForceDisplayMarkers => false;

    /// <summary>
    /// Gets a flag indicating if the lines should be displayed for this <see cref="CurveBasedChartSeries"/>.
    /// </summary>
    protected virtual bool CurveFormatDisplayLine => true;

    /// <summary>
    /// Gets a flag indicating if the markers should be displayed in baseline mode.
    /// </summary>
    protected virtual bool DisplayBaselineMarkers => false;

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the <see cref="Curve"/> displayed in this <see cref="CurveBasedChartSeries"/>.
    /// </summary>
    public Curve Curve => (Curve)AxisSystemData;

    /// <summary>
    /// Gets the style of this <see cref="CurveBasedChartSeries"/>.
    /// </summary>
    public CurveBasedChartSeriesStyle Style { get; }

    /// <inheritdoc />
    public override bool Visible
    {
        get => Curve.Visible;
        set
        {
            if (value.Equals(Curve.Visible))
            {
                return;
            }

            Curve.Visible = value;
        }
    }

    /// <inheritdoc />
    public override bool Selected
    {
        get => Curve.Selected;
        set
        {
            if (value.Equals(Curve.Selected))
            {
                return;
            }

            Curve.Selected = value;
        }
    }

    #endregion

    #region Constructors

    // ReSharper disable once TooManyDependencies
    /// <summary>
    /// Initializes a new instance of the <see cref="CurveBasedChartSeries"/> class.
    /// </summary>
    /// <param name="curve">The curve displayed by the series.</param>
    /// <param name="baselineMode">The baseline mode of the series.</param>
    protected CurveBasedChartSeries(Curve curve, ChartSeriesBaselineMode baselineMode) : base(curve, baselineMode)
    {
        // Baseline-only series draw dotted so they read apart from the solid live curve of the
        // same colour.
        var linePattern = baselineMode == ChartSeriesBaselineMode.Baseline
            ? ChartSeriesLinePattern.Dotted
            : ChartSeriesLinePattern.Solid;
        // Style takes its starting colour from the data series; later changes arrive through
        // ColorChanged.
        Style = new CurveBasedChartSeriesStyle(this, Curve.DataSeries.Color, linePattern);

        // Matched by the unsubscribe in Dispose; if it is left out, the data series keeps this
        // disposed series alive and still calls UpdateSeriesColor.
        Curve.DataSeries.ColorChanged += OnSeriesColorChanged;

        // Computed once here because the style starts with both flags false; later updates come
        // only from events.
        UpdateLineVisible();
        UpdateMarkersVisible();
    }

    #endregion

    #region Public methods

    /// <inheritdoc />
    public override void Dispose()
    {
        // Unsubscribe before disposing Style so a late colour change cannot write to a disposed
        // style.
        Curve.DataSeries.ColorChanged -= OnSeriesColorChanged;
        Style.Dispose();

        base.Dispose();
    }

    /// <summary>
    /// Registers to curve events.
    /// </summary>
    protected void RegisterCurveEvents()
    {
        // Curve is a cast of AxisSystemData, so it is null only when the base was built without
        // data; then there is nothing to subscribe to.
        if (Curve is null)
        {
            return;
        }

        Curve.CurvePointsChanged += OnCurvePointsChanged;
        Curve.CurveAllPointsUpdated += OnCurveAllPointsUpdated;
        Curve.CurveAllPointsRemoved += OnCurveAllPointsRemoved;
        Curve.Rebuilt += OnCurveRebuilt;
        Curve.VisibleStateChanged += OnCurveVisibleStateChanged;
        Curve.SelectedStateChanged += OnCurveSelectedStateChanged;
        Curve.CanShowPointsChanged += OnCurveCanShowPointsChanged;
        Curve.ShouldShowPointsChanged += OnCurveShouldShowPointsChanged;
        Curve.BaselineDataChanged += OnCurveBaselineDataChanged;
        Curve.SlowRollDataChanged += OnCurveSlowRollDataChanged;

        // Decimation events exist only on IDataSeries; other series types never change marker
        // visibility through decimation.
        if (Curve.Series is IDataSeries dataSeries)
        {
            dataSeries.DecimationInformationChanged += OnDataSeriesDecimationInformationChanged;
        }
    }

    /// <summary>
    /// Unregisters from curve events.
    /// </summary>
    protected void UnregisterCurveEvents()
    {
        // Must mirror RegisterCurveEvents exactly, or handlers stay attached and throw
        // ObjectDisposedException after disposal.
        if (Curve is null)
        {
            return;
        }

        Curve.CurvePointsChanged -= OnCurvePointsChanged;
        Curve.CurveAllPointsUpdated -= OnCurveAllPointsUpdated;
        Curve.CurveAllPointsRemoved -= OnCurveAllPointsRemoved;
        Curve.Rebuilt -= OnCurveRebuilt;
        Curve.VisibleStateChanged -= OnCurveVisibleStateChanged;
        Curve.SelectedStateChanged -= OnCurveSelectedStateChanged;
        Curve.CanShowPointsChanged -= OnCurveCanShowPointsChanged;
        Curve.ShouldShowPointsChanged -= OnCurveShouldShowPointsChanged;
        Curve.BaselineDataChanged -= OnCurveBaselineDataChanged;
        Curve.SlowRollDataChanged -= OnCurveSlowRollDataChanged;

        if (Curve.Series is IDataSeries dataSeries)
        {
            dataSeries.DecimationInformationChanged -= OnDataSeriesDecimationInformationChanged;
        }
    }

    #endregion

    #region Non-Public methods

    /// <summary>
    /// Handles points change
    /// </summary>
    /// <param name="indexes"></param>
    // ReSharper disable once ParameterTypeCanBeEnumerable.Local
    protected abstract void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> indexes);

    /// <summary>
    /// Handles removing all points from the curve.
    /// </summary>
    protected abstract void HandleAllPointsRemoved();

    /// <summary>
    /// Handles curve rebuilt events.
    /// </summary>
    protected abstract void HandleCurveRebuilt();

    /// <summary>
    /// Handles baseline data changed events.
    /// </summary>
    protected abstract void HandleCurveBaselineDataChanged();

    /// <summary>
    /// Handles slowroll angle data changed events.
    /// </summary>
    protected abstract void HandleCurveSlowrollDataChanged();

    /// <summary>
    /// Handles all points updated event.
    /// </summary>
    /// <remarks>Does not remove then add points, but reset then all points at once.</remarks>
    protected void HandleAllPointsUpdated()
    {
        // A bulk update is treated as a full rebuild instead of per-point remove and add.
        HandleCurveRebuilt();
    }

    /// <summary>
    /// Updates the color of this series.
    /// </summary>
    /// <remarks>Can be overridden to update color of series elements.</remarks>
    protected virtual void UpdateSeriesColor()
    {
        Style.CurveColor = Curve.DataSeries.Color;
    }

    /// <summary>
    /// Updates the visibility of lines.
    /// </summary>
    protected void UpdateLineVisible()
    {
        // Baseline-only mode always shows the line, even when the format or curve would hide it,
        // since the dotted line is the only thing drawn.
        Style.LineVisible = BaselineMode == ChartSeriesBaselineMode.Baseline
                            || (CurveFormatDisplayLine && Curve.CanShowLine);
    }

    /// <summary>
    /// Updates the visibility of markers.
    /// </summary>
    // ReSharper disable once ComplexConditionExpression
    protected void UpdateMarkersVisible()
    {
        // Markers not displayed if:
        // - series is in baseline only mode
        // - all points are hidden for the curve
        // - curve format is set to not display markers
        // - show points is false (towards observed axis)
        // - data set is decimated
        // Exceptions are:
        // - the curve forces the markers to be shown
        // - display baseline markers is true and mode only baseline
        // - force display markers is true while the curve can show points (not in baseline only mode)
        Style.MarkersVisible = (Curve.ForceShowMarkers
                                || (DisplayBaselineMarkers && BaselineMode == ChartSeriesBaselineMode.Baseline)
                                || (BaselineMode != ChartSeriesBaselineMode.Baseline
                                    && Curve.CanShowPoint
                                    && (CurveFormatForceDisplayMarkers
                                        || (CurveFormatDisplayMarkers
                                            && Curve.ShouldShowPoints
                                            && !IsDataDecimated()))));
    }

    /// <summary>
    /// Every curve handler throws once disposed, so an event arriving after disposal shows up at
    /// once instead of touching released chart state.
    /// </summary>
    private void OnCurvePointsChanged(object sender, MultipleOrderedItemsEventsArgs<int> e)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        // Filtered per operation; may be empty when every change is an Update in baseline-only
        // mode, and HandlePointsChanged is still called.
        var indexes = new List<KeyValuePair<OperationType, int>>();
        foreach (var itemChange in e.ItemsChanges)
        {
            switch (itemChange.Key)
            {
                // For baseline only mode, only add/remove events are useful.
                case OperationType.Add:
                case OperationType.Remove:
                {
                    indexes.Add(itemChange);
                    break;
                }
                case OperationType.Update:
                {
                    // Any other mode, including OnlyBaseline, drops updates: baseline points do
                    // not move when live values are updated.
                    if (BaselineMode == ChartSeriesBaselineMode.Measure
                        || BaselineMode == ChartSeriesBaselineMode.Measure)
                    {
                        indexes.Add(itemChange);
                    }

                    break;
                }
            }
        }

        HandlePointsChanged(indexes);
    }

    private void OnCurveAllPointsUpdated(object sender, EventArgs eventArgs)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        // Unlike OnCurvePointsChanged, an unknown mode throws here instead of being ignored.
        switch (BaselineMode)
        {
            case ChartSeriesBaselineMode.Measure:
            case ChartSeriesBaselineMode.Baseline:
            {
                HandleAllPointsUpdated();
                break;
            }
            case ChartSeriesBaselineMode.Deviation:
            {
                // Baseline-only series ignore bulk updates of live points for the same reason they
                // ignore Update operations.
                break;
            }
            default:
            {
                throw new NotSupportedException($"BaselineMode {BaselineMode} is unknown.");
            }
        }
    }

    private void OnCurveAllPointsRemoved(object sender, EventArgs eventArgs)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        HandleAllPointsRemoved();
    }

    private void OnCurveRebuilt(Lantaria.Client.AxisSystem.AxisSystemData sender, EventArgs args)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        HandleCurveRebuilt();
    }

    private void OnCurveVisibleStateChanged(object sender, EventArgs e)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        NotifyVisibleStateChanged();
    }

    private void OnCurveSelectedStateChanged(object sender, EventArgs e)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        NotifySelectedStateChanged();
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnCurveCanShowPointsChanged(object sender, EventArgs e)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        // Only marker visibility depends on these flags; line visibility is left as it is.
        UpdateMarkersVisible();
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnCurveShouldShowPointsChanged(object sender, EventArgs e)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        UpdateMarkersVisible();
    }

    private void OnDataSeriesDecimationInformationChanged(IDataSeries sender,
        EventArgs<ISeriesDataDecimationInfo, ISeriesDataDecimationInfo> args)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        // Update markers visibility only when the decimation changed (decimated to complete and reverse).
        if ((args.Data is not null && args.Data2 is null)
            || (args.Data is null && args.Data2 is not null)
            || (args.Data is not null
                && args.Data2 is not null
                && args.Data.IsDataDecimated != args.Data2.IsDataDecimated))
        {
            UpdateMarkersVisible();
        }
    }

    private bool IsDataDecimated()
    {
        // NOTE: it seems that in live plot assessment, the dataset for live plot update
        // is not always decimated...
        // In additon, actually, for live plot, the IDataSeries objects are LivePlotSeriesProvider objects
        // created in point data set provider with all the samples, combined with lp dataset decimation factor
        // for display...
        if (Chart is null || Chart.AxisSystem.PlotModel.IsLiveData)
        {
            return false;
        }

        // Series that are not IDataSeries, or have no decimation info, count as decimated, which
        // hides markers unless a force flag applies.
        var decimationInformation = (Curve.Series as IDataSeries)?.DecimationInformation;
        if (decimationInformation is null)
        {
            return true;
        }

        return decimationInformation.IsDataDecimated;
    }

    private void OnCurveBaselineDataChanged(Lantaria.Client.AxisSystem.AxisSystemData sender, EventArgs args)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        HandleCurveBaselineDataChanged();
    }

    private void OnCurveSlowRollDataChanged(Lantaria.Client.AxisSystem.AxisSystemData sender, EventArgs args)
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }

        HandleCurveSlowrollDataChanged();
    }

    /// <summary>
    /// Not guarded by IsDisposed, unlike the curve handlers; Dispose unsubscribes it first.
    /// </summary>
    private void OnSeriesColorChanged(IDataSeries sender, EventArgs args)
    {
        UpdateSeriesColor();
    }

    #endregion
}
