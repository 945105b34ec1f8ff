/*
 * Prints the secondary path of a Bbp processing block as a ten-column grid, then stacks its active
 * frequency domain extractions below the grid, followed by its active time domain extractions. The
 * grid holds a spanning title and the low pass filter frequency. A waveform row and a spectrum row
 * follow, each ending with its activation state in columns 8 and 9. When band rejection is
 * enabled, a last row shows the band start and stop. All child printers share one running vertical
 * offset, so each is placed one margin below the previous one, frequency extractions first.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks;

internal class DmsXtranBbpProcessingBlockSecondaryPathPrinter(
    DmsXtranBbpProcessingBlockSecondaryPath secondaryPath)
    : ConfigurationNodePrinter
{
    public override void DrawTable(BrickGraphics graph)
    {
        _logger.Trace("DrawTable");
        const int c_columnCount = 10;
        // Ten equal columns each take a tenth of the printable width, for example 80 units on an
        // 800 unit page.
        float columnWidth = graph.ClientPageSize.Width / c_columnCount;
        SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth,
            columnWidth, columnWidth, columnWidth, columnWidth });

        // Five row heights are declared, which covers the title row and the up to four rows drawn
        // below it.
        SetRowHeights(new float[] { -1, -1, -1, -1, -1 });
        int rowIndex = 0;

        DrawString(graph, 0, c_columnCount, rowIndex, "Secondary Path", PrintTextType.TitleWithSpan);
        rowIndex++;

        // The label is given 3 as its extra argument, covering columns 0 to 2, so the value goes
        // in column 3.
        DrawString(graph, 0, 3, rowIndex, "Low Pass Filter Frequency [Hz]", PrintTextType.TitleRow);
        DrawString(graph, 3, rowIndex, secondaryPath.LowPassFilterFrequency, PrintTextType.TextCenter);
        rowIndex++;

        DrawString(graph, 0, rowIndex, "Channel Waveform", PrintTextType.TitleRow);
        DrawString(graph, 1, rowIndex, secondaryPath.Waveform.Name, PrintTextType.TextCenter);
        DrawString(graph, 2, rowIndex,"Point Count", PrintTextType.TitleRow);
        DrawString(graph, 3, rowIndex, secondaryPath.Waveform.PointCount, PrintTextType.TextCenter);

        // Columns 4 to 7 get empty cells so the waveform row fills the same ten cells as the
        // spectrum row and its activation cells sit in the same columns.
        DrawString(graph, 4, rowIndex, string.Empty, PrintTextType.TitleRow);
        DrawString(graph, 5, rowIndex, string.Empty, PrintTextType.TextCenter);
        DrawString(graph, 6, rowIndex, string.Empty, PrintTextType.TitleRow);
        DrawString(graph, 7, rowIndex, string.Empty, PrintTextType.TextCenter);

        // ChannelWaveForm activation
        DrawString(graph, 8, rowIndex, "Activation", PrintTextType.TitleRow);
        DrawString(graph, 9, rowIndex, secondaryPath.Waveform.ActivationState, PrintTextType.TextCenter);

        rowIndex++;
        DrawString(graph, 0, rowIndex, "Channel Spectrum", PrintTextType.TitleRow);
        DrawString(graph, 1, rowIndex, secondaryPath.Spectrum.Name, PrintTextType.TextCenter);
        DrawString(graph, 2, rowIndex, "Line Count", PrintTextType.TitleRow);
        DrawString(graph, 3, rowIndex, secondaryPath.Spectrum.LineCount, PrintTextType.TextCenter);
        DrawString(graph, 4, rowIndex, "FFT Window Function", PrintTextType.TitleRow);
        // The window function is printed through its localized text rather than its raw value.
        DrawString(graph, 5, rowIndex, secondaryPath.FftWindowFunction.ToLocalizedString(), PrintTextType.TextCenter);
        DrawString(graph, 6, rowIndex, "Exponential Average Number", PrintTextType.TitleRow);
        DrawString(graph, 7, rowIndex, secondaryPath.FftSpectrumExponentialAverageNumber, PrintTextType.TextCenter);
        // ChannelSpectrum activation
        DrawString(graph, 8, rowIndex, "Activation", PrintTextType.TitleRow);
        DrawString(graph, 9, rowIndex, secondaryPath.Spectrum.ActivationState, PrintTextType.TextCenter);

        // The band rejection cells are drawn into their own row below the spectrum row when enabled.
        if (secondaryPath.BandRejectionFilterEnabled)
        {
            // With band rejection on, this is row 4, the last of the five declared heights; the
            // band start value goes beside the row label in column 1 and the stop value beside its
            // own label in column 3.
            rowIndex++;
            DrawString(graph, 0, rowIndex, "Band Rejection Filter", PrintTextType.TitleRow);
            DrawString(graph, 1, rowIndex, secondaryPath.BandRejectionFilterBandStart, PrintTextType.TextCenter);
            DrawString(graph, 2, rowIndex, "Band Stop", PrintTextType.TitleRow);
            DrawString(graph, 3, rowIndex, secondaryPath.BandRejectionFilterBandStop, PrintTextType.TextCenter);
            DrawString(graph, 4, rowIndex, string.Empty, PrintTextType.TitleRow);
        }

        // The grid's bottom edge is the band rejection row when present and the spectrum row
        // otherwise; extractions start one section margin below it.
        float offsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

        var activeFreqExtractions = secondaryPath.FrequencyDomainExtractions
            .Where(e => e.ActivationState == ActivationState.Active);
        if (activeFreqExtractions.Count() > 0)
        {
            foreach (var freqExtraction in activeFreqExtractions)
            {
                var freqExtractionPrinter = new DmsXtranFrequencyDomainExtractionPrinter(freqExtraction)
                {
                    OffsetY = offsetY,
                    NodeDepth = NodeDepth + 1
                };
                // Each frequency extraction is drawn one level deeper with this printer as parent,
                // and offsetY advances by its height plus the margin.
                freqExtractionPrinter.Draw(graph, this);

                offsetY += freqExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }
        }

        // The time domain extractions continue from the offset left by the frequency loop, so they
        // come after every frequency extraction; with no active frequency extractions they start
        // right below the grid.
        var activeTimeExtractions = secondaryPath.TimeDomainExtractions
            .Where(e => e.ActivationState == ActivationState.Active);
        if (activeTimeExtractions.Count() > 0)
        {
            foreach (var activeTimeDomainExtraction in activeTimeExtractions)
            {
                var timeDomainExtractionPrinter = new DmsXtranTimeDomainExtractionPrinter(activeTimeDomainExtraction)
                {
                    OffsetY = offsetY,
                    NodeDepth = NodeDepth + 1
                };
                timeDomainExtractionPrinter.Draw(graph, this);

                offsetY += timeDomainExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }
        }

        _logger.Trace("DrawTable");
    }

    private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();
}
