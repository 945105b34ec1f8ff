/*
 * Builds the text shown in plot legends: a decibel reference level with its unit, and an orbit
 * cursor position as amplitude and angle. The Cartesian orbit overload converts x/y to polar form
 * and passes it to the polar overload. The polar overload converts the angle to the default angle
 * unit and gets its decimal count from GetAngleDecimalCount. The decimal counts for degrees and
 * radians are computed once in the static constructor and shared by every call.
 */
#nullable enable

using System;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using PhysicalQuantities = ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public static class PlotLegendHelper
    {
        public static String GetDecibelReferenceLevelInfo(IDataSeries series)
        {
            // A null series and a NaN reference level both return the same no-data resource text.
            if (series is null)
            {
                return Resources.PlotLegend_NoData;
            }

            var decibelReferenceLevel = SeriesHelper.GetDecibelReferenceLevel(series.Dimensions, out var unit);
            if (!float.IsNaN(decibelReferenceLevel))
            {
                return $"{decibelReferenceLevel} {unit.Symbol}";
            }
            else
            {
                return Resources.PlotLegend_NoData;
            }
        }

        public static String GetOrbitCursorInfo(Single xValue, Single yValue, ch.AlraBex.Lantaria.Unit amplitudeUnit, Int32 decimalPlaces, String coordinateSeparator)
        {
            ch.AlraBex.Lantaria.Common.Configuration.Helpers.LantariaMath.ConvertCartesianToPolarCoordinates(xValue, yValue, out var amplitude, out var angle);
            // The polar angle is labelled as radians, and both double results are narrowed to
            // float before formatting.
            return GetOrbitCursorInfo((float)amplitude, amplitudeUnit, decimalPlaces, (float)angle, SystemUnitsProvider.Units.Radian, coordinateSeparator);
        }

        public static String GetOrbitCursorInfo(Single amplitudeValue, ch.AlraBex.Lantaria.Unit amplitudeUnit, Int32 amplitudeDecimalPlaces, Single angleValue, ch.AlraBex.Lantaria.Unit angleUnit, String coordinateSeparator)
        {
            var defaultAngleUnit = PhysicalQuantities.Angle.DefaultUnit;
            // The angle is always shown in the default angle unit, whatever unit it arrives in, so
            // its decimal count follows that unit and not angleUnit.
            var defaultAngleValue = new PhysicalValue(angleValue, angleUnit, true).ConvertTo(defaultAngleUnit).Value;

            var amplitudeInfo = ValueTextHelper.GetValueAndUnitText(amplitudeValue, amplitudeUnit, amplitudeDecimalPlaces);
            var angleInfo = ValueTextHelper.GetValueAndUnitText(defaultAngleValue, defaultAngleUnit, GetAngleDecimalCount(defaultAngleUnit));
            return amplitudeInfo + coordinateSeparator + angleInfo;
        }

        public static Int32 GetAngleDecimalCount(ch.AlraBex.Lantaria.Unit angleUnit)
        {
            // Units outside the angle group are rejected, and angle units other than degree and
            // radian get zero decimals.
            if (!angleUnit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Angle))
            {
                throw new ArgumentException(nameof(angleUnit));
            }

            if (angleUnit.Equals(SystemUnitsProvider.Units.Degree))
            {
                return _degreesDecimalCount;
            }
            else if (angleUnit.Equals(SystemUnitsProvider.Units.Radian))
            {
                return _radiansDecimalCount;
            }

            return 0;
        }

        static PlotLegendHelper()
        {
            // Each count is derived from a full turn in its unit, 0 to 360 for degrees and 0 to 2π
            // for radians, before any method of this class first runs.
            _degreesDecimalCount = CalculationHelper.CalculateDecimalCount(0, 360);
            _radiansDecimalCount = CalculationHelper.CalculateDecimalCount(0, 2 * Math.PI);
        }
        private static readonly Int32 _degreesDecimalCount;

        private static readonly Int32 _radiansDecimalCount;
    }
}
