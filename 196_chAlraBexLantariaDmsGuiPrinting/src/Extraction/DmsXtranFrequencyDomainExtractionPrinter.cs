/*
 * Prints one frequency-domain extraction node as a four-column table, then prints its active data
 * entities beneath it. DrawTable first fixes the column widths and row heights. It then fills a
 * title row, a type and rectifier row, and a third row whose content depends on the extraction
 * type. The bottom edge of the last drawn cell sets where the first child printer goes. Each
 * active entity gets its own DmsXtranStaticDataEntityPrinter, drawn one level deeper with this
 * printer as parent. The running Y position grows by each child's drawn height, so children stack
 * one after another.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.DataEntities;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction
{
    internal class DmsXtranFrequencyDomainExtractionPrinter : ConfigurationNodePrinter
    {
        #region Members
        /// <summary>
        /// Extraction that supplies the name, type, rectifier, harmonic or band values and data
        /// entities; set once in the constructor.
        /// </summary>
        private readonly DmsXtranFrequencyDomainExtraction _extraction;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranFrequencyDomainExtractionPrinter));
        #endregion Members

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        internal DmsXtranFrequencyDomainExtractionPrinter(DmsXtranFrequencyDomainExtraction frequencyDomainExtraction)
        {
            _extraction = frequencyDomainExtraction;
        }
        #endregion Constructors

        #region Methods

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("DrawTable: DmsXtranFrequencyDomainExtractionPrinter", []);
            // Layout grid
            int cols = 4;
            // Each of the four columns gets an equal share of the printable width; a client width
            // of 600 gives 150 per column.
            float columnWidth = graph.ClientPageSize.Width / cols;
            SetColumnWidths([columnWidth, columnWidth, columnWidth, columnWidth]);
            // Row 0 uses the node header height and the rest use -1; the cells below address rows
            // 0 to 2 by index.
            SetRowHeights([
                this.NodeHeaderHeight,
                -1, -1, -1
            ]);
            int rowIndex = 0;

            DrawString(graph, 0, cols, rowIndex, _extraction.Name, PrintTextType.ConfigurationNodeTitle);
            rowIndex++;

            DrawString(graph, 0, rowIndex, DmsDisplayStrings.Type, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, _extraction.ExtractionType.ToLocalizedString(), PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.Rectifier, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, _extraction.Rectifier, PrintTextType.Value);

            rowIndex++;

            // Harmonics and SubHarmonics fill only columns 0 and 1 with the harmonic number.
            // BandEnergy and BandPeak fill all four columns with band start and stop. Any other
            // type leaves row 2 empty.
            if (_extraction.ExtractionType == DmsXtranFrequencyDomainExtractionType.Harmonics || _extraction.ExtractionType == DmsXtranFrequencyDomainExtractionType.SubHarmonics)
            {
                DrawString(graph, 0, rowIndex, DmsDisplayStrings.Harmonic, PrintTextType.Label);
                DrawString(graph, 1, rowIndex, _extraction.HarmonicNumber, PrintTextType.Value);
            }
            else if (_extraction.ExtractionType == DmsXtranFrequencyDomainExtractionType.BandEnergy || _extraction.ExtractionType == DmsXtranFrequencyDomainExtractionType.BandPeak)
            {
                DrawString(graph, 0, rowIndex, DmsDisplayStrings.BandStart, PrintTextType.Label);
                DrawString(graph, 1, rowIndex, _extraction.BandStart, PrintTextType.Value);
                DrawString(graph, 2, rowIndex, DmsDisplayStrings.BandStop, PrintTextType.Label);
                DrawString(graph, 3, rowIndex, _extraction.BandStop, PrintTextType.Value);
            }

            // Children start at the bottom edge of the last cell drawn plus the section margin.
            // When no row 2 cell was drawn, this is measured from row 1 instead.
            var lowestY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;
            var staticDataEntities = _extraction.DataEntities
                .Where(e => e.ActivationState == ActivationState.Active);
            if (staticDataEntities.Count() > 0)
            {
                foreach (var model in staticDataEntities)
                {
                    // Each child starts at the current lowestY, one NodeDepth below this node. If
                    // lowestY is 100 and a child is 40 high with a component margin of 5, the next
                    // child starts at 145.
                    var printer = new DmsXtranStaticDataEntityPrinter(model) { OffsetY = lowestY, NodeDepth = NodeDepth + 1 };
                    printer.Draw(graph, this);
                    lowestY = lowestY + printer.DrawnRectangle.Height + InterComponentVerticalMargin;
                }
            }

            _logger.Trace("DmsXtranFrequencyDomainExtractionPrinter done",[]);
        }
        #endregion Methods
    }
}
