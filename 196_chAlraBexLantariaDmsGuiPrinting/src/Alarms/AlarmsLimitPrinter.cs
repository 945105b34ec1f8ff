using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Alarms
{
    /// <summary>
    /// Data printing for alarm limits.
    /// </summary>
    internal class AlarmsLimitPrinter : ConfigurationNodePrinter
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly DmsXtranFixedLimitsAlarmBase m_alarm;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="AlarmsLimitPrinter"/>.
        /// </summary>
        /// <param name="alarm">
        /// The alarm to print.
        /// </param>
        internal AlarmsLimitPrinter(DmsXtranFixedLimitsAlarmBase alarm)
        {
            m_alarm = alarm;
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("Drawing Dms XTRAN alarm limits on printed page");

            const int columnsCount = 5;
            float width = graph.ClientPageSize.Width / columnsCount;
            SetColumnWidths(width, width, width, width, width);

            // Row heights of -1 are decided automatically, since the number
            // of drawn limit rows depends on which limits are enabled.
            SetRowHeights(-1, -1, -1, -1, -1, -1, 1);

            int currentRowIndex = 0;

            // Static header
            DrawString(graph, 0, columnsCount, currentRowIndex, @"Alarm limits:", PrintTextType.SubSectionTitle);

            currentRowIndex++;

            DrawString(graph, 0, currentRowIndex, string.Empty, PrintTextType.PropertyNameRight);
            DrawString(graph, 1, currentRowIndex, @"Limit", PrintTextType.PropertyNameRight);
            DrawString(graph, 2, currentRowIndex, @"Hysteresis", PrintTextType.PropertyNameRight);
            DrawString(graph, 3, currentRowIndex, @"Time delay", PrintTextType.PropertyNameRight);
            DrawString(graph, 4, currentRowIndex, @"Latched", PrintTextType.PropertyNameRight);

            // The enabled limits are drawn from the top down in the order Danger +, Alarm +, Alarm
            // -, Danger -. The rows are packed with no gaps, because the index only advances for a
            // limit that is drawn.
            if (!m_alarm.DangerPlusLimit.IsDisabled)
            {
                currentRowIndex++;
                DrawAlarmLimit(m_alarm.DangerPlusLimit, @"Danger (+):", graph, currentRowIndex);
            }

            if (!m_alarm.AlarmPlusLimit.IsDisabled)
            {
                currentRowIndex++;
                DrawAlarmLimit(m_alarm.AlarmPlusLimit, @"Alarm (+):", graph, currentRowIndex);
            }

            if (!m_alarm.AlarmMinusLimit.IsDisabled)
            {
                currentRowIndex++;
                DrawAlarmLimit(m_alarm.AlarmMinusLimit, @"Alarm (-):", graph, currentRowIndex);
            }

            if (!m_alarm.DangerMinusLimit.IsDisabled)
            {
                currentRowIndex++;
                DrawAlarmLimit(m_alarm.DangerMinusLimit, @"Danger (-):", graph, currentRowIndex);
            }

            // The separator always goes in row 6, whatever the number of limits drawn, so it
            // matches the fixed row layout.
            DrawSeparator(graph, 0, columnsCount, 6);

            _logger.Trace("Done");
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Draws specified alarm limit.
        /// </summary>
        /// <param name="limit">
        /// The limit to be drawn.
        /// </param>
        /// <param name="limitName">
        /// The limit alias to display in component.
        /// </param>
        /// <param name="graph">
        /// The graphics object, used for drawing.
        /// </param>
        /// <param name="rowIndex">
        /// The current row index.
        /// </param>
        private void DrawAlarmLimit(DmsXtranFixedLimitsAlarmLimit limit, string limitName, BrickGraphics graph, int rowIndex)
        {
            DrawString(graph, 0, rowIndex, limitName, PrintTextType.PropertyName);
            DrawString(graph, 1, rowIndex, limit.Limit, PrintTextType.PropertyValue);
            DrawString(graph, 2, rowIndex, limit.Hysteresis, PrintTextType.PropertyValue);
            // The delay is shown in total milliseconds, which may be fractional; for example, 1.5
            // s is shown as "1500 ms".
            DrawString(graph, 3, rowIndex, $"{limit.TimeDelay.TotalMilliseconds} ms", PrintTextType.PropertyValue);
            DrawString(graph, 4, rowIndex, limit.IsLatched ? "Yes" : "No", PrintTextType.PropertyValue);
        }
        #endregion
    }
}
