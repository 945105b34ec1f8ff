/*
 * Prints a speed extraction as a one-column table holding only its name as a node title, then
 * stacks its active data entities below it. Each active entity is drawn by a
 * DmsXtranStaticDataEntityPrinter one level deeper, with this printer as parent. The Y position
 * grows by each child's drawn height plus the component margin.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.DataEntities;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction
{
    internal class DmsXtranSpeedExtractionPrinter : ConfigurationNodePrinter
    {
        #region Members
        /// <summary>
        /// Extraction that supplies the name and data entities; set once in the constructor.
        /// </summary>
        private readonly DmsXtranSpeedExtraction m_extraction;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranSpeedExtractionPrinter));
        #endregion Members

        #region Constructors

        internal DmsXtranSpeedExtractionPrinter(DmsXtranSpeedExtraction extraction) 
        {
            m_extraction = extraction;
        }
        #endregion Constructors

        #region Methods

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("DrawTable: DmsXtranSpeedExtractionPrinter", []);
            // Layout grid
            int cols = 1;
            // With one column, that column takes the whole printable width.
            float columnWidth = graph.ClientPageSize.Width / cols;
            SetColumnWidths([columnWidth]);
            SetRowHeights([
                this.NodeHeaderHeight
            ]);
            int rowIndex = 0;
            
            DrawString(graph, 0, rowIndex, m_extraction.Name, PrintTextType.ConfigurationNodeTitle);

            // The title is the only cell drawn, so children begin just under it plus the section
            // margin.
            var lowestY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;
            var staticDataEntities = m_extraction.DataEntities
                .Where(e => e.ActivationState == ActivationState.Active);
            // With no active entities, nothing is printed after the title.
            if (staticDataEntities.Count() > 0)
            {
                foreach (var model in staticDataEntities)
                {
                    var printer = new DmsXtranStaticDataEntityPrinter(model) { OffsetY = lowestY, NodeDepth = NodeDepth + 1 };
                    printer.Draw(graph, this);
                    // If a child at 80 is 30 high and the component margin is 5, the next child
                    // starts at 115.
                    lowestY = lowestY + printer.DrawnRectangle.Height + InterComponentVerticalMargin;
                }
            }

            _logger.Trace("DmsXtranSpeedExtractionPrinter done", []);
        }
        #endregion Methods
    }
}
