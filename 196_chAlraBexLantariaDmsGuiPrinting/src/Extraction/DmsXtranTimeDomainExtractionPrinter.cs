/*
 * Prints a time-domain extraction as a six-column table. A name header is followed by one row with
 * the extraction type, the rectifier and a time value. Whether that time value is the decay time
 * or the response time depends on which rectifiers the chosen one is compatible with. Each active
 * data entity of the extraction is then drawn below the table by a static data entity printer, one
 * node level deeper, stacked downward.
 */
namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction
{
   using System;
   using System.Globalization;
   using System.Linq;
   using ch.AlraBex.Lantaria.Common.Configuration;
   using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
   using ch.AlraBex.Lantaria.Dms.Gui.Printing.DataEntities;
   using ch.AlraBex.Lantaria.NodePrinting;

   using DevExpress.XtraPrinting;

   /// <summary>
   /// Provides the printing support for an <see cref="DmsXtranTimeDomainExtraction" /> or an
   /// <see cref="DmsXtranTimeDomainExtractionBase" />.
   /// </summary>
   internal class DmsXtranTimeDomainExtractionPrinter : ConfigurationNodePrinter
   {
      private static readonly Logger _logger = LoggerProvider.GetLogger(global::IMDWMEDEHC.RDKESSJEJS(14156));

      /// <summary>
      /// Held as the base type, so any extraction derived from it can be printed.
      /// </summary>
      private readonly DmsXtranTimeDomainExtractionBase m_timeDomainExtraction;

      internal DmsXtranTimeDomainExtractionPrinter(DmsXtranTimeDomainExtractionBase timeDomainExtraction)
      {
         this.m_timeDomainExtraction = timeDomainExtraction;
     }
      public override void DrawTable(BrickGraphics graph)
      {
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15634));
         const int col = 6; // 6 columns

        // Six equal columns, e.g. 900 wide gives 150 each.
        float columnWidth = graph.ClientPageSize.Width / col;

         SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth);

         SetRowHeights(NodeHeaderHeight, -1f);

         int row = 0;

         DrawString(graph, 0, col, row, this.m_timeDomainExtraction.Name, PrintTextType.SectionHeader);
         ++row;

         DrawString(graph, 0, row, LabelKeys.TimeDomainExtractionExtractionTypeLabel, PrintTextType.Label);
         // Extraction type shown as localized text.
         DrawString(graph, 1, row, this.m_timeDomainExtraction.ExtractionType.ToLocalizedString(), PrintTextType.Value);

         DrawString(graph, 2, row, LabelKeys.TimeDomainExtractionRectifierLabel, PrintTextType.Label); 
         // Rectifier must be non-null, since its name is read here.
         DrawString(graph, 3, row, this.m_timeDomainExtraction.Rectifier.Name, PrintTextType.Value);

        // Rectifiers compatible with either true-peak entry get the decay time in columns 4 and 5;
        // all others get the time constant from ResponseTime.
        if (SystemRectifierProvider.TimeDomain.TruePeak.Peak.CompatibleRectifiers.Contains(this.m_timeDomainExtraction.Rectifier) || 
            SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.CompatibleRectifiers.Contains(this.m_timeDomainExtraction.Rectifier))
        {
            DrawString(graph, 4, row, LabelKeys.TimeDomainExtractionDecayLabel, PrintTextType.Label);
            // The span's ticks become a DateTime so a date-time format can print it, e.g. 1.5 s
            // becomes 1.5 s after midnight on day one; both branches use the same format index.
            DrawString(graph, 5, row, String.Format(CultureInfo.CurrentCulture, 
                global::IMDWMEDEHC.RDKESSJEJS(15707), new DateTime(this.m_timeDomainExtraction.DecayTime.Ticks)), PrintTextType.Value);
        }
        else
        {
            DrawString(graph, 4, row, LabelKeys.TimeDomainExtractionTimeConstantLabel, PrintTextType.Label);
            DrawString(graph, 5, row, String.Format(CultureInfo.CurrentCulture, 
                global::IMDWMEDEHC.RDKESSJEJS(15707), new DateTime(this.m_timeDomainExtraction.ResponseTime.Ticks)), PrintTextType.Value);
        }

        // Draw the data entities
        Single nextComponentY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

         // The first entity starts below the last drawn cell plus the section margin; foreach
         // casts each element, so all must be DmsXtranStaticDataEntity.
         foreach (DmsXtranStaticDataEntity dataEntity in this.m_timeDomainExtraction.DataEntities)
         {
            // Inactive entities are skipped and take no space.
            if (dataEntity.ActivationState == ActivationState.Active)
            {
               var entityPrinter = new DmsXtranStaticDataEntityPrinter(dataEntity) 
               {
                  OffsetY = nextComponentY, 
                  NodeDepth = NodeDepth + 1
               };
               entityPrinter.Draw(graph,this);

               // Advances by the entity block height plus the section margin, e.g. from 120 with
               // height 80 and margin 10 to 210.
               nextComponentY += entityPrinter
                  .DrawnRectangle.Height + InterSectionVerticalMargin;
            }
         }
         // Exit trace after all active entities are drawn.
         _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15750));
      }
   }
}
