/*
 * Prints a tacho processing block as a six-column table with its name, input channel and tacho
 * ratio, then its speed extraction below it. The ratio row shows the multiplier, the divider and
 * their quotient as the total. A separator closes the table, and the extraction printer is placed
 * one margin below it.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks;

internal class DmsXtranTachoProcessingBlockPrinter : ConfigurationNodePrinter
{
    /// <summary>
    /// Block set once by the constructor and read by DrawTable for every cell and for the speed
    /// extraction.
    /// </summary>
    private readonly DmsXtranTachoProcessingBlock m_processingBlock;

    public DmsXtranTachoProcessingBlockPrinter(DmsXtranTachoProcessingBlock processingBlock)
    {
        m_processingBlock = processingBlock;
    }

    public override void DrawTable(BrickGraphics graph)
    {
        _logger.Trace("DrawTable");
        const int c_columnCount = 6;
        float columnWidth = graph.ClientPageSize.Width / c_columnCount;
        SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth });

        // Five heights cover the name header, input channel, ratio title, ratio values and the
        // separator row.
        SetRowHeights(new float[] { NodeHeaderHeight, -1, -1, -1, -1 });
        int rowIndex = 0;

        DrawString(graph, 0, c_columnCount, rowIndex, m_processingBlock.Name, PrintTextType.HeaderLineOne);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Input Channel", PrintTextType.TitleColumn);
        // A missing input channel prints as an empty cell.
        DrawString(graph, 1, rowIndex, m_processingBlock.InputChannel?.Name ?? string.Empty, PrintTextType.TitleColumn);
        rowIndex++;

        DrawString(graph, 0, c_columnCount, rowIndex, "Tacho Ratio", PrintTextType.TitleWithSpan);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Tacho Ratio Multiplier", PrintTextType.TitleRow);
        DrawString(graph, 1, rowIndex, m_processingBlock.TachoRatioMultiplier, PrintTextType.TextCenter);

        DrawString(graph, 2, rowIndex, "Tacho Ratio Divider", PrintTextType.TitleRow);
        DrawString(graph, 3, rowIndex, m_processingBlock.TachoRatioDivider, PrintTextType.TextCenter);

        DrawString(graph, 4, rowIndex, "Total", PrintTextType.TitleRow);
        // A divider of zero prints a total of 0 instead of dividing. The division is done in
        // floating point, so 7 / 2 prints as 3.5.
        DrawString(graph, 5, rowIndex, (m_processingBlock.TachoRatioDivider == 0 ? 0 : (double)m_processingBlock.TachoRatioMultiplier / m_processingBlock.TachoRatioDivider).ToString(),
            PrintTextType.TextCenter);
        rowIndex++;

        DrawSeparator(graph, 0, c_columnCount, rowIndex);

        float offsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

        // The speed extraction is printed without checking its activation state, unlike the
        // extractions of the other blocks; it starts one margin below the separator and is drawn
        // one level deeper.
        var speedExtractionPrinter = new DmsXtranSpeedExtractionPrinter(m_processingBlock.Extraction)
        {
            OffsetY = offsetY,
            NodeDepth = NodeDepth + 1
        };
        speedExtractionPrinter.Draw(graph, this);

        offsetY += speedExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;

        _logger.Trace("DrawTable");
    }

    private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();
}
