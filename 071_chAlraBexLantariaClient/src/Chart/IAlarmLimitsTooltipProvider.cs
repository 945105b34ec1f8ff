using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;
using Unit = ch.AlraBex.Lantaria.Unit;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Supplies what is needed to build alarm-limit tooltips: the limit regions plus the unit,
    /// value mode and range used to format them.
    /// </summary>
    public interface IAlarmLimitsTooltipProvider
    {
        /// <summary>
        /// Corresponding fixed limit alarm region info.
        /// </summary>
        IEnumerable<FixedLimitAlarmRegionInfo> FixedLimitAlarmRegions { get; }

        /// <inheritdoc cref="Series.IDataSeries.ValueMode"/>
        ValueMode ValueMode { get; }

        /// <summary>
        /// Corresponding unit.
        /// </summary>
        Unit Unit { get; }

        /// <summary>
        /// Rectifier family.
        /// </summary>
        RectifierFamily RectifierFamily { get; }

        /// <summary>
        /// Corresponding full display range.
        /// </summary>
        IReadOnlyFloatRange FullDisplayRange { get; }
    }
}
