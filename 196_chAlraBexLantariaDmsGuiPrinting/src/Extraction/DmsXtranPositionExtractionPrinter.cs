/*
 * Prints a position extraction as a four-column table with a bold formatted title and a row for
 * gap type and gap. It then stacks the extraction's active scalar data entities below the table.
 * The bottom of the last drawn cell fixes where the first child goes. Each
 * DmsXtranScalarDataEntityPrinter then moves that position down by its own drawn height plus a
 * margin.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.DataEntities;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using System.Globalization;
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction
{
    internal class DmsXtranPositionExtractionPrinter : ConfigurationNodePrinter
    {
        #region Members
        /// <summary>
        /// Extraction that supplies the title, the gap settings and the data entities; set once in
        /// the constructor.
        /// </summary>
        private readonly DmsXtranPositionExtraction m_positionExtraction;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranPositionExtractionPrinter));
        #endregion Members

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DmsXtranPositionExtractionPrinter(DmsXtranPositionExtraction positionExtraction) 
        {
            m_positionExtraction = positionExtraction;
        }
        #endregion Constructors

        #region Methods

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("DrawTable: DmsXtranPositionExtractionPrinter", []);
            // Layout grid
            int cols = 4;
            float columnWidth = graph.ClientPageSize.Width / cols;
            SetColumnWidths([columnWidth, columnWidth, columnWidth, columnWidth]);
            SetRowHeights([
                -1, -1, -1, -1, -1, -1, -1
            ]);
            int rowIndex = 0;
            
            // The title is the ExtractionName format filled with the extraction name. It is drawn
            // bold across cols columns rather than as a node title.
            DrawString(graph, 0, cols, rowIndex, string.Format(CultureInfo.CurrentCulture, DmsDisplayStrings.ExtractionName, m_positionExtraction.Name), PrintTextType.Bold);
            rowIndex++;
            
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.GapType, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_positionExtraction.GapType, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.Gap, PrintTextType.Label);
            // The gap value and its physical quantity share one cell, formatted through GapValue
            // using the current culture.
            DrawString(graph, 3, rowIndex, string.Format(CultureInfo.CurrentCulture, DmsDisplayStrings.GapValue, m_positionExtraction.Gap, m_positionExtraction.GapPhysicalQuantity), PrintTextType.Value);

            var lowestY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;
            // Only entities that are both Active and DmsXtranScalarDataEntity are printed; an
            // active entity of any other type is passed over without output.
            var entities = m_positionExtraction.DataEntities
                .Where(e => e.ActivationState == ActivationState.Active)
                .OfType<DmsXtranScalarDataEntity>();
            if (entities.Count() > 0)
            {
                foreach (var model in entities)
                {
                    var printer = new DmsXtranScalarDataEntityPrinter(model) { OffsetY = lowestY, NodeDepth = NodeDepth + 1 };
                    printer.Draw(graph, this);
                    // Here the spacing between children uses InterSectionVerticalMargin, where the
                    // frequency-domain and speed printers use InterComponentVerticalMargin. So
                    // each step is the child's height plus the section margin.
                    lowestY = lowestY + printer.DrawnRectangle.Height + InterSectionVerticalMargin;
                }
            }

            _logger.Trace("DmsXtranPositionExtractionPrinter done", []);
        }
        #endregion Methods
    }
}
