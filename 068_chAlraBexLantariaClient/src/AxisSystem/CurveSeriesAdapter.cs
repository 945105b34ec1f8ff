using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

/// <summary>
/// Defines an adapter for integrating a data series with the plot panel for curves.
/// </summary>
public abstract class CurveSeriesAdapter : IDisposable
{
    #region Private fields

    // The encapsulated data series for which the adapter has been designed.
    private readonly IDataSeries m_series;

    #endregion

    #region Public events

    /// <summary>
    /// Event raised when the points have changed, this means that the points in the data series have been modified.
    /// </summary>
    public event EventHandler<MultipleOrderedItemsEventsArgs<int>>? PointsChanged;

    /// <summary>
    /// Event raised when all the points in the data series have been updated.
    /// </summary>
    public event EventHandler? AllPointsUpdated;

    /// <summary>
    /// Event raised when all the points in the data series have been removed.
    /// </summary>
    public event EventHandler? AllPointsRemoved;

    /// <summary>
    /// Event called when the Visible state of the series has changed.
    /// </summary>
    public event EventHandler? VisibleStateChanged;

    /// <summary>
    /// Event called when the Selected state of the series has changed.
    /// </summary>
    public event EventHandler? SelectedStateChanged;

    /// <summary>
    /// Event raised when the data series has changed its <see cref="IDataSeries.ShowPoints"/> flag.
    /// </summary>
    public event EventHandler? ShowPointsChanged;

    /// <summary>
    /// Occurs when the baseline data have changed.
    /// </summary>
    public event EventHandler? BaselineDataChanged;

    /// <summary>
    /// Occurs when the slow roll Data has been modified.
    /// </summary>
    public event EventHandler? SlowRollDataChanged;

    /// <summary>
    /// Occurs when the data limitation properties have changed.
    /// </summary>
    public event EventHandler? DataLimitationChanged;

    #endregion

    #region Public properties

    /// <summary>
    /// The adapted series, passed in at construction and never null.
    /// </summary>
    public IDataSeries Series => m_series;

    /// <summary>
    /// Reads and writes go straight to the series; a change comes back through the series event and
    /// is re-raised as VisibleStateChanged.
    /// </summary>
    public bool Visible
    {
        get
        {
            return m_series.Visible;
        }
        set
        {
            m_series.Visible = value;
        }
    }

    public bool Selected
    {
        get
        {
            return m_series.Selected;
        }

        set
        {
            m_series.Selected = value;
        }
    }

    /// <summary>
    /// Read-only views of the series display flags; only ShowPoints changes are forwarded as an
    /// event.
    /// </summary>
    public bool PointsVisible
    {
        get
        {
            return m_series.ShowPoints;
        }
    }

    public bool LineVisible
    {
        get
        {
            return m_series.ShowLine;
        }
    }

    public bool ForceShowMarkers
    {
        get
        {
            return m_series.ForceShowMarkers;
        }
    }

    /// <summary>
    /// Number of points the curve can draw; each subclass decides how this maps onto the underlying
    /// series.
    /// </summary>
    public abstract int PointCount
    {
        get;
    }

    public abstract bool IsSlowRollSupported
    {
        get;
    }

    #endregion

    #region Public constructors

    /// <summary>
    /// Initializes the adapter for the specified data series.
    /// </summary>
    /// <param name="series">The data series to adapt.</param>
    protected CurveSeriesAdapter(IDataSeries series)
    {
        // Rejected here because every property and event registration below dereferences the
        // series.
        if (series is null)
        {
            throw new ArgumentNullException(nameof(series));
        }

        m_series = series;

        // Subscribes to the series in the constructor, so Dispose must be called to release those
        // subscriptions; otherwise the series keeps this adapter reachable.
        RegisterSeriesEvents();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Retrieves a value from the series for the specified index and dimension.
    /// </summary>
    /// <typeparam name="T">The type of the value to retrieve.</typeparam>
    /// <param name="index">The index in the series.</param>
    /// <param name="seriesDimension">The dimension of the series to access.</param>
    /// <param name="value">The retrieved value.</param>
    /// <returns><c>true</c> if the value is available; otherwise, <c>false</c>.</returns>
    public abstract bool GetValue<T>(double index, ISeriesDimension seriesDimension, out T value);

    /// <summary>
    /// Retrieves the full-scale deviation (FSD) value from the series for the specified index and dimension.
    /// </summary>
    /// <param name="index">The index in the series to access.</param>
    /// <param name="seriesDimension">The dimension of the data the FSD value is required for.</param>
    /// <param name="fsdValue">The resulting FSD value.</param>
    /// <returns><c>true</c> if FSD information is available; otherwise, <c>false</c>.</returns>
    public abstract bool GetFsdValue(double index, ISeriesDimension seriesDimension, out float fsdValue);

    /// <summary>
    /// Retrieves an array of values from the series for the specified dimension.
    /// </summary>
    /// <typeparam name="T">The type of the values to retrieve.</typeparam>
    /// <param name="seriesDimension">The dimension of the data that should be retrieved.</param>
    /// <returns>An array of values.</returns>
    public abstract T[] GetValues<T>(ISeriesDimension seriesDimension);

    /// <summary>
    /// Retrieves an array of full-scale deviation (FSD) values from the series for the specified dimension.
    /// </summary>
    /// <param name="seriesDimension">The dimension of the data the FSD value is required for.</param>
    /// <returns>An array of FSD values.</returns>
    public abstract float[] GetFsdValues(ISeriesDimension seriesDimension);

    /// <summary>
    /// Retrieves a decibel-scaled value from the series for the specified index and dimension.
    /// </summary>
    /// <typeparam name="T">The type of the value to retrieve.</typeparam>
    /// <param name="index">The index in the series.</param>
    /// <param name="seriesDimension">The dimension of the series to access.</param>
    /// <param name="value">The decibel-converted value.</param>
    /// <returns><c>true</c> if the decibel value is available; otherwise, <c>false</c>.</returns>
    public abstract bool GetDecibelValue<T>(double index, ISeriesDimension seriesDimension, out T value);

    /// <summary>
    /// Retrieves a decibel-scaled value from the series for the specified index and dimension.
    /// </summary>
    /// <param name="index">The index in the series.</param>
    /// <param name="seriesDimension">The dimension of the data the decibel value is required for.</param>
    /// <param name="fsdValue">The decibel-scaled full-scale deviation (FSD) value.</param>
    /// <returns><c>true</c> if the decibel FSD value is available; otherwise, <c>false</c>.</returns>
    public abstract bool GetDecibelFsdValue(double index, ISeriesDimension seriesDimension, out float fsdValue);

    /// <summary>
    /// Retrieves an array of decibel-scaled values from the series for the specified dimension.
    /// </summary>
    /// <typeparam name="T">The type of the values to retrieve.</typeparam>
    /// <param name="seriesDimension">The dimension of the data the decibel value is required for.</param>
    /// <returns>An array of decibel-scaled values.</returns>
    public abstract T[] GetDecibelValues<T>(ISeriesDimension seriesDimension);

    /// <summary>
    /// Retrieves an array of decibel-scaled full-scale deviation (FSD) values from the series for the specified dimension.
    /// </summary>
    /// <param name="seriesDimension">The dimension of the data the decibel FSD value is required for.</param>
    /// <returns>An array of decibel-scaled FSD values.</returns>
    public abstract float[] GetDecibelFsdValues(ISeriesDimension seriesDimension);

    /// <summary>
    /// Retrieves an array of baseline deviation values relative to the configured constant data for the specified dimension.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline deviation is required for.</param>
    /// <param name="seriesDimensionType">The dimension type of the constant value used for deviation validation.</param>
    /// <returns>An array of baseline deviation values.</returns>
    public abstract float[] GetBaselineDeviationValues(ISeriesDimensionFloat seriesDimensionFloat, SeriesDimensionType seriesDimensionType);

    /// <summary>
    /// Retrieves an array of baseline deviation full-scale deviation (FSD) values relative to the configured constant data for the specified dimension.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline deviation FSD value is required for.</param>
    /// <param name="seriesDimensionType">The dimension type of the constant value used for deviation validation.</param>
    /// <returns>An array of baseline deviation FSD values.</returns>
    public abstract float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat seriesDimensionFloat, SeriesDimensionType seriesDimensionType);

    /// <summary>
    /// Retrieves an array of baseline values for the specified dimension.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline value is required for.</param>
    /// <returns>An array of baseline values.</returns>
    public abstract float[] GetBaselineValues(ISeriesDimensionFloat seriesDimensionFloat);

    /// <summary>
    /// Retrieves an array of baseline full-scale deviation (FSD) values for the specified dimension.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline FSD value is required for.</param>
    /// <returns>An array of baseline FSD values.</returns>
    public abstract float[] GetBaselineFsdValues(ISeriesDimensionFloat seriesDimensionFloat);

    /// <summary>
    /// Retrieves slow roll vector values if slow roll data is available.
    /// </summary>
    /// <param name="amplitudeValue">The amplitude value retrieved.</param>
    /// <param name="phaseValue">The phase value retrieved.</param>
    /// <returns><c>true</c> if slow roll information is available; otherwise, <c>false</c>.</returns>
    public abstract bool GetSlowRollVector(out float amplitudeValue, out float phaseValue);

    /// <summary>
    /// Sets the data limitation using various data types for both minimum and maximum values.
    /// </summary>
    /// <typeparam name="TMin">The type of the minimum value.</typeparam>
    /// <typeparam name="TMax">The type of the maximum value.</typeparam>
    /// <param name="minSeriesDimensionType">The dimension type corresponding to the minimum value.</param>
    /// <param name="maxSeriesDimensionType">The dimension type corresponding to the maximum value.</param>
    /// <param name="minValue">The minimum value.</param>
    /// <param name="maxValue">The maximum value.</param>
    /// <param name="includeMin">Specifies whether the minimum value should be included in the data limitation. Default is <see langword="true"/>.</param>
    /// <param name="includeMax">Specifies whether the maximum value should be included in the data limitation. Default is <see langword="true"/>.</param>
    public abstract void SetDataLimitation<TMin, TMax>(SeriesDimensionType minSeriesDimensionType, SeriesDimensionType maxSeriesDimensionType, TMin minValue, TMax maxValue, bool includeMin = true, bool includeMax = true);

    /// <summary>
    /// Sets a minimum value for data limitation using a strongly typed value.
    /// </summary>
    /// <typeparam name="T">The type of the minimum value.</typeparam>
    /// <param name="minSeriesDimensionType">The dimension type corresponding to the minimum value.</param>
    /// <param name="minValue">The minimum value.</param>
    /// <param name="includeMin">Specifies whether the minimum value should be included in the data limitation. Default is <see langword="true"/>.</param>
    public abstract void SetMinDataLimitation<T>(SeriesDimensionType minSeriesDimensionType, T minValue, bool includeMin = true);

    /// <summary>
    /// Sets the last value for data limitation using the specified series dimension type.
    /// </summary>
    /// <param name="minSeriesDimensionType">The dimension type corresponding to the last value.</param>
    public abstract void SetLastValuesDataLimitation(SeriesDimensionType minSeriesDimensionType);

    /// <summary>
    /// Sets a maximum value for data limitation using a strongly typed value.
    /// </summary>
    /// <typeparam name="T">The type of the maximum value.</typeparam>
    /// <param name="maxSeriesDimensionType">The dimension type corresponding to the maximum value.</param>
    /// <param name="maxValue">The maximum value.</param>
    /// <param name="includeMax">Specifies whether the maximum value should be included in the data limitation. Default is <see langword="true"/>.</param>
    public abstract void SetElteToLimitation<T>(SeriesDimensionType maxSeriesDimensionType, T maxValue, bool includeMax = true);

    /// <summary>
    /// Clears the data limitation by removing any minimum and maximum restrictions.
    /// </summary>
    public abstract void ClearDataLimitation();

    /// <summary>
    /// Releases all resources used by the adapter.
    /// </summary>
    public virtual void Dispose()
    {
        // Removes exactly the three handlers added in the constructor. Subclasses that add their
        // own handlers override this and call the base.
        UnregisterSeriesEvents();
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Notify all observers that the points have changed.
    /// </summary>
    protected void NotifyPointsChanged(IEnumerable<KeyValuePair<OperationType, int>> actionToPropagate)
    {
        // Wraps the list of (operation, index) pairs in event arguments; an empty list is still
        // raised as an event.
        PointsChanged?.Invoke(this, new MultipleOrderedItemsEventsArgs<int>(actionToPropagate));
    }

    /// <summary>
    /// Notify all observers that all the points have been updated.
    /// </summary>
    protected void NotifyAllPointsUpdated()
    {
        AllPointsUpdated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Notify all observers that all the points have been removed.
    /// </summary>
    protected void NotifyAllPointsRemoved()
    {
        AllPointsRemoved?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Notify that the Visible state of the series has changed.
    /// </summary>
    protected void NotifyVisibleStateChanged()
    {
        VisibleStateChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Notify that the Selected state of the series has changed.
    /// </summary>
    protected void NotifySelectedStateChanged()
    {
        SelectedStateChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Notify that the show points state of the series has been modified.
    /// </summary>
    protected void NotifyShowPointsChanged()
    {
        ShowPointsChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Notify all observers that the baseline data have changed.
    /// </summary>
    protected void NotifyBaselineDataChanged()
    {
        BaselineDataChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Notify all observers that the slow roll data have changed.
    /// </summary>
    protected void NotifySlowRollDataChanged()
    {
        SlowRollDataChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Notify all listeners that the data limitation properties have changed.
    /// </summary>
    protected void NotifyDataLimitationChanged()
    {
        DataLimitationChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Private methods
    
    /// <summary>
    /// Registers event handlers for the series.
    /// </summary>
    private void RegisterSeriesEvents()
    {
        // m_series is checked in the constructor before this call, so the guard never trips there.
        if (m_series is null) return;

        m_series.VisibleStateChanged += OnSeriesVisibleStateChanged;
        m_series.SelectedStateChanged += OnSeriesSelectedStateChanged;
        m_series.ShowPointsChanged += OnSeriesShowPointsChanged;
    }

    /// <summary>
    /// Unregisters event handlers for the series.
    /// </summary>
    private void UnregisterSeriesEvents()
    {
        if (m_series is null) return;

        m_series.VisibleStateChanged -= OnSeriesVisibleStateChanged;
        m_series.SelectedStateChanged -= OnSeriesSelectedStateChanged;
        m_series.ShowPointsChanged -= OnSeriesShowPointsChanged;
    }

    /// <summary>
    /// Notifies all observers that the Visible state of the series has changed.
    /// </summary>
    private void OnSeriesVisibleStateChanged(IDataSeries series, EventArgs e)
    {
        // Re-raised with the adapter as sender, so listeners don't need a reference to the series.
        NotifyVisibleStateChanged();
    }

    /// <summary>
    /// Notifies all observers that the Selected state of the series has changed.
    /// </summary>
    private void OnSeriesSelectedStateChanged(IDataSeries series, EventArgs e)
    {
        NotifySelectedStateChanged();
    }

    /// <summary>
    /// Notifies all observers that the show points state of the series has changed.
    /// </summary>
    private void OnSeriesShowPointsChanged(object? sender, EventArgs e)
    {
        NotifyShowPointsChanged();
    }

    #endregion
}
