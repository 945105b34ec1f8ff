using System;
using ch.AlraBex.Lantaria.Client.Series;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

/// <summary>
/// Provides a default implementation for adapting 2-index series for use in <see cref="CurvesPanel2IndexesSeries"/>.
/// </summary>
/// <param name="series">The data series to adapt.</param>
/// <param name="constantIndex">The constant index value to use.</param>
/// <param name="constantIndexNumber">Indicates which index number remains constant.</param>
public class CurveSeries2IndexesAdapter(ISeries2Indexes series, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber) : CurveSeriesAdapter(series)
{
    #region Private fields

    // Reference to the series cast as ISeries2Indexes
    private readonly ISeries2Indexes m_series = series;

    /// <summary>
    /// Can hold a fractional value, which places the curve between two neighbouring rows or columns
    /// of the series.
    /// </summary>
    private double m_constantIndex = constantIndex;

    private readonly IndexNumberForSeries2Indexes m_constantIndexNumber = constantIndexNumber;

    #endregion

    #region Public events

    /// <summary>
    /// Occurs when the constant index is modified.
    /// </summary>
    public event EventHandler? ConstantIndexChanged;

    #endregion

    #region Public properties

    /// <summary>
    /// Raises ConstantIndexChanged only when the new value differs, so assigning the same index
    /// again stays silent.
    /// </summary>
    public double ConstantIndex
    {
        get
        {
            return m_constantIndex;
        }
        set
        {
            if (value == m_constantIndex) { return; }

            m_constantIndex = value;
            NotifyConstantIndexChanged();
        }
    }

    /// <summary>
    /// Fixed for the lifetime of the adapter; there is no way to switch between a row and a column
    /// after construction.
    /// </summary>
    public IndexNumberForSeries2Indexes ConstantIndexNumber => m_constantIndexNumber;

    #endregion

    /// <summary>
    /// Gets the number of valid data points in the series.
    /// </summary>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override int PointCount
    {
        get
        {
            switch (m_constantIndexNumber)
            {
                case IndexNumberForSeries2Indexes.Index1:
                    // A fractional constant index lies between two integer indexes, so only the
                    // points present in both neighbours can be read. For example, 3.4 gives the
                    // smaller of the counts at 3 and 4.
                    if (m_constantIndex.HasDecimals())
                    {
                        // The cast truncates toward zero, so for a non-negative index
                        // (int)m_constantIndex is the lower neighbour and +1 is the upper one.
                        return Math.Min(m_series.GetPointCountAtIndex1((int)m_constantIndex), m_series.GetPointCountAtIndex1((int)m_constantIndex + 1));
                    }
                    else
                    {
                        // A whole-number index addresses exactly one row or column, so its own
                        // count is used.
                        return m_series.GetPointCountAtIndex1((int)m_constantIndex);
                    }
                case IndexNumberForSeries2Indexes.Index2:
                    if (m_constantIndex.HasDecimals())
                    {
                        return Math.Min(m_series.GetPointCountAtIndex2((int)m_constantIndex), m_series.GetPointCountAtIndex2((int)m_constantIndex + 1));
                    }
                    else
                    {
                        return m_series.GetPointCountAtIndex2((int)m_constantIndex);
                    }
                // Undefined has no fixed axis to read along, so every accessor rejects it in the
                // same way.
                case IndexNumberForSeries2Indexes.None:
                    throw new NotSupportedException("Undefined constant index number.");
                default:
                    throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether slow roll data is supported.
    /// This implementation always returns false.
    /// </summary>
    public override bool IsSlowRollSupported
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Retrieves a value from the series for the specified index and dimension based on the constant index.
    /// </summary>
    /// <typeparam name="T">The type of the value to retrieve.</typeparam>
    /// <param name="index">The index in the series.</param>
    /// <param name="seriesDimension">The dimension of the series to access.</param>
    /// <param name="value">The retrieved value.</param>
    /// <returns><c>true</c> if the value is available; otherwise, <c>false</c>.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override bool GetValue<T>(double index, ISeriesDimension seriesDimension, out T value)
    {
        // With Index1 held constant the varying index is the second argument; with Index2 held
        // constant it is the first. Every accessor below follows this same argument order.
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                return m_series.GetValue(m_constantIndex, index, seriesDimension, out value);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetValue(index, m_constantIndex, seriesDimension, out value);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// Retrieves the full-scale deviation (FSD) value from the series for the specified index and dimension based on the constant index.
    /// </summary>
    /// <param name="index">The index in the series to access.</param>
    /// <param name="seriesDimension">The dimension of the data the FSD value is required for.</param>
    /// <param name="fsdValue">The resulting FSD value.</param>
    /// <returns><c>true</c> if FSD information is available; otherwise, <c>false</c>.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override bool GetFsdValue(double index, ISeriesDimension seriesDimension, out float fsdValue)
    {
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                return m_series.GetFsdValue(m_constantIndex, index, seriesDimension, out fsdValue);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetFsdValue(index, m_constantIndex, seriesDimension, out fsdValue);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// Retrieves an array of values from the series at the constant index level for the specified dimension.
    /// </summary>
    /// <typeparam name="T">The type of the values to retrieve.</typeparam>
    /// <param name="seriesDimension">The dimension of the data that should be retrieved.</param>
    /// <returns>An array of values.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override T[] GetValues<T>(ISeriesDimension seriesDimension)
    {
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                // Passes the possibly fractional constant index straight through; any blending
                // between neighbouring rows or columns is left to the series.
                return m_series.GetValuesAtIndex1<T>(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetValuesAtIndex2<T>(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// Retrieves an array of full-scale deviation (FSD) values from the series at the constant index level for the specified dimension.
    /// </summary>
    /// <param name="seriesDimension">The dimension of the data the FSD value is required for.</param>
    /// <returns>An array of FSD values.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override float[] GetFsdValues(ISeriesDimension seriesDimension)
    {
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                return m_series.GetFsdValuesAtIndex1(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetFsdValuesAtIndex2(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// Retrieves a decibel-scaled value from the series for the specified index and dimension based on the constant index.
    /// </summary>
    /// <typeparam name="T">The type of the value to retrieve.</typeparam>
    /// <param name="index">The index in the series.</param>
    /// <param name="seriesDimension">The dimension of the series to access.</param>
    /// <param name="value">The decibel-converted value.</param>
    /// <returns><c>true</c> if the decibel value is available; otherwise, <c>false</c>.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override bool GetDecibelValue<T>(double index, ISeriesDimension seriesDimension, out T value)
    {
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                return m_series.GetDecibelValue(m_constantIndex, index, seriesDimension, out value);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetDecibelValue(index, m_constantIndex, seriesDimension, out value);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// Retrieves a decibel-scaled value from the series for the specified index and dimension based on the constant index.
    /// </summary>
    /// <param name="index">The index in the series.</param>
    /// <param name="seriesDimension">The dimension of the data the decibel value is required for.</param>
    /// <param name="fsdValue">The decibel-scaled full-scale deviation (FSD) value.</param>
    /// <returns><c>true</c> if the decibel FSD value is available; otherwise, <c>false</c>.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override bool GetDecibelFsdValue(double index, ISeriesDimension seriesDimension, out float fsdValue)
    {
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                return m_series.GetDecibelFsdValue(m_constantIndex, index, seriesDimension, out fsdValue);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetDecibelFsdValue(index, m_constantIndex, seriesDimension, out fsdValue);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// Retrieves an array of decibel-scaled values from the series at the constant index level for the specified dimension.
    /// </summary>
    /// <typeparam name="T">The type of the values to retrieve.</typeparam>
    /// <param name="seriesDimension">The dimension of the data the decibel value is required for.</param>
    /// <returns>An array of decibel-scaled values.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override T[] GetDecibelValues<T>(ISeriesDimension seriesDimension)
    {
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                return m_series.GetDecibelValuesAtIndex1<T>(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetDecibelValuesAtIndex2<T>(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// Retrieves an array of decibel-scaled full-scale deviation (FSD) values from the series at the constant index level for the specified dimension.
    /// </summary>
    /// <param name="seriesDimension">The dimension of the data the decibel FSD value is required for.</param>
    /// <returns>An array of decibel-scaled FSD values.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when the constant index is not supported.
    /// </exception>
    public override float[] GetDecibelFsdValues(ISeriesDimension seriesDimension)
    {
        switch (m_constantIndexNumber)
        {
            case IndexNumberForSeries2Indexes.Index1:
                return m_series.GetDecibelFsdValuesAtIndex1(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.Index2:
                return m_series.GetDecibelFsdValuesAtIndex2(m_constantIndex, seriesDimension);
            case IndexNumberForSeries2Indexes.None:
                throw new NotSupportedException("Undefined constant index number.");
            default:
                throw new NotSupportedException($"Unsupported {nameof(IndexNumberForSeries2Indexes)}: {m_constantIndexNumber}.");
        }
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline deviation is required for.</param>
    /// <param name="seriesDimensionType">The dimension type of the constant value used for deviation validation.</param>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat seriesDimensionFloat, SeriesDimensionType seriesDimensionType)
    {
        // Baseline, data limitation and slow roll are not available for two-index data, so these
        // members either throw or report no data.
        throw new NotSupportedException();
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline deviation FSD value is required for.</param>
    /// <param name="seriesDimensionType">The dimension type of the constant value used for deviation validation.</param>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat seriesDimensionFloat, SeriesDimensionType seriesDimensionType)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline value is required for.</param>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override float[] GetBaselineValues(ISeriesDimensionFloat seriesDimensionFloat)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <param name="seriesDimensionFloat">The dimension of the data the baseline FSD value is required for.</param>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override float[] GetBaselineFsdValues(ISeriesDimensionFloat seriesDimensionFloat)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Retrieves slow roll vector values or indicates if slow roll data is unavailable.
    /// This implementation always sets the output values to NaN and returns false.
    /// </summary>
    /// <param name="amplitudeValue">The amplitude value retrieved.</param>
    /// <param name="phaseValue">The phase value retrieved.</param>
    /// <returns><c>false</c> as slow roll data is not supported.</returns>
    public override bool GetSlowRollVector(out float amplitudeValue, out float phaseValue)
    {
        // Both outputs are set to NaN so callers that ignore the return value still see no usable
        // number.
        amplitudeValue = float.NaN;
        phaseValue = float.NaN;
        return false;
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override void SetDataLimitation<TMin, TMax>(SeriesDimensionType minSeriesDimensionType, SeriesDimensionType maxSeriesDimensionType, TMin minValue, TMax maxValue, bool includeMin = true, bool includeMax = true)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override void SetMinDataLimitation<T>(SeriesDimensionType minSeriesDimensionType, T minValue, bool includeMin = true)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override void SetLastValuesDataLimitation(SeriesDimensionType seriesDimensionType)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override void SetElteToLimitation<T>(SeriesDimensionType maxSeriesDimensionType, T maxValue, bool includeMax = true)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// This method is not supported in this adapter.
    /// </summary>
    /// <exception cref="NotSupportedException">Always thrown when called.</exception>
    public override void ClearDataLimitation()
    {
        throw new NotSupportedException();
    }

    #region Private implementation

    /// <summary>
    /// Notify that the constant index has been changed.
    /// </summary>
    private void NotifyConstantIndexChanged()
    {
        // Raised by the ConstantIndex setter, and also when the cascade adapter shifts the index
        // after spectra are inserted or removed.
        ConstantIndexChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion
}
