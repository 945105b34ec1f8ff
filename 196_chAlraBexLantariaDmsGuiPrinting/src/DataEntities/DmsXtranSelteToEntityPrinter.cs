/*
 * Prints one entity as a four-column table: the name in a header row, then one row with the
 * physical quantity and a labelled value range. Active alarms follow below the table, each drawn
 * by its own printer one node level deeper. The blocks are stacked downward from the table's last
 * drawn cell. An active alarm that is not a fixed-limits alarm stops printing with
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
   /// Provides the printing support for an <see cref="DmsXtranSElteToEntity" />.
   /// </summary>
   internal class DmsXtranSelteToEntityPrinter : ConfigurationNodePrinter
   {
      private static readonly Logger _logger = LoggerProvider.GetLogger(global::IMDWMEDEHC.RDKESSJEJS(12841));

      /// <summary>
      /// Entity supplying the name, quantity, display range and alarms; assigned once by the
      /// constructor.
      /// </summary>
      private readonly DmsXtranSElteToEntity m_dataEntity;

      public DmsXtranSelteToEntityPrinter(DmsXtranSElteToEntity dataEntity)
      {
         this.m_dataEntity = dataEntity;
      }

      /// <inheritdoc />
      public override void DrawTable(BrickGraphics graph)
      {
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15058));
         const int col = 4; // 4 columns
         // Four equal columns, e.g. 640 wide gives 160 each.
         float columnWidth = graph.ClientPageSize.Width / col;

         SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth);

         SetRowHeights(NodeHeaderHeight, -1f);

         int row = 0;

         DrawString(graph, 0, col, row, this.m_dataEntity.Name, PrintTextType.SectionHeader);
         row++;

         DrawString(graph, 0, row, LabelKeys.DmsScalarDataEntityGeneralPhysicalQuantityLabel, PrintTextType.Label);
         DrawString(graph, 1, row, this.m_dataEntity.PhysicalQuantity, PrintTextType.Value);

         // The label in column 2 pairs with the value in column 3, which comes from the full
         // display values.
         DrawString(graph, 2, row, LabelKeys.DmsScalarDataEntitySMaxStdDeviationLabel, PrintTextType.Label);
         // Custom values print as a formatted min and max; otherwise a fixed text fetched by index
         // is printed.
         if (this.m_dataEntity.UseCustomFullDisplayValues)
         {
            DrawString(
               graph,
               3,
               row,
               String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(14698), this.m_dataEntity.MinFullDisplayValue, this.m_dataEntity.MaxFullDisplayValue),
               PrintTextType.Value);
         }
         else
         {
            DrawString(graph, 3, row, global::IMDWMEDEHC.RDKESSJEJS(14686), PrintTextType.Value);
         }

         // Display all the active alarms
        Single nextAlarmY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

        IEnumerable<IAlarm> enabledAlarms = this.m_dataEntity.Alarms.Where(a => a.ActivationState == ActivationState.Active);

         if (enabledAlarms.Count() > 0)
         {
            foreach (IAlarm alarm in enabledAlarms)
            {
               if (alarm is DmsXtranFixedLimitsAlarmBase fixedLimitsAlarm)
               {
                  // One nested printer per alarm, placed at the running offset.
                  var alarmPrinter = new DmsXtranFixedLimitsAlarmBasePrinter(fixedLimitsAlarm)
                  {
                     OffsetY = nextAlarmY,
                     NodeDepth = NodeDepth + 1
                  };
                  alarmPrinter.Draw(graph, this);

                  // Offset moves down by the block height plus the component margin.
                  nextAlarmY += alarmPrinter
                     .DrawnRectangle.Height + InterComponentVerticalMargin;
               }
               else
               {
                  // The alarm's runtime type goes into the message; already drawn blocks stay.
                  throw new NotSupportedException(String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(14818), this.m_dataEntity == null ? global::IMDWMEDEHC.RDKESSJEJS(13089) : alarm.GetType().ToString()));
               }
            }
         }
         // Reached only if every active alarm was supported.
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(13311));
      }
   }
}
