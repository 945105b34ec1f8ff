using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Provides helper methods for handling orbit series data and coordinate transformations.
/// </summary>
/// <remarks>
/// This class contains utility methods for initializing orbit series data,
/// including coordinate value conversion and axis range determination.
/// </remarks>
public static class OrbitSeriesHelper
{
    /// <summary>
    /// Gets the minimum and maximum full display values for both X and Y axes from the orbit data entity.
    /// </summary>
    /// <remarks>
    /// This method extracts the min/max full display values for both axes. When both the preferred and measured rectifiers are available,
    /// it applies rectifier conversion to ensure consistent value representation.
    /// </remarks>
    /// <param name="orbitDataEntity">The orbit data entity containing the full display value ranges.</param>
    /// <param name="xMinFullDispayValue">When this method returns, contains the minimum full display value for the X axis.</param>
    /// <param name="xMaxFullDispayValue">When this method returns, contains the maximum full display value for the X axis.</param>
    /// <param name="yMinFullDispayValue">When this method returns, contains the minimum full display value for the Y axis.</param>
    /// <param name="yMaxFullDispayValue">When this method returns, contains the maximum full display value for the Y axis.</param>
    public static void GetMinMaxFullDisplayValues(IOrbitDataEntity orbitDataEntity, out float xMinFullDispayValue, out float xMaxFullDispayValue, out float yMinFullDispayValue, out float yMaxFullDispayValue)
    {
        // The configured ranges are in the preferred rectifier, but the chart shows measured data,
        // so the conversion runs from preferred to measured. This is the reverse of the target
        // direction used by the other range helpers.
        Rectifier preferredRectifier = orbitDataEntity.PreferredRectifier;
        Rectifier measuredRectifier = orbitDataEntity.MeasuredDataRectifier;

        // All four limits are converted to the reference unit before the rectifier step, which
        // expects reference values.
        xMinFullDispayValue = orbitDataEntity.XMinFullDisplayValue.ConvertToReference().Value;
        xMaxFullDispayValue = orbitDataEntity.XMaxFullDisplayValue.ConvertToReference().Value;
        yMinFullDispayValue = orbitDataEntity.YMinFullDisplayValue.ConvertToReference().Value;
        yMaxFullDispayValue = orbitDataEntity.YMaxFullDisplayValue.ConvertToReference().Value;

        // If either rectifier is null, the four limits stay in the preferred rectifier.
        if (preferredRectifier != null && measuredRectifier != null)
        {
            xMinFullDispayValue = preferredRectifier.ConvertTo(measuredRectifier, xMinFullDispayValue);
            xMaxFullDispayValue = preferredRectifier.ConvertTo(measuredRectifier, xMaxFullDispayValue);
            yMinFullDispayValue = preferredRectifier.ConvertTo(measuredRectifier, yMinFullDispayValue);
            yMaxFullDispayValue = preferredRectifier.ConvertTo(measuredRectifier, yMaxFullDispayValue);
        }
    }

    /// <summary>
    /// Converts the X values of calculated orbit points to values suitable for chart series.
    /// </summary>
    /// <remarks>
    /// This method applies the appropriate rectifier conversion to transform the calculated
    /// X coordinates to the format expected by the chart dimension.
    /// </remarks>
    /// <param name="dataEntity">The orbit data entity containing rectifier information.</param>
    /// <param name="xDimension">The series dimension for X values.</param>
    /// <param name="calculatedPoints">The calculated orbit points to convert.</param>
    /// <param name="xValues">When this method returns, contains the converted X values.</param>
    /// <param name="xFsdValues">When this method returns, contains the full-scale display X values.</param>
    public static void GetXValues(IOrbitDataEntity dataEntity, ISeriesDimensionFloat xDimension, IEnumerable<LantariaCartesianValue> calculatedPoints, out float[] xValues, out float[] xFsdValues)
    {
        // The points are materialized once, so the conversion sees a fixed array whose length
        // matches the output arrays.
        float[] calcXValues = calculatedPoints.Select(c => c.X).ToArray();
        // Rectifier conversion uses the entity's preferred rectifier, the same one applied to the
        // waveform values.
        SeriesHelper.GetValues(dataEntity.PreferredRectifier, xDimension, calcXValues, out xValues, out xFsdValues);
    }

    /// <summary>
    /// Converts the Y values of calculated orbit points to values suitable for chart series.
    /// </summary>
    /// <remarks>
    /// This method applies the appropriate rectifier conversion to transform the calculated
    /// Y coordinates to the format expected by the chart dimension.
    /// </remarks>
    /// <param name="dataEntity">The orbit data entity containing rectifier information.</param>
    /// <param name="yDimension">The series dimension for Y values.</param>
    /// <param name="calculatedPoints">The calculated orbit points to convert.</param>
    /// <param name="yValues">When this method returns, contains the converted Y values.</param>
    /// <param name="yFsdValues">When this method returns, contains the full-scale display Y values.</param>
    public static void GetYValues(IOrbitDataEntity dataEntity, ISeriesDimensionFloat yDimension, IEnumerable<LantariaCartesianValue> calculatedPoints, out float[] yValues, out float[] yFsdValues)
    {
        // Same path as GetXValues, applied to the Y coordinates.
        float[] calcYValues = calculatedPoints.Select(c => c.Y).ToArray();
        SeriesHelper.GetValues(dataEntity.PreferredRectifier, yDimension, calcYValues, out yValues, out yFsdValues);
    }

    /// <summary>
    /// Converts the waveform X values from the orbit data item to full-dispay values for the waveform X dimension.
    /// </summary>
    /// <param name="dataItem">The orbit data item containing the X measurement values.</param>
    /// <param name="waveformXDimension">The series dimension for waveform X values.</param>
    /// <param name="waveformXValues">When this method returns, contains the converted X waveform values.</param>
    /// <param name="waveformXFsdValues">When this method returns, contains the full-scale display X waveform values.</param>
    public static void GetWaveformXValues(ILantariaOrbitDataItem dataItem, ISeriesDimensionFloat waveformXDimension, out float[] waveformXValues, out float[] waveformXFsdValues)
    {
        // The rectifier comes from the item's own configuration, so X and Y waveforms of one item
        // share it.
        IOrbitDataEntity dataEntity = dataItem.Configuration;
        float[] xMeasuredValues = dataItem.XMeasuredValues;
        SeriesHelper.GetValues(dataEntity.PreferredRectifier, waveformXDimension, xMeasuredValues, out waveformXValues, out waveformXFsdValues);
    }

    /// <summary>
    /// Converts the waveform Y values from the orbit data item to full-dispay values for the waveform Y dimension.
    /// </summary>
    /// <param name="dataItem">The orbit data item containing the Y measurement values.</param>
    /// <param name="waveformYDimension">The series dimension for waveform Y values.</param>
    /// <param name="waveformYValues">When this method returns, contains the converted Y waveform values.</param>
    /// <param name="waveformYFsdValues">When this method returns, contains the full-scale display Y waveform values.</param>
    public static void GetWaveformYValues(ILantariaOrbitDataItem dataItem, ISeriesDimensionFloat waveformYDimension, out float[] waveformYValues, out float[] waveformYFsdValues)
    {
        // Same path as GetWaveformXValues, applied to the Y samples.
        IOrbitDataEntity dataEntity = dataItem.Configuration;
        float[] yMeasuredValues = dataItem.YMeasuredValues;
        SeriesHelper.GetValues(dataEntity.PreferredRectifier, waveformYDimension, yMeasuredValues, out waveformYValues, out waveformYFsdValues);
    }
}
