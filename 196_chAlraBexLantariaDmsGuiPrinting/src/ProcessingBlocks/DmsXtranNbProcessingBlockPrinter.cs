/*
 * Prints a processing-block node as a four-column table, followed by a main-path printout one
 * level deeper when the main path is active. The table has a spanning name header and rows for the
 * channels, bandwidth and points per rotation, and speed limits, plus an optional description. The
 * child's Y position is taken from the bottom of LastDrawnComponentBounds plus
 * InterSectionVerticalMargin, so the child follows whatever was drawn last.
 */
namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
    using ch.AlraBex.Lantaria.NodePrinting;

    using DevExpress.XtraPrinting;

    /// <summary>
    /// Class representing the printing of the <see cref="DmsXtranNbProcessingBlock"/> node.
    /// </summary>
    internal class DmsXtranNbProcessingBlockPrinter : ConfigurationNodePrinter
    {
        /// <summary>
        /// Node being printed. It is set in the constructor and read without null checks, so it and
        /// its MainPath must be non-null when DrawTable runs.
        /// </summary>
        private readonly DmsXtranNbProcessingBlock m_processingBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranNbProcessingBlockPrinter"/> class.
        /// </summary>
        /// <param name="processingBlock">The node instance to print.</param>
        public DmsXtranNbProcessingBlockPrinter(DmsXtranNbProcessingBlock processingBlock)
        {
            m_processingBlock = processingBlock;
        }

        /// <summary>
        /// Draws the printed node content in the graph instance.
        /// </summary>
        /// <param name="graph">The graph with page information.</param>
        public override void DrawTable(BrickGraphics graph)
        {
            // Height marker for the description: it stays at -1, like the other content rows, when
            // a description exists, and becomes 0 when the description is null or empty.
            float descriptionRowHeight = -1;
            if (string.IsNullOrEmpty(m_processingBlock.Description))
            {
                descriptionRowHeight = 0f;
            }

            var columnCount = 4;
            // A client width of 800 gives each of the four columns 200.
            var columnWidth = graph.ClientPageSize.Width / columnCount;
            SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth, columnWidth });
            // The header row uses NodeHeaderHeight, and the last entry is
            // InterComponentVerticalMargin.
            SetRowHeights(new[] { NodeHeaderHeight, -1, -1, -1, -1, descriptionRowHeight, InterComponentVerticalMargin });

            // Header
            var rowIndex = 0;
            DrawString(graph, 0, columnCount, rowIndex, m_processingBlock.Name, PrintTextType.NodeHeader);

            // Input Channel
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Input Channel", PrintTextType.Label);
            // An unassigned channel prints as an empty cell instead of dereferencing null.
            DrawString(graph, 1, rowIndex, m_processingBlock.InputChannel?.Name ?? string.Empty, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Tacho Input Channel", PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_processingBlock.TachoInputChannel?.Name ?? string.Empty, PrintTextType.Value);

            // Bandwidth and Points per rotation
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Bandwidth [Hz]", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_processingBlock.Bandwidth, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Points per rotation [pts/rot]", PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_processingBlock.PointsPerRotation, PrintTextType.Value);

            // Speed limits
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Speed Limit Min [rpm]", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_processingBlock.SpeedLimitMin, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Speed Limit Max [rpm]", PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_processingBlock.SpeedLimitMax, PrintTextType.Value);

            // Description
            ++rowIndex;
            // The row index advances even when the description is skipped, so the row position is
            // kept. The description value spans columns 1 to 3.
            if (!string.IsNullOrEmpty(m_processingBlock.Description))
            {
                DrawString(graph, 0, rowIndex, "Description", PrintTextType.Label);
                DrawString(graph, 1, columnCount - 1, rowIndex, m_processingBlock.Description, PrintTextType.Value);
            }

            // Child content begins InterSectionVerticalMargin below the bottom edge (Y + Height)
            // of LastDrawnComponentBounds.
            var contentOffsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            // Child elements
            if (m_processingBlock.MainPath.ActivationState == ActivationState.Active)
            {
                // An inactive main path is left out entirely and takes no vertical space.
                var mainPathPrinter = new DmsXtranNbProcessingBlockMainPathPrinter(m_processingBlock.MainPath)
                {
                    OffsetY = contentOffsetY,
                    NodeDepth = NodeDepth + 1,
                };

                mainPathPrinter.Draw(graph, this);
                contentOffsetY += mainPathPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }
        }
    }
}
