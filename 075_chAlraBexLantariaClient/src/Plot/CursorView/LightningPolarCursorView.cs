/*
 * Works out the radius at which a polar chart's data cursor marker is drawn. On a data point it
 * takes that point's amplitude. Between points it finds where the cursor's ray from the origin
 * crosses the straight segment joining the two neighbouring points, using the laws of cosines and
 * sines on angles in radians.
 */
using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    /// <summary>
    /// Provides a visual representation of data cursor for polar charts.
    /// </summary>
    public sealed class LightningPolarCursorView : LightningCircular2DCursorView
    {
        public LightningPolarCursorView(SingleDataCursor1Index dataCursor, IValueDimension amplitudeDimension, IValueDimension phaseDimension, Circular2DChart circular2DChart)
            : base(dataCursor, amplitudeDimension, phaseDimension, circular2DChart)
        {
        }

        protected override bool GetTrackerAmplitude(IValueDimension angleDimension, IValueDimension amplitudeDimension, double index, IndexMode indexMode, double angle, out double trackerAmplitude)
        {
            if (indexMode == IndexMode.OnDataPoint)
            {
                bool result = GetAmplitude(amplitudeDimension, index, out var amplitude);
                trackerAmplitude = amplitude;
                return result;
            }

            // The cast truncates, so an index of 2.6 takes points 2 and 3 as the ends of the
            // segment.
            int index0 = (int) index;
            int index1 = index0 + 1;

            // If any neighbour's angle or amplitude can't be read, the radius is 0 and false is
            // returned.
            if (!GetAngle(angleDimension, index0, out var angle0)
                || !GetAngle(angleDimension, index1, out var angle1)
                || !GetAmplitude(amplitudeDimension, index0, out var amplitude0)
                || !GetAmplitude(amplitudeDimension, index1, out var amplitude1))
            {
                trackerAmplitude = 0;
                return false;
            }

            angle = Circular2DChart.AngularChartAxis.AngularValueAxis.Unit.ConvertToAnotherUnit((float) angle, SystemUnitsProvider.Units.Radian);
            angle0 = Circular2DChart.AngularChartAxis.AngularValueAxis.Unit.ConvertToAnotherUnit(angle0, SystemUnitsProvider.Units.Radian);
            angle1 = Circular2DChart.AngularChartAxis.AngularValueAxis.Unit.ConvertToAnotherUnit(angle1, SystemUnitsProvider.Units.Radian);

            float deltaAngle = Lantaria.Common.Configuration.Helpers.LantariaMath.CalculateDifferenceBetweenAngles(SystemUnitsProvider.Units.Radian, angle0, angle1);
            // By the law of cosines, distance is the segment's length and angle3 is the triangle's
            // angle at point 0.
            double distance = Math.Sqrt(amplitude0 * amplitude0 + amplitude1 * amplitude1 - 2 * amplitude0 * amplitude1 * Math.Cos(deltaAngle));
            double angle3 = Math.Acos((amplitude0 * amplitude0 + distance * distance - amplitude1 * amplitude1) / (2 * amplitude0 * distance));
            float angle2 = (float) Math.Abs(Lantaria.Common.Configuration.Helpers.LantariaMath.CalculateDifferenceBetweenAngles(SystemUnitsProvider.Units.Radian, angle0, (float) angle));

            // The law of sines is applied in the triangle of origin, point 0 and crossing, whose
            // angle at the crossing is π − angle3 − angle2. For example, amplitude 1 at 0 and
            // amplitude 1 at π/2, with the cursor at π/4, give distance √2 and angle3 = angle2 =
            // π/4, so the radius is sin(π/4)/sin(π/2) ≈ 0.707.
            trackerAmplitude = Math.Sin(angle3) * amplitude0 / Math.Sin(Math.PI - angle3 - angle2);
            
            return true;
        }
    }
}
