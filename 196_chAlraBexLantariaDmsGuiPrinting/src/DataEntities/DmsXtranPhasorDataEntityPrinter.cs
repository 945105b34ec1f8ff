/*
 * Prints one phasor data entity as a four-column table. Row 0 holds the entity name. Row 1 holds
 * the physical quantity and the output value range. Each active alarm is then drawn beneath the
 * table as a nested block by its own printer, one node level deeper, stacked top to bottom in the
 * order the alarms are listed. An active alarm that is not a fixed-limits alarm ends printing with
 * NotSupportedException.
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
   /// Provides the printing support for an <see cref="DmsXtranPhasorDataEntity" />.
   /// </summary>
   internal class DmsXtranPhasorDataEntityPrinter : ConfigurationNodePrinter
   {
      private static readonly Logger _logger = LoggerProvider.GetLogger(global::IMDWMEDEHC.RDKESSJEJS(13681));

      /// <summary>
      /// Entity whose name, quantity, display range and alarms are printed; set once in the
      /// constructor.
      /// </summary>
      private readonly DmsXtranPhasorDataEntity m_dataEntity;

      internal DmsXtranPhasorDataEntityPrinter(
         DmsXtranPhasorDataEntity dataEntity)
      {
         this.m_dataEntity = dataEntity;
      }

      /// <inheritdoc />
      public override void DrawTable(BrickGraphics graph)
      {
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15236));
         const int col = 4; // 4 columns
         // Equal quarters of the printable width, e.g. 800 gives 200 per column.
         float columnWidth = graph.ClientPageSize.Width / col;

         SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth);

         // Two heights for the two rows drawn: the node header, then the detail row.
         SetRowHeights(NodeHeaderHeight, -1f);

         int row = 0;

         // Name in row 0 through the overload taking col; row is then moved to the detail row.
         DrawString(graph, 0, col, row, this.m_dataEntity.Name, PrintTextType.SectionHeader);
         row++;

         DrawString(graph, 0, row, LabelKeys.DmsScalarDataEntityGeneralPhysicalQuantityLabel, PrintTextType.Label);
         DrawString(graph, 1, row, this.m_dataEntity.PhysicalQuantity, PrintTextType.Value);

         DrawString(graph, 2, row, LabelKeys.DmsScalarDataEntityGeneralOutputValueLabel, PrintTextType.Label);
         // Column 3 gets either the formatted custom min and max, or, when no custom values are
         // used, a fixed text fetched by index.
         if (this.m_dataEntity.UseCustomFullDisplayValues)
         {
            DrawString(graph,
               3,
               row,
               String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(14587), this.m_dataEntity.MinFullDisplayValue, this.m_dataEntity.MaxFullDisplayValue),
               PrintTextType.Value);
         }
         else
         {
            DrawString(graph, 3, row, global::IMDWMEDEHC.RDKESSJEJS(13912), PrintTextType.Value);
         }

        // Display all the active alarms
        Single nextAlarmY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

        IEnumerable<IAlarm> enabledAlarms = this.m_dataEntity.Alarms.Where(a => a.ActivationState == ActivationState.Active);

         if (enabledAlarms.Count() > 0)
         {
            foreach (IAlarm alarm in enabledAlarms)
            {
               // Fixed-limits alarms are the only kind this printer can lay out.
               if (alarm is DmsXtranFixedLimitsAlarmBase fixedLimitsAlarm)
               {
                  var alarmPrinter = new DmsXtranFixedLimitsAlarmBasePrinter(fixedLimitsAlarm)
                  {
                     OffsetY = nextAlarmY,
                     NodeDepth = NodeDepth + 1
                  };
                  alarmPrinter.Draw(graph, this);

                  // The running offset grows by each block's height and the component margin, so
                  // blocks never overlap.
                  nextAlarmY += alarmPrinter
                     .DrawnRectangle.Height + InterComponentVerticalMargin;
               }
               else
               {
                  // The message carries the alarm's runtime type; blocks drawn before this alarm
                  // remain.
                  throw new NotSupportedException(String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(13985), this.m_dataEntity == null ? global::IMDWMEDEHC.RDKESSJEJS(14052) : alarm.GetType().ToString()));
               }
            }
         }
         // Skipped when the exception above is thrown.
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(14040));
      }
   }
}
