using System;
using System.Collections;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Base for plot-specific managers that keep axes and curves in step with the series shown;
    /// holds the value-axis and x-axis selection shared by the polar and shaft centerline managers.
    /// </summary>
    public abstract partial class AxisSystemManagerBase
    {
        protected static Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType seriesDimensionType, SubAreaComponentType subAreaComponentType)
        {
            Axis xValueAxis;
            // Calendar time gets its own axis type and is never shared, whatever the y-axis mode.
            if (IsCalendarTime(seriesDimensionType))
            {
                xValueAxis = new CalendarTimeAxis();
            }
            else
            {
                // the XValueAxis must not be shared when yAxisMode is OnePerCurve
                bool forceCreationOfNewAxis = AxisModeUtil.AxisModeHasOneAxisPerCurve(yAxisMode);
                xValueAxis = Axis.CreateValueAxisForDimension(seriesDimensionType, subAreaComponentType, forceCreationOfNewAxis);
            }
            return xValueAxis;
        }

        private static bool IsCalendarTime(SeriesDimensionType dimension)
        {
            // Calendar time is honoured only in licensed mode; otherwise the dimension falls
            // through to a regular value axis.
            return CurrentConfigurationMode.ConfigurationMode == ConfigurationMode.LicensedMode &&
                ((dimension != null) && dimension.Equals(SeriesDimensionTypeConstants.GetSeriesDimensionType(MeasurementDimensionType.CalendarTime)));
        }
    }
}
