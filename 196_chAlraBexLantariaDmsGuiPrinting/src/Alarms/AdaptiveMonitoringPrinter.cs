/*
 * Prints the adaptive monitoring section of a fixed-limits alarm as a three-column table. The
 * table has a title, the adapted input's name, a header row, one row per adaptive limit and a thin
 * closing separator. Row heights are worked out before any drawing, so the row count has to match
 * the rows drawn below. When the alarm has no adaptive monitoring input, nothing is laid out or
 * drawn.
 */
using System.Collections.Generic;

using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Alarms
{
    /// <summary>
    /// Data printing for the adaptive monitoring limits of a <see cref="DmsXtranFixedLimitsAlarmBase" />.
    /// </summary>
    internal class AdaptiveMonitoringPrinter : ConfigurationNodePrinter
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly DmsXtranFixedLimitsAlarmBase m_alarm;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="AdaptiveMonitoringPrinter"/>.
        /// </summary>
        /// <param name="alarm">
        /// The alarm to print.
        /// </param>
        internal AdaptiveMonitoringPrinter(DmsXtranFixedLimitsAlarmBase alarm)
        {
            m_alarm = alarm;
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            // All layout and drawing sits inside this check, so a null input leaves the table
            // empty.
            if (m_alarm.AdaptiveMonitoringInput != null)
            {
                _logger.Trace("Drawing Dms XTRAN alarm adaptive monitoring limits on printed page");

                const int columnsCount = 3;

                // Splits the printable page width into three equal columns for lower limit, upper
                // limit and coefficient.
                float width = graph.ClientPageSize.Width / columnsCount;
                SetColumnWidths(width, width, width);

                // Three automatically sized rows, holding the title, the adapted quantity and the
                // column headers.
                var rowsHeight = new List<float>{-1, -1, -1};

                for (var limitNumber = 0; limitNumber < m_alarm.AdaptiveMonitoringLimits.Count; limitNumber++)
                {
                    // One automatically sized row per limit, matching the loop that draws the
                    // limits below.
                    rowsHeight.Add(-1);
                }

                // The last row is one unit high and holds the closing separator. For example, two
                // limits give heights -1, -1, -1, -1, -1, 1, so the separator goes in row 5.
                rowsHeight.Add(1);

                SetRowHeights(rowsHeight.ToArray());

                var currentRow = 0;

                DrawString(graph, 0, columnsCount, currentRow, @"Adaptive monitoring limits:", PrintTextType.SubSectionTitle);
                
                currentRow++;

                DrawString(graph, 0, currentRow, @"Adapted quantity:", PrintTextType.PropertyName);
                // Uses the same spanning overload as the title, placing the input name from column
                // 1 onward.
                DrawString(graph, 1, 2, currentRow, m_alarm.AdaptiveMonitoringInput.Name, PrintTextType.PropertyValue);
                
                currentRow++;

                DrawString(graph, 0, currentRow, @"Lower limit", PrintTextType.PropertyNameRight);
                DrawString(graph, 1, currentRow, @"Upper limit", PrintTextType.PropertyNameRight);
                DrawString(graph, 2, currentRow, @"Coefficient", PrintTextType.PropertyNameRight);
                
                // Each limit gets its own row, starting at row 3 right after the header row.
                foreach (DmsXtranAdaptiveMonitoringLimit limit in m_alarm.AdaptiveMonitoringLimits)
                {
                    currentRow++;

                    DrawString(graph, 0, currentRow, limit.LowerLimit, PrintTextType.PropertyValue);
                    DrawString(graph, 1, currentRow, limit.UpperLimit, PrintTextType.PropertyValue);
                    DrawString(graph, 2, currentRow, limit.Coefficient, PrintTextType.PropertyValue);
                }

                // Uses the list's final index rather than currentRow, so the separator always
                // lands in the one-unit row reserved above.
                DrawSeparator(graph, 0, columnsCount, rowsHeight.Count - 1);

                _logger.Trace("Done");
            }
        }
        #endregion
    }
}
