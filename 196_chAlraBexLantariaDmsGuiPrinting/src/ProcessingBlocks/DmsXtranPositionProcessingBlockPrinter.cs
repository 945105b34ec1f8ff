/*
 * Prints a position processing block as a two-column label/value table, followed by a
 * position-extraction printout one level deeper when that extraction is active. The first column
 * is sized to fit the "Input Channel" label, and the second takes the rest of the page width. The
 * table holds a spanning name header, the input-channel row and a description row that is filled
 * only when a description exists.
 */
namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
    using ch.AlraBex.Lantaria.NodePrinting;
    using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
    using DevExpress.XtraPrinting;

    /// <summary>
    /// Class representing the printing of the <see cref="DmsXtranPositionProcessingBlock"/> node.
    /// </summary>
    internal class DmsXtranPositionProcessingBlockPrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranPositionProcessingBlockPrinter));

        /// <summary>
        /// Read by DrawTable without null checks, so it and its Extraction must be non-null.
        /// </summary>
        private readonly DmsXtranPositionProcessingBlock m_processingBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranPositionProcessingBlockPrinter"/> class.
        /// </summary>
        /// <param name="processingBlock">The node instance to print.</param>
        internal DmsXtranPositionProcessingBlockPrinter(DmsXtranPositionProcessingBlock processingBlock)
        {
            m_processingBlock = processingBlock;
        }

        /// <summary>
        /// Draws the printed node content in the graph instance.
        /// </summary>
        /// <param name="graph">The graph with page information.</param>
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("--> DmsXtranPositionProcessingBlockPrinter.DrawTable");
            var columnCount = 2;
            var firstRowText = "Input Channel";
            // Preferred width of the label rendered in Label style. With a page width of 600 and a
            // label width of 90, the value column gets 510.
            var firstColumnWidth = GetPreferredSizeForTextBrick(firstRowText, PrintTextType.Label).Width;
           
            SetColumnWidths(new[] { firstColumnWidth, graph.ClientPageSize.Width - firstColumnWidth });
            // Three entries, matching the header, input-channel and description rows.
            SetRowHeights(new[] { NodeHeaderHeight, -1f, -1f });

            // Header
            var rowIndex = 0;
            DrawString(graph, 0, columnCount, rowIndex, m_processingBlock.Name, PrintTextType.NodeHeader);

            // Input Channel
            ++rowIndex;
            DrawString(graph, 0, rowIndex, firstRowText, PrintTextType.Label);
            // A null input channel prints as an empty cell.
            DrawString(graph, 1, rowIndex, m_processingBlock.InputChannel?.Name ?? string.Empty, PrintTextType.Value);

            // Description
            ++rowIndex;
            if (!string.IsNullOrEmpty(m_processingBlock.Description))
            {
                DrawString(graph, 0, rowIndex, "Description", PrintTextType.Label);
                DrawString(graph, 1, rowIndex, m_processingBlock.Description, PrintTextType.Value);
            }

            // The extraction starts InterSectionVerticalMargin below the bottom edge (Y + Height)
            // of LastDrawnComponentBounds.
            var contentOffsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            // Child Element(s)
            if (m_processingBlock.Extraction.ActivationState == ActivationState.Active)
            {                
                // Placed at the computed offset and one level deeper than this node, with this
                // printer passed to Draw.
                var extractionPrinter = new DmsXtranPositionExtractionPrinter(m_processingBlock.Extraction)
                {
                    OffsetY = contentOffsetY,
                    NodeDepth = NodeDepth + 1,
                };
                             
                extractionPrinter.Draw(graph, this);
                contentOffsetY += extractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                
            }

            _logger.Trace("<-- DmsXtranPositionProcessingBlockPrinter.DrawTable");
        }
    }
}
