/*
 * Prints a Bbp processing block as a four-column header table, then its main path and secondary
 * path tables below it. The header table holds the block name, the input and tacho input channel
 * names and, when set, the description. Each path is printed only when it is Active. When both are
 * printed, the secondary path is placed under the main path.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks;

internal class DmsXtranBbpProcessingBlockPrinter(DmsXtranBbpProcessingBlock processingBlock)
    : ConfigurationNodePrinter
{
    public override void DrawTable(BrickGraphics graph)
    {
        _logger.Trace("DrawTable");
        const int c_columnCount = 4;
        float columnWidth = graph.ClientPageSize.Width / c_columnCount;
        SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth, columnWidth });

        // The first height is the node header height for the name row; the rest cover the channel
        // row and the optional description row.
        SetRowHeights(new float[] { NodeHeaderHeight, -1, -1, -1 });
        int rowIndex = 0;

        DrawString(graph, 0, c_columnCount, rowIndex, processingBlock.Name, PrintTextType.HeaderLineOne);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Input Channel", PrintTextType.TitleColumn);
        DrawString(graph, 1, rowIndex, processingBlock.InputChannel?.Name, PrintTextType.TitleColumn);
        DrawString(graph, 2, rowIndex, "Tacho Input Channel", PrintTextType.TitleColumn);
        DrawString(graph, 3, rowIndex, processingBlock.TachoInputChannel?.Name, PrintTextType.TitleColumn);

        // The description goes on the row below the channels, and only when it is set.
        if (!string.IsNullOrEmpty(processingBlock.Description))
        {
            rowIndex++;
            DrawString(graph, 0, rowIndex, "Description", PrintTextType.TitleColumn);
            // The description starts in column 1 and is given c_columnCount - 1, the three
            // remaining columns, so it fills the rest of the row.
            DrawString(graph, 1, c_columnCount - 1, rowIndex, processingBlock.Description, PrintTextType.TitleColumn);
        }

        // The last drawn cell is the description or else the channel row, and the first path table
        // begins one section margin below its bottom.
        float offsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

        if (processingBlock.MainPath.ActivationState == ActivationState.Active)
        {
            var mainPathPrinter = new DmsXtranBbpProcessingBlockMainPathPrinter(processingBlock.MainPath)
            {
                OffsetY = offsetY,
                NodeDepth = NodeDepth + 1
            };
            mainPathPrinter.Draw(graph, this);

            // Adding the main path's drawn height moves the secondary path below it; if the main
            // path is not Active, the secondary path starts directly at the first offset.
            offsetY += mainPathPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
        }

        if (processingBlock.SecondaryPath.ActivationState == ActivationState.Active)
        {
            var secondaryPathPrinter = new DmsXtranBbpProcessingBlockSecondaryPathPrinter(processingBlock.SecondaryPath)
            {
                OffsetY = offsetY,
                NodeDepth = NodeDepth + 1
            };
            secondaryPathPrinter.Draw(graph, this);

            offsetY += secondaryPathPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
        }

        _logger.Trace("DrawTable");
    }

    private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();
}
