/*
 * Prints the main path settings of a Bbp processing block as a three-column table, then stacks its
 * active time domain extractions below it. The table has a spanning title and a header row naming
 * high pass and low pass. Four rows follow that show each setting for both filters side by side.
 * Only when the notch is enabled does an empty spacer row and a notch row follow. Each extraction
 * printer starts one margin below whatever was drawn last, so the tables follow one another
 * without overlapping.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks;

internal class DmsXtranBbpProcessingBlockMainPathPrinter(DmsXtranBbpProcessingBlockMainPath mainPath)
    : ConfigurationNodePrinter
{
    public override void DrawTable(BrickGraphics graph)
    {
        _logger.Trace("DrawTable");
        const int c_columnCount = 3;
        // Each column takes a third of the printable width, so a 600 unit wide page gives three
        // columns of 200.
        float columnWidth = graph.ClientPageSize.Width / c_columnCount;
        SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth });

        // Eight heights cover rows 0 to 7: the title, the headers, the four setting rows, the
        // spacer at index 6 fixed at 20, and the notch row at index 7; without a notch only rows 0
        // to 5 are drawn.
        SetRowHeights(new float[] { -1, -1, -1, -1, -1, -1, 20, -1 });
        int rowIndex = 0;

        DrawString(graph, 0, c_columnCount, rowIndex, "Main Path", PrintTextType.TitleWithSpan);
        rowIndex++;

        DrawString(graph, 0, rowIndex, string.Empty, PrintTextType.TitleColumn);
        DrawString(graph, 1, rowIndex, "High Pass", PrintTextType.TitleColumn);
        DrawString(graph, 2, rowIndex, "Low Pass", PrintTextType.TitleColumn);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Enabled", PrintTextType.TitleRow);
        DrawString(graph, 1, rowIndex, mainPath.HighPassEnabled, PrintTextType.TextCenter);
        DrawString(graph, 2, rowIndex, mainPath.LowPassEnabled, PrintTextType.TextCenter);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Cut off Frequency", PrintTextType.TitleRow);
        DrawString(graph, 1, rowIndex, mainPath.HighPassCutOffFrequency, PrintTextType.TextCenter);
        DrawString(graph, 2, rowIndex, mainPath.LowPassCutOffFrequency, PrintTextType.TextCenter);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Transition Bandwidth Slope [dB / dec]", PrintTextType.TitleRow);
        DrawString(graph, 1, rowIndex, mainPath.HighPassTransitionBandwidthSlope, PrintTextType.TextCenter);
        DrawString(graph, 2, rowIndex, mainPath.LowPassTransitionBandwidthSlope, PrintTextType.TextCenter);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Cutt off Frequency Attenuation [dB]", PrintTextType.TitleRow);
        DrawString(graph, 1, rowIndex, mainPath.HighPassCutOffFrequencyAttenuation, PrintTextType.TextCenter);
        DrawString(graph, 2, rowIndex, mainPath.LowPassCutOffFrequencyAttenuation, PrintTextType.TextCenter);

        // rowIndex is still 5 here, so the spacer lands on row 6 and the notch on row 7.
        if (mainPath.NotchEnabled)
        {
            rowIndex++;
            DrawString(graph, 0, rowIndex, string.Empty, PrintTextType.TitleRow);
            rowIndex++;

            DrawString(graph, 0, rowIndex, "Notch", PrintTextType.TitleRow);
            DrawString(graph, 1, rowIndex, mainPath.Notch, PrintTextType.TextCenter);
        }

        // The last drawn cell is the notch row or else the attenuation row, so the first
        // extraction starts one section margin below the table.
        float offsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

        var activeTimeDomainExtractions = mainPath.Extractions
            .Where(e => e.ActivationState == ActivationState.Active);
        if (activeTimeDomainExtractions.Count() > 0)
        {
            foreach (var activeTimeDomainExtraction in activeTimeDomainExtractions)
            {
                var timeDomainExtractionPrinter = new DmsXtranTimeDomainExtractionPrinter(activeTimeDomainExtraction)
                {
                    OffsetY = offsetY,
                    NodeDepth = NodeDepth + 1
                };
                // Each extraction is drawn one level deeper with this printer as parent; offsetY
                // then moves past its height plus the margin so the next one starts below it.
                timeDomainExtractionPrinter.Draw(graph, this);

                offsetY += timeDomainExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }
        }

        _logger.Trace("DrawTable");
    }

    private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();
}
