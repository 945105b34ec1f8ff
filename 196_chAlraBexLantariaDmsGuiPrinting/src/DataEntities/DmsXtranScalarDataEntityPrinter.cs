/*
 * Prints one scalar data entity as a six-column table. A name header sits in row 0. A single
 * detail row shows the connection, the physical quantity and the output value range as three label
 * and value pairs. After that, every active alarm is rendered as a nested block below the table,
 * one node level deeper. Each block starts where the previous one ended plus a margin. A
 * non-fixed-limits alarm among the active ones throws NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.DataEntities
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
    using ch.AlraBex.Lantaria.Configuration.Validation;
    using ch.AlraBex.Lantaria.Dms.Gui.Printing;
    using ch.AlraBex.Lantaria.Dms.Gui.Printing.Alarms;
    using ch.AlraBex.Lantaria.NodePrinting;
    using DevExpress.XtraPrinting;

    /// <summary>
    /// Provides the printing support for an <see cref="DmsXtranScalarDataEntity" />.
    /// </summary>
    internal class DmsXtranScalarDataEntityPrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::IMDWMEDEHC.RDKESSJEJS(13539));

        /// <summary>
        /// Entity printed by DrawTable; its EntityOwner must be set, as the connection cell calls
        /// into it.
        /// </summary>
        private readonly DmsXtranScalarDataEntity m_dataEntity;

        public DmsXtranScalarDataEntityPrinter(DmsXtranScalarDataEntity dataEntity)
        {
            this.m_dataEntity = dataEntity;
        }

        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15350));
            const int col = 6; // 6 columns

            // Six equal columns, e.g. a width of 720 gives 120 each.
            float columnWidth = graph.ClientPageSize.Width / col;

            SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth);

            // Row heights for the header row and the one detail row.
            SetRowHeights(NodeHeaderHeight, -1f);

            int row = 0;

            // Header name across the table via the overload taking col.
            DrawString(graph, 0, col, row, this.m_dataEntity.Name, PrintTextType.SectionHeader);
            row++;

            DrawString(graph, 0, row, LabelKeys.DmsScalarDataEntityGeneralConnectionLabel, PrintTextType.Label);
            // Connection text comes from the owning entity, which turns this entity's output
            // number into display text.
            DrawString(
               graph,
               1,
               row,
               this.m_dataEntity.EntityOwner.GetOutputNumberText(this.m_dataEntity.OutputNumber),
               PrintTextType.Value);

            // Quantity pair in columns 2 and 3; the output value pair follows in columns 4 and 5.
            DrawString(graph, 2, row, LabelKeys.DmsScalarDataEntityGeneralPhysicalQuantityLabel, PrintTextType.Label);
            DrawString(graph, 3, row, this.m_dataEntity.PhysicalQuantity, PrintTextType.Value);
            DrawString(graph, 4, row, LabelKeys.DmsScalarDataEntityGeneralOutputValueLabel, PrintTextType.Label);
            // Custom min and max are formatted together in the current culture; otherwise column 5
            // gets a fixed text fetched by index.
            if (this.m_dataEntity.UseCustomFullDisplayValues)
            {
               DrawString(graph,
                  5,
                  row,
                  String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(15092), this.m_dataEntity.MinFullDisplayValue, this.m_dataEntity.MaxFullDisplayValue),
                  PrintTextType.Value);
            }
            else
            {
               DrawString(graph, 5, row, global::IMDWMEDEHC.RDKESSJEJS(15075), PrintTextType.Value);
            }

           // Display all the active alarms
            IEnumerable<IAlarm> enabledAlarms = this.m_dataEntity.Alarms.Where(a => a.ActivationState == ActivationState.Active);

           if (enabledAlarms.Count() > 0)
            {
               // First block sits below the last drawn cell plus the section margin, e.g. Y 100
               // and height 40 with margin 12 gives 152.
               Single nextAlarmY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

               foreach (IAlarm alarm in enabledAlarms)
               {
                  if (alarm is DmsXtranFixedLimitsAlarmBase fixedLimitsAlarm)
                  {
                     // Alarm printer placed at the running offset and nested one level under this
                     // entity.
                     var alarmPrinter = new DmsXtranFixedLimitsAlarmBasePrinter(fixedLimitsAlarm)
                     {
                        OffsetY = nextAlarmY,
                        NodeDepth = NodeDepth + 1
                     };
                     alarmPrinter.Draw(graph, this);
                     // Height 50 plus component margin 5 moves the next block from 152 to 207.
                     nextAlarmY += alarmPrinter
                        .DrawnRectangle.Height + InterComponentVerticalMargin;
                  }
                  else
                  {
                     // Printing stops here; earlier alarm blocks are kept.
                     throw new NotSupportedException(String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(15068), this.m_dataEntity == null ? global::IMDWMEDEHC.RDKESSJEJS(13460) : alarm.GetType().ToString()));
                  }
               }
            }
            // Not logged if an unsupported alarm threw above.
            _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(13465));
        }
    }
}
