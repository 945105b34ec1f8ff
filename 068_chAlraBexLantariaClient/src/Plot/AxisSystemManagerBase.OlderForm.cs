/*
 * Shared helpers for plot axis-system managers choose or build the axes that curves are plotted
 * against. GetValueAxis either reuses a value axis already in an axis system or creates a new one,
 * depending on the Y-axis mode. GetXAxis makes the same choice for the X axis and switches to a
 * calendar-time axis when that dimension applies. Subclasses implement the series and data-cursor
 * notifications and call these helpers while they build curves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ch.AlraBex.Measurement.LantariaCommon;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Framework.Core.Extensions;
using ch.AlraBex.Lantaria.Utility;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal abstract class AxisSystemManagerBase : IAxisSystemManager
    {
        public abstract void HandleSeriesAdded(IEnumerable<ISeries> seriesList);
        public abstract void HandleSeriesRemoved(IEnumerable<ISeries> seriesList);
        public abstract void HandleBeforeAllSeriesRemoved();
        public abstract void HandleAllSeriesRemoved();
        public abstract void HandleBeforeDataCursorChanged();
        public abstract void HandleDataCursorChanged();
        public abstract void Dispose();

        protected static ValueAxis GetValueAxis(AxisSystem.AxisSystem axisSystem, YAxisMode yAxisMode, IValueDimension valueDimension,
           SubAreaComponentType subAreaComponentType, AxisId axisId, AxisType axisType)
        {
            string keyOfPhysicalQuantityForAxis = valueDimension?.KeyOfPhysicalQuantityForValueAxis;

            ValueAxis valueAxis;
            // In one-axis-per-curve modes a new axis is always created, so curves never share a
            // value axis.
            if (AxisModeUtil.AxisModeHasOneAxisPerCurve(yAxisMode))
            {
                valueAxis = axisSystem.CreateValueAxis(valueDimension?.Unit, axisId, keyOfPhysicalQuantityForAxis, axisType);
            }
            else
            {
                int? indexOfSignalConditioningForValueAxis = valueDimension?.IndexOfSignalConditioningForValueAxis;
                // Otherwise an existing axis is reused when its physical quantity key and
                // signal-conditioning index match and it has the same AxisId. A null
                // valueDimension passes null for both.
                ValueAxis matchingValueAxis = axisSystem.GetMatchingValueAxis(keyOfPhysicalQuantityForAxis, indexOfSignalConditioningForValueAxis,
                   valueAxis => valueAxis.AxisId.Equals(axisId));

                valueAxis = matchingValueAxis ?? axisSystem.CreateValueAxis(valueDimension?.Unit, axisId, keyOfPhysicalQuantityForAxis, axisType);
            }

            // This is also set on reused axes, so a shared axis takes the sub-area of the latest
            // caller.
            valueAxis.SubAreaComponentType = subAreaComponentType;
            return valueAxis;
        }

        protected static Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType seriesDimensionType, SubAreaComponentType subAreaComponentType)
        {
            Axis xValueAxis;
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
            // Calendar time is recognised only in licensed configuration mode. In any other mode,
            // or for a null dimension, the caller gets an ordinary value axis.
            return CurrentConfigurationMode.ConfigurationMode == ConfigurationMode.LicensedMode &&
                ((dimension != null) && dimension.Equals(SeriesDimensionTypeConstants.GetSeriesDimensionType(MeasurementDimensionType.CalendarTime)));
        }
    }
}
