/*
 * Prints a vector data entity as a four-column table with its name, physical quantity and
 * full-display range. Each active alarm is then stacked below it. Only fixed-limits alarms can be
 * printed, and each one goes to its own printer one level deeper. A running Y position moves down
 * after each alarm. Any other active alarm type raises NotSupportedException partway through
 * drawing, after earlier alarms were already drawn.
 */
using System;
using System.Linq;

using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Alarms;
using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.DataEntities
{
    /// <summary>
    /// Data printing for <see cref="DmsXtranVectorDataEntity"/>.
    /// </summary>
    internal class DmsXtranVectorDataEntityPrinter : ConfigurationNodePrinter
    {
        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            m_logger.Trace("Drawing DMS XTRAN vector data entity {0} on printed page");

            const int columnsCount = 4;
            float width = graph.ClientPageSize.Width / columnsCount;
            SetColumnWidths(width, width, width, width);
            // Two rows: the title at node header height and an automatically sized property row.
            SetRowHeights(NodeHeaderHeight, -1);

            int currentRow = 0;

            // Static header
            DrawString(graph, 0, columnsCount, currentRow, m_dataEntity.Name, PrintTextType.EntityTitle);
            
            currentRow++;

            DrawString(graph, 0, currentRow, @"Quantity:", PrintTextType.PropertyName);
            DrawString(graph, 1, currentRow, m_dataEntity.PhysicalQuantity, PrintTextType.PropertyValue);

            DrawString(graph, 2, currentRow, @"Full-display range:", PrintTextType.PropertyName);

            if (m_dataEntity.UseCustomFullDisplayValues)
            {
                // A custom range is printed as "min - max", so a minimum of 0 and a maximum of 100
                // print as "0 - 100".
                DrawString(graph, 3, currentRow, $"{m_dataEntity.MinFullDisplayValue} - {m_dataEntity.MaxFullDisplayValue}", PrintTextType.PropertyValue);
            }
            else
            {
                // Without custom values, the range cell shows a fixed word instead of numbers.
                DrawString(graph, 3, currentRow, @"Automatic", PrintTextType.PropertyValue);
            }

            // Drawn static data entity bounds
            float nextDrawingPointY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            // Printing alarms
            var alarms = m_dataEntity.Alarms.Where(a => a.ActivationState == ActivationState.Active);

            // The alarms sequence is a deferred Where query, so Count and the foreach each run the
            // activation filter over the entity's alarms. Alarms that are not active are never
            // printed.
            if (alarms.Count() > 0)
            {
                foreach (IAlarm alarm in alarms)
                {
                    // Fixed-limits alarms are the only kind with a printer here.
                    if (alarm is DmsXtranFixedLimitsAlarmBase)
                    {
                        // Each alarm printer starts at the running Y position and sits one level
                        // below the entity.
                        var printer = new DmsXtranFixedLimitsAlarmBasePrinter((DmsXtranFixedLimitsAlarmBase)alarm)
                        {
                            OffsetY = nextDrawingPointY,
                            NodeDepth = NodeDepth + 1
                        };

                        printer.Draw(graph, this);

                        // Moves the running Y position below the alarm just drawn plus a margin,
                        // so the next alarm stacks beneath it.
                        nextDrawingPointY += printer.DrawnRectangle.Height + InterComponentVerticalMargin;
                    }
                    else
                    {
                        // Throwing here stops the loop, so alarms after an unsupported one are not
                        // printed.
                        throw new NotSupportedException($"Printing alarm of type {alarm.GetType()} is not supported");
                    }
                }
            }

            m_logger.Trace("Done");
        }
        #endregion

        #region Fields
        private static readonly Logger m_logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly DmsXtranVectorDataEntity m_dataEntity;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="DmsXtranVectorDataEntityPrinter"/>.
        /// </summary>
        /// <param name="dataEntity">
        /// The DMS XTRAN vector data entity to print.
        /// </param>
        public DmsXtranVectorDataEntityPrinter(DmsXtranVectorDataEntity dataEntity)
        {
            m_dataEntity = dataEntity;
        }
        #endregion
    }
}
