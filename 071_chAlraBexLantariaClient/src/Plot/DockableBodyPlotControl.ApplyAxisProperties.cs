/*
 * Creates the properties item that matches an axis, chosen by its AxisType. For every type except
 * the time axis, it first collects full-display-range info from those value dimensions that have a
 * float series dimension with a full display range. That info is passed to the value-based item
 * constructors; the time-axis item gets none. An axis type outside the listed cases returns false
 * with a null item.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Get the axis properties item based on the corresponding axis System.Type
    /// </summary>
    internal static class AxisPropertiesHelper
    {
        public static bool TryGetPropertiesItem(this Axis axis, PlotPropertiesController plotPropertiesController, out AxisPropertiesItem axisPropertiesItem)
        {
            IEnumerable<SeriesDimensionFullDisplayRangeInfo> info = null;
            // For a time axis, info stays null because TimeAxisPropertiesItem takes no range info.
            if (axis.Type != AxisType.TimeAxis)
            {
                // Dimensions with no float series dimension or no full display range are skipped
                // by the null-conditional check. ToArray fixes the result, so the constructor
                // receives a snapshot rather than a deferred query.
                info = axis.Dimensions
                    .OfType<IValueDimension>()
                    .Where(d => d.SeriesDimensionFloat?.FullDisplayRange != null)
                    .Select(d => new SeriesDimensionFullDisplayRangeInfo(d.SeriesDimensionFloat))
                    .ToArray();
            }
            
            // Each cast follows axis.Type, so Type must agree with the object's runtime class;
            // otherwise the cast throws InvalidCastException.
            switch (axis.Type)
            {
                case AxisType.TimeAxis:
                    axisPropertiesItem = new TimeAxisPropertiesItem(plotPropertiesController, (TimeAxis)axis);
                    return true;
                case AxisType.ValueAxis:
                    axisPropertiesItem = new ValueAxisPropertiesItem(plotPropertiesController, (ValueAxis)axis, info);
                    return true;
                case AxisType.DecibelValueAxis:
                    axisPropertiesItem = new DecibelValueAxisPropertiesItem(plotPropertiesController, (DecibelValueAxis)axis, info);
                    return true;
                case AxisType.AngularValueAxis:
                    axisPropertiesItem = new AngularValueAxisPropertiesItem(plotPropertiesController, (AngularValueAxis)axis, info);
                    return true;
                case AxisType.WaveformXAxis:
                    axisPropertiesItem = new WaveformXAxisPropertiesItem(plotPropertiesController, (WaveformXAxis)axis, info);
                    return true;
                default:
                    axisPropertiesItem = null;
                    return false;
            }
        }
    }
}
