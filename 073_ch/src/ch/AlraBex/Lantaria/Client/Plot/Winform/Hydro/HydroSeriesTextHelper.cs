/*
 * Turns statistics of a hydro series into text for legend cells. Each public extension method
 * returns an empty string for a null series or one without data. Otherwise it passes the relevant
 * statistic to a private formatter. The formatters convert amplitudes from the amplitude
 * dimension's reference unit to its display unit, using that dimension's decimal places. Angles
 * stored in radians in the reference convention are converted to the angle dimension's convention
 * and unit and shown with no decimals. A NaN part becomes the resource text for a missing value.
 * The column name constants are shared with the legend items, which use them both to declare
 * columns and to look up values.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro
{
    /// <summary>
    /// Helper class for geting information about the series as string.
    /// </summary>
    internal static class HydroSeriesTextHelper
    {
        #region Constants
        /// <summary>
        /// With zero decimals, every angle in gap, eccentricity and ellipticity text is shown as a
        /// whole number.
        /// </summary>
        private const int ANGLE_DECIMALS = 0;

        /// <summary>
        /// The legend items use these as the field names in their ColumnInfo entries and as case
        /// labels in GetValueForColumn. They must stay const for the switch, and distinct from each
        /// other.
        /// </summary>
        public const string LEGEND_ITEM_COLUMN_NAME_NOMINAL = "Nominal";
        public const string LEGEND_ITEM_COLUMN_NAME_MIN = "Min";
        public const string LEGEND_ITEM_COLUMN_NAME_MAX = "Max";
        public const string LEGEND_ITEM_COLUMN_NAME_AVERAGE = "Average";
        public const string LEGEND_ITEM_COLUMN_NAME_ROUNDNESS = "Roundness";
        public const string LEGEND_ITEM_COLUMN_NAME_ECCENTRICITY = "Eccentricity";
        public const string LEGEND_ITEM_COLUMN_NAME_ELLIPTICITY = "Ellipticity";
        #endregion Constants

        #region Public methods
        /// <summary>
        /// Gets the min gap as string.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <returns>Min gap value in text format or an empty string if value is not valid.</returns>
        public static string GetMinimumGapInformation(this IHydroSeries series)
        {
            // A null series or one without data gives an empty cell rather than the missing-value
            // text. The minimum value, its angle and its pole number are read together from the
            // series.
            if (series != null && series.HasData)
                return GetGapInformation(series, series.MinimumGapValue, series.MinimumGapValueAngle, series.MinimumGapValuePoleNumber);
            return string.Empty;
        }

        /// <summary>
        /// Gets the max gap as string.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <returns>Max gap value in text format or an empty string if value is not valid.</returns>
        public static string GetMaximumGapInformation(this IHydroSeries series)
        {
            // Same flow as the minimum, using the maximum gap's value, angle and pole number.
            if (series != null && series.HasData)
                return GetGapInformation(series, series.MaximumGapValue, series.MaximumGapValueAngle, series.MaximumGapValuePoleNumber);
            return string.Empty;
        }

        /// <summary>
        /// Gets the roundness as string.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <returns>Roundness value in text format or an empty string if value is not valid.</returns>
        public static string GetRoundnessInformation(this IHydroSeries series)
        {
            // Roundness carries no angle, so only the value is passed on.
            if (series != null && series.HasData)
                return GetRoundnessInformation(series, series.RoundnessValue);
            return string.Empty;
        }

        /// <summary>
        /// Gets average gap as string.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <returns>Average gap value in text format or an empty string if value is not valid.</returns>
        public static string GetAverageGapInformation(this IHydroSeries series)
        {
            // The average gap is formatted without an angle or pole number.
            if (series != null && series.HasData)
                return GetAverageGapInformation(series, series.AverageGapValue);

            return string.Empty;
        }
        /// <summary>
        /// Gets arithmetic eccentricity as string.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <returns>Aritmetric eccectricity value in text format or an empty string if value is not valid.</returns>
        public static string GetEccentricityInformation(this IHydroSeries series)
        {             
            // Eccentricity is passed as a polar value, and its amplitude and phase are formatted
            // separately downstream.
            if (series != null && series.HasData)
                return GetEccentricityInformation(series, series.Eccentricity);

            return string.Empty;            
        }

        /// <summary>
        /// Gets arithmetric ellipticity as string.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <returns>Aritmetric ellipticity value in text format or an empty string if value is not valid.</returns>
        public static string GetEllipticityInformation(this IHydroSeries series)
        {
            // Same flow as eccentricity, using the ellipticity polar value.
            if (series != null && series.HasData)
                return GetEllipticityInformation(series, series.Ellipticity);
            return string.Empty;
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Builds the text "gap @ pole @ angle". For example, with formatted gap text G and angle
        /// text A, pole number 5 gives "G @ 5 @ A", while pole number 0 gives "G @ A".
        /// </summary>
        private static string GetGapInformation(IDataSeries series, float gapValue, float gapValueAngle, int gapValuePoleNumber)
        {
            if (series != null && series.HasData)
            {
                // The explicit cast requires the amplitude dimension to be an
                // ISeriesDimensionFloat, otherwise it throws InvalidCastException. This dimension
                // supplies the display unit and the decimal places.
                ISeriesDimensionFloat dimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];

                string gapString;
                // A NaN gap shows as the missing-value text, but the angle part is still formatted
                // on its own.
                if (float.IsNaN(gapValue))
                    gapString = Properties.Resources.LegendItemValueNA;
                else
                    gapString = SeriesTextHelper.GetFloatValueText(new PhysicalValue(gapValue, dimension.PhysicalQuantity.ReferenceUnit).ConvertTo(dimension.Unit), dimension.DecimalPlaces);

                string gapAngleString;
                if (float.IsNaN(gapValueAngle))
                    gapAngleString = Properties.Resources.LegendItemValueNA;
                else
                {
                    // The stored angle is read as radians in the reference convention. It is
                    // converted first to the angle dimension's convention, then to that
                    // dimension's unit.
                    AngleValue gapAngle = new AngleValue(gapValueAngle, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention);
                    // The angle dimension is looked up only when the angle is a number, so a NaN
                    // angle never touches it.
                    ISeriesDimensionFloat angleDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Angle];
                    gapAngleString = SeriesTextHelper.GetFloatValueText(
                        gapAngle.ConvertTo(angleDimension.AngleConvention).ConvertTo(angleDimension.Unit),
                        ANGLE_DECIMALS);
                }

                // The pole number appears only when it is positive. Zero or a negative number
                // leaves it out.
                if (gapValuePoleNumber > 0)
                    return $"{gapString} @ {gapValuePoleNumber} @ {gapAngleString}";

                return $"{gapString} @ {gapAngleString}"; ;
            }

            // This is reached only when the series is null or has no data.
            return string.Empty;
        }

        /// <summary>
        /// Formats only the average value, converted like the gap values. A NaN value gives the
        /// missing-value text instead of a number.
        /// </summary>
        private static string GetAverageGapInformation(IDataSeries series, float averageGapValue)
        {
            if (series != null && series.HasData)
            {           
                ISeriesDimensionFloat dimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];

                string gapString;
                if (float.IsNaN(averageGapValue))
                    gapString = Properties.Resources.LegendItemValueNA;
                else
                    gapString = SeriesTextHelper.GetFloatValueText(new PhysicalValue(averageGapValue, dimension.PhysicalQuantity.ReferenceUnit).ConvertTo(dimension.Unit), dimension.DecimalPlaces);

                return gapString;
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike the gap formatters, a NaN roundness fails this guard and yields an empty string
        /// rather than the missing-value text.
        /// </summary>
        private static string GetRoundnessInformation(IDataSeries series, float roundnessValue)
        {
            if (series != null && series.HasData && !float.IsNaN(roundnessValue))
            {
                // The roundness is expressed in the amplitude dimension's unit and decimals, like
                // the gap values.
                ISeriesDimensionFloat dimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];

                string roundnessString;
                if (float.IsNaN(roundnessValue))
                    roundnessString = Properties.Resources.LegendItemValueNA;
                else
                    roundnessString = SeriesTextHelper.GetFloatValueText(new PhysicalValue(roundnessValue, dimension.PhysicalQuantity.ReferenceUnit).ConvertTo(dimension.Unit), dimension.DecimalPlaces);

                return roundnessString;
            }
            return string.Empty;
        }

        /// <summary>
        /// Formats the text "amplitude / phase". A NaN amplitude gives an empty string. A NaN phase
        /// alone gives the amplitude followed by " / " and the missing-value text.
        /// </summary>
        private static string GetEccentricityInformation(IDataSeries series, LantariaPolarValue eccentricity)
        {
            if (series != null && series.HasData && !float.IsNaN(eccentricity.Amplitude))
            {
                // The amplitude is converted from the reference unit to the amplitude dimension's
                // display unit.
                ISeriesDimensionFloat dimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];

                string eccentricityString;
                if (float.IsNaN(eccentricity.Amplitude))
                    eccentricityString = Properties.Resources.LegendItemValueNA;
                else
                    eccentricityString = SeriesTextHelper.GetFloatValueText(new PhysicalValue(eccentricity.Amplitude, dimension.PhysicalQuantity.ReferenceUnit).ConvertTo(dimension.Unit), dimension.DecimalPlaces);

                string phaseString;
                if (float.IsNaN(eccentricity.Phase))
                    phaseString = Properties.Resources.LegendItemValueNA;
                else
                {
                    // The phase is converted the same way as a gap angle: radians in the reference
                    // convention, then the dimension's convention, then its unit, with no
                    // decimals.
                    AngleValue eccentricityAngle = new AngleValue(eccentricity.Phase, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention);
                    ISeriesDimensionFloat angleDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Angle];
                    phaseString = SeriesTextHelper.GetFloatValueText(
                        eccentricityAngle.ConvertTo(angleDimension.AngleConvention).ConvertTo(angleDimension.Unit),
                        ANGLE_DECIMALS);
                }

                return $"{eccentricityString} / {phaseString}";

            }
            return string.Empty;
        }

        private static string GetEllipticityInformation(IDataSeries series, LantariaPolarValue ellipticity)
        {
            if (series != null && series.HasData && !float.IsNaN(ellipticity.Amplitude))
            {
                ISeriesDimensionFloat dimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];

                string ellipticityString;
                if (float.IsNaN(ellipticity.Amplitude))
                    ellipticityString = Properties.Resources.LegendItemValueNA;
                else
                    ellipticityString = SeriesTextHelper.GetFloatValueText(new PhysicalValue(ellipticity.Amplitude, dimension.PhysicalQuantity.ReferenceUnit).ConvertTo(dimension.Unit), dimension.DecimalPlaces);

                string phaseString;
                if (float.IsNaN(ellipticity.Phase))
                    phaseString = Properties.Resources.LegendItemValueNA;
                else
                {
                    // The ellipticity phase goes through the same radian-to-display conversion as
                    // the eccentricity phase.
                    AngleValue ellipticityAngle = new AngleValue(ellipticity.Phase, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention);
                    ISeriesDimensionFloat angleDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.Angle];
                    phaseString = SeriesTextHelper.GetFloatValueText(
                        ellipticityAngle.ConvertTo(angleDimension.AngleConvention).ConvertTo(angleDimension.Unit),
                        ANGLE_DECIMALS);
                }

                return $"{ellipticityString} / {phaseString}"; ;
            }
            // This empty result covers a null series, a series without data, and a NaN amplitude.
            return string.Empty;
        }
        #endregion Private methods
    }
}
