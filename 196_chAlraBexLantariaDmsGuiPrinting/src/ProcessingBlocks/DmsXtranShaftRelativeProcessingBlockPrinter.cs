/*
 * Prints a shaft-relative processing block as a four-column table with a spanning name header, a
 * row pairing the input and tacho channels, and an optional description row. Up to three child
 * printouts follow in fixed order: the main path, the secondary path and the position extraction,
 * each only when that child is Active. All children share one running Y offset, so a skipped child
 * leaves no gap and the next active one moves up into its place.
 */
namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
    using ch.AlraBex.Lantaria.NodePrinting;
    using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
    using DevExpress.XtraPrinting;

    /// <summary>
    /// Class representing the printing of the <see cref="DmsXtranShaftRelativeProcessingBlock"/> node.
    /// </summary>
    internal class DmsXtranShaftRelativeProcessingBlockPrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranShaftRelativeProcessingBlockPrinter));

        /// <summary>
        /// Read by DrawTable without null checks, so it and its MainPath, SecondaryPath and
        /// PositionExtraction must be non-null.
        /// </summary>
        private readonly DmsXtranShaftRelativeProcessingBlock m_processingBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranShaftRelativeProcessingBlockPrinter"/> class.
        /// </summary>
        /// <param name="processingBlock">The node instance to print.</param>
        internal DmsXtranShaftRelativeProcessingBlockPrinter(DmsXtranShaftRelativeProcessingBlock processingBlock)
        {
            m_processingBlock = processingBlock;
        }

        /// <summary>
        /// Draws the printed node content in the graph instance.
        /// </summary>
        /// <param name="graph">The graph with page information.</param>
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("--> DmsXtranShaftRelativePreConditionningPrinter.DrawTable");
            var columnCount = 4;
            // A client width of 800 gives four columns of 200.
            var columnWidth = graph.ClientPageSize.Width / columnCount;

            SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth, columnWidth });
            // Three entries, for the header, channel and description rows.
            SetRowHeights(new[] { NodeHeaderHeight, -1f, -1f });

            // Header
            var rowIndex = 0;
            DrawString(graph, 0, columnCount, rowIndex, m_processingBlock.Name, PrintTextType.NodeHeader);

            // Input and tacho channels
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Input Channel", PrintTextType.Label);
            // Unassigned input or tacho channels print as empty cells.
            DrawString(graph, 1, rowIndex, m_processingBlock.InputChannel?.Name ?? string.Empty, PrintTextType.Value);

            DrawString(graph, 2, rowIndex, "Tacho Input Chan.", PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_processingBlock.TachoInputChannel?.Name ?? string.Empty, PrintTextType.Value);

            ++rowIndex;
            if (!string.IsNullOrEmpty(m_processingBlock.Description))
            {
                DrawString(graph, 0, rowIndex, "Description", PrintTextType.Label);
                // The description value starts at column 1 and spans the remaining three columns.
                DrawString(graph, 1, columnCount - 1, rowIndex, m_processingBlock.Description, PrintTextType.Value);
            }

            // Children begin InterSectionVerticalMargin below the bottom edge (Y + Height) of
            // LastDrawnComponentBounds.
            var contentOffsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            // Child elements
            if (m_processingBlock.MainPath.ActivationState == ActivationState.Active)
            {
                var mainPathPrinter = new DmsXtranShaftRelativeProcessingBlockMainPathPrinter(m_processingBlock.MainPath)
                {
                    OffsetY = contentOffsetY,
                    NodeDepth = NodeDepth + 1,
                };

                mainPathPrinter.Draw(graph, this);
                // The offset advances by the drawn height plus the margin. For example, a main
                // path at 120 with height 150 and a margin of 10 puts the secondary path at 280,
                // or the position extraction there if the secondary path is inactive.
                contentOffsetY += mainPathPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }

            if (m_processingBlock.SecondaryPath.ActivationState == ActivationState.Active)
            {
                var secondaryPathPrinter = new DmsXtranShaftRelativeProcessingBlockSecondaryPathPrinter(m_processingBlock.SecondaryPath)
                {
                    OffsetY = contentOffsetY,
                    NodeDepth = NodeDepth + 1,
                };

                secondaryPathPrinter.Draw(graph, this);
                contentOffsetY += secondaryPathPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }

            if (m_processingBlock.PositionExtraction.ActivationState == ActivationState.Active)
            {
                // Uses the same DmsXtranPositionExtractionPrinter that the position processing
                // block printer uses for its extraction.
                var positionExtractionPrinter = new DmsXtranPositionExtractionPrinter(m_processingBlock.PositionExtraction)
                {
                    OffsetY = contentOffsetY,
                    NodeDepth = NodeDepth + 1,
                };

                positionExtractionPrinter.Draw(graph, this);
                contentOffsetY += positionExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }

            _logger.Trace("<-- DmsXtranShaftRelativePreConditionningPrinter.DrawTable");
        }
    }
}
