/*
 * Prints one fixed-limits alarm, with a title row and a status row in a two-column table. Up to
 * three child tables are stacked below it: alarm limits, trip multiplier and adaptive monitoring.
 * Each child starts at a running Y position, is drawn with this printer as its parent and one
 * level deeper, and then moves the Y position down by its drawn height plus a margin. A child is
 * drawn only when its part of the alarm is enabled.
 */
using System;

using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Alarms
{
    /// <summary>
    /// Data printing for <see cref="DmsXtranFixedLimitsAlarmBase" /> control.
    /// </summary>
    internal class DmsXtranFixedLimitsAlarmBasePrinter : ConfigurationNodePrinter
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly DmsXtranFixedLimitsAlarmBase m_alarm;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="DmsXtranFixedLimitsAlarmBasePrinter"/>.
        /// </summary>
        /// <param name="alarm">
        /// The alarm to print.
        /// </param>
        internal DmsXtranFixedLimitsAlarmBasePrinter(DmsXtranFixedLimitsAlarmBase alarm)
        {
            m_alarm = alarm;
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("Drawing Dms XTRAN alarm on printed page");

            string TYPE_PART_DISPLAY_TEXT = @"Alarm type:";

            // Measures the label so the first column is just wide enough for it, and the value
            // column takes the rest of the page.
            var width1 = GetPreferredSizeForTextBrick(TYPE_PART_DISPLAY_TEXT, PrintTextType.PropertyName).Width;

            const int columnsCount = 2;
            SetColumnWidths(width1, graph.ClientPageSize.Width - width1);
            // The first row has the node header height for the title, and the second is sized
            // automatically for the status row.
            SetRowHeights(NodeHeaderHeight, -1);

            // Static header
            DrawString(graph, 0, columnsCount, 0, m_alarm.Type, PrintTextType.EntityTitle);
            DrawString(graph, 0, 1, TYPE_PART_DISPLAY_TEXT, PrintTextType.PropertyName);
            // The printed value comes from the event generation flag, not from a type property.
            DrawString(graph, 1, 1, m_alarm.IsEventGenerationDisabled ? "Disabled" : "Enabled", PrintTextType.PropertyValue);

            // The bottom of the status row plus a margin becomes the starting Y for the first
            // child table.
            var alarmBottomBound = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterComponentVerticalMargin;

            // The limits table is drawn only when at least one of the four limits is enabled.
            if (!m_alarm.DangerMinusLimit.IsDisabled
                || !m_alarm.DangerPlusLimit.IsDisabled
                || !m_alarm.AlarmMinusLimit.IsDisabled
                || !m_alarm.AlarmPlusLimit.IsDisabled)
            {
                var limitPrinter = new AlarmsLimitPrinter(m_alarm)
                {
                    OffsetY = alarmBottomBound,
                    NodeDepth = NodeDepth + 1
                };

                // Draw is called with this printer as the parent, and the child's OffsetY and
                // NodeDepth must be set before this call.
                limitPrinter.Draw(graph, this);

                // Moves the running Y position below the limits table, so the next child table
                // starts under it.
                alarmBottomBound += limitPrinter.DrawnRectangle.Height + InterComponentVerticalMargin;
            }

            // The trip multiplier table takes only the decimal value, not the whole alarm.
            if (!m_alarm.TripMultiplierDisabled)
            {
                var multiplierPrinter = new TripMultiplierPrinter(m_alarm.TripMultiplier)
                {
                    OffsetY = alarmBottomBound,
                    NodeDepth = NodeDepth + 1
                };

                multiplierPrinter.Draw(graph, this);

                alarmBottomBound += multiplierPrinter.DrawnRectangle.Height + InterComponentVerticalMargin;
            }

            // The adaptive table receives the whole alarm, and it draws nothing when the alarm has
            // no adaptive input.
            if (!m_alarm.AdaptiveMonitoringDisabled)
            {
                var monitoringPrinter = new AdaptiveMonitoringPrinter(m_alarm)
                {
                    OffsetY = alarmBottomBound,
                    NodeDepth = NodeDepth + 1
                };

                monitoringPrinter.Draw(graph, this);

                alarmBottomBound += monitoringPrinter.DrawnRectangle.Height + InterComponentVerticalMargin;
            }

            _logger.Trace("Done");
        }
        #endregion
    }
}
