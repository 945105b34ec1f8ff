/*
 * Extension that turns a data cursor value into a series index. It looks for a Curve showing the
 * cursor's series in the wanted dimension. If one is found, the value is located on the curve's
 * dimension and mapped back to a series index. If not, the series itself is asked directly.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public static class DataCursorOwner1DimensionHelper
{
    /// <summary>
    /// Maps a cursor value in one dimension to a series index; returns false with NaN and
    /// IndexMode.OutOfRange when no index can be found.
    /// </summary>
    public static bool TryGetIndexForDataCursorSeries<T>(this IDataCursorOwner1BaseDimension dataCursorOwner,
        SeriesDimensionType seriesDimensionType, T value, out double index, out IndexMode indexMode)
    {
        // Both outputs are set before any check, so every early false return leaves NaN and
        // OutOfRange.
        index = double.NaN;
        indexMode = IndexMode.OutOfRange;

        if (dataCursorOwner.DataCursor == null)
        {
            return false;
        }

        if (dataCursorOwner.DataCursor.Series is not ISeries1Index series)
        {
            return false;
        }

        // Picks the first axis system entry for the cursor's series that has the requested
        // dimension. A non-Curve match becomes null below and takes the series path.
        AxisSystemData axisSystemData = dataCursorOwner.AxisSystemData.FirstOrDefault(a => 
            a.Series != null && Equals(a.Series, series) &&
            a.Dimensions.Any(d=> d.SeriesDimensionType.Equals(seriesDimensionType)));

        Curve curve = axisSystemData as Curve;

        IDimension dimension = curve?[seriesDimensionType];

        // Series path: true is returned whenever the series has the dimension, even if GetIndex
        // reports OutOfRange, so callers must check indexMode.
        if (dimension == null)
        {
            ISeriesDimension seriesDimension = series[seriesDimensionType];
            if (seriesDimension == null)
            {
                return false;
            }

            indexMode = series.GetIndex(new CursorDataPointValues(seriesDimension, value), out index);
            return true;
        }

        IndexMode curveIndexMode;
        double curveIndex;

        // T must match the dimension's value type: float for Float and DateTime for DateTime.
        // Passing a double for a Float dimension makes the unboxing cast throw
        // InvalidCastException.
        switch (dimension.SeriesDimension.ValuesType)
        {
            case SeriesDimensionValuesType.Float:
                curveIndexMode = ((IValueDimension)dimension).GetIndex((float)(object)value, out curveIndex);
                break;
            case SeriesDimensionValuesType.DateTime:
                curveIndexMode = ((ITimeDimension)dimension).GetIndex((DateTime)(object)value, out curveIndex);
                break;

            default:
                throw new NotSupportedException(string.Format(Resources.DataCursorOwner1BaseDimension_CanHandleDataCursorForSeries, dimension.SeriesDimension.ValuesType));
        }

        // Curve path: a curve index that is out of range, or one that cannot be mapped to a series
        // index, gives false, and indexMode stays OutOfRange.
        if (curveIndexMode == IndexMode.OutOfRange || !curve.TryGetSeriesIndex(curveIndex, out index))
        {
            return false;
        }

        indexMode = curveIndexMode;
        return true;
    }
}
