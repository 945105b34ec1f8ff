/*
 * Prints one frequency-line data entity as a four-column table. A header row holds the entity
 * name, and one detail row pairs the physical quantity with its output value range. Below the
 * table, each active alarm gets its own nested block, drawn by a separate printer one node level
 * deeper. The blocks are stacked downward from the table's last drawn bounds. Only fixed-limits
 * alarms are supported; any other active alarm type stops printing with an exception.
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
   /// Provides the printing support for an <see cref="DmsXtranFrequencyLineDataEntity" />.
   /// </summary>
   internal class DmsXtranFrequencyLineDataEntityPrinter : ConfigurationNodePrinter
   {
      private static readonly Logger _logger = LoggerProvider.GetLogger(global::IMDWMEDEHC.RDKESSJEJS(15181));

      /// <summary>
      /// Entity read on every DrawTable call; the constructor stores it as given, with no checks.
      /// </summary>
      private readonly DmsXtranFrequencyLineDataEntity m_dataEntity;

      internal DmsXtranFrequencyLineDataEntityPrinter(
         DmsXtranFrequencyLineDataEntity dataEntity)
      {
         this.m_dataEntity = dataEntity;
      }

      /// <inheritdoc />
      public override void DrawTable(BrickGraphics graph)
      {
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15360));
         const int col = 4; // 4 columns
         // Splits the printable width evenly, e.g. a width of 720 gives four columns of 180.
         float columnWidth = graph.ClientPageSize.Width / col;

         SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth);

         // One height per row drawn below: the header row 0 and the detail row 1.
         SetRowHeights(NodeHeaderHeight, -1f);

         int row = 0;

         // The header uses the overload that also takes col, placing the name in row 0 ahead of
         // the detail cells.
         DrawString(graph, 0, col, row, this.m_dataEntity.Name, PrintTextType.SectionHeader);
         row++;

         DrawString(graph, 0, row, LabelKeys.DmsScalarDataEntityGeneralPhysicalQuantityLabel, PrintTextType.Label);
         DrawString(graph, 1, row, this.m_dataEntity.PhysicalQuantity, PrintTextType.Value);

         DrawString(graph, 2, row, LabelKeys.DmsScalarDataEntityGeneralOutputValueLabel, PrintTextType.Label);

         // With custom values set, column 3 shows the min and max formatted together in the
         // current culture; otherwise a fixed text fetched by index is shown.
         if (this.m_dataEntity.UseCustomFullDisplayValues)
         {
            DrawString(graph,
               3,
               row,
               String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(15445), this.m_dataEntity.MinFullDisplayValue, this.m_dataEntity.MaxFullDisplayValue),
               PrintTextType.Value);
         }
         else
         {
            DrawString(graph, 3, row, global::IMDWMEDEHC.RDKESSJEJS(15539), PrintTextType.Value);
         }

         // Display all the active alarms
         IEnumerable<IAlarm> enabledAlarms = this.m_dataEntity.Alarms.Where(a => a.ActivationState == ActivationState.Active);

         if (enabledAlarms.Count() > 0)
         {
            // Top of the first alarm block is just under the last drawn cell plus the section
            // margin, e.g. Y 100 and height 40 with margin 10 gives 150. It is read only when at
            // least one alarm is active.
            Single nextAlarmY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            foreach (IAlarm alarm in enabledAlarms)
            {
               if (alarm is DmsXtranFixedLimitsAlarmBase fixedLimitsAlarm)
               {
                  // Each alarm printer draws relative to this printer at the running offset and
                  // one level deeper.
                  var alarmPrinter = new DmsXtranFixedLimitsAlarmBasePrinter(fixedLimitsAlarm)
                  {
                     OffsetY = nextAlarmY,
                     NodeDepth = NodeDepth + 1
                  };
                  alarmPrinter.Draw(graph, this);

                  // Advances past the drawn block plus the component margin, e.g. 150 plus height
                  // 60 plus margin 5 puts the next alarm at 215.
                  nextAlarmY += alarmPrinter
                     .DrawnRectangle.Height + InterComponentVerticalMargin;
               }
               else
               { 
                  // Alarm blocks already drawn stay on the page when this throws, and the closing
                  // trace below is skipped.
                  throw new NotSupportedException(String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(15570), this.m_dataEntity == null ? global::IMDWMEDEHC.RDKESSJEJS(15195) :alarm.GetType().ToString()));
               }
            }
         }
         // Exit trace, reached only when every active alarm was a fixed-limits alarm.
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15196));
      }
   }
}
