/*
 * Draws the secondary path of a shaft-relative processing block as a ten-column table. A category
 * title comes first, then the low-pass filter frequency, a waveform row and a spectrum row, each
 * alternating header and value cells. One nested extraction printer follows for each active
 * extraction, stacked below the table by the running offset.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
    internal class DmsXtranShaftRelativeProcessingBlockSecondaryPathPrinter : ConfigurationNodePrinter
    {
        private readonly DmsXtranShaftRelativeProcessingBlockSecondaryPath m_secondaryPath;
        internal DmsXtranShaftRelativeProcessingBlockSecondaryPathPrinter(DmsXtranShaftRelativeProcessingBlockSecondaryPath secondaryPath)
        {
            m_secondaryPath = secondaryPath;
        }

        public override void DrawTable(BrickGraphics graph)
        {

            int maxColNumber = 10;
            // The page width is split into ten equal columns: a width of 1000 gives 100 each.
            float columnWidth = graph.ClientPageSize.Width / maxColNumber;
            SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth });

            // Six rows with -1f heights are set up for the grid.
            SetRowHeights(new[] { -1f, -1f, -1f, -1f, -1f, -1f });

            int i = 0;
            // The category title spans all ten columns.
            DrawString(graph, 0, maxColNumber, i, Strings.Resources.DMS_CONFIGURATION_REPORT_SECONDARYPATH, PrintTextType.Category);
            i++;
            // The label occupies columns 0 to 2 (three columns), and the value is placed in column
            // 3.
            DrawString(graph, 0, 3, i, Strings.Resources.DMS_CONFIGURATION_REPORT_LOWPASS_FILTER_FREQUENCY, PrintTextType.Header);
            DrawString(graph, 3, i, m_secondaryPath.LowPassFilterFrequency, PrintTextType.Value);
            i++;

            DrawString(graph, 0, i, Strings.Resources.DMS_CONFIGURATION_REPORT_WAVEFORM, PrintTextType.Header);
            // Waveform and Spectrum are dereferenced directly, so both must be set on the
            // secondary path.
            DrawString(graph, 1, i, m_secondaryPath.Waveform.Name, PrintTextType.Value);
            DrawString(graph, 2, i, Strings.Resources.DMS_CONFIGURATION_REPORT_WAVEFORM_POINT_COUNT, PrintTextType.Header);
            DrawString(graph, 3, i, m_secondaryPath.Waveform.PointCount, PrintTextType.Value);
            // Columns 4 to 7 are filled with empty cells so the waveform row keeps the same grid
            // as the spectrum row, and activation state lands in columns 8 and 9 in both rows.
            DrawString(graph, 4, i, string.Empty, PrintTextType.Header);
            DrawString(graph, 5, i, string.Empty, PrintTextType.Value);
            DrawString(graph, 6, i, string.Empty, PrintTextType.Header);
            DrawString(graph, 7, i, string.Empty, PrintTextType.Value);
            DrawString(graph, 8, i, Strings.Resources.DMS_CONFIGURATION_REPORT_ACTIVATION_STATE, PrintTextType.Header);
            DrawString(graph, 9, i, m_secondaryPath.Waveform.ActivationState, PrintTextType.Value);
            i++;
            DrawString(graph, 0, i, Strings.Resources.DMS_CONFIGURATION_REPORT_SPECTRUM, PrintTextType.Header);
            DrawString(graph, 1, i, m_secondaryPath.Spectrum.Name, PrintTextType.Value);
            DrawString(graph, 2, i, Strings.Resources.DMS_CONFIGURATION_REPORT_SPECTRUM_NUMBEROFLINES, PrintTextType.Header);
            DrawString(graph, 3, i, m_secondaryPath.Spectrum.LineCount, PrintTextType.Value);
            DrawString(graph, 4, i, Strings.Resources.DMS_CONFIGURATION_REPORT_SPECTRUM_WINDOWING, PrintTextType.Header);
            // The FFT window function enum is printed as its localized text.
            DrawString(graph, 5, i, m_secondaryPath.FftWindowFunction.ToLocalizedString(), PrintTextType.Value);
            DrawString(graph, 6, i, Strings.Resources.DMS_CONFIGURATION_REPORT_SPECTRUM_AVERAGING, PrintTextType.Header);
            DrawString(graph, 7, i, m_secondaryPath.FftSpectrumExponentialAverageNumber, PrintTextType.Value);
            DrawString(graph, 8, i, Strings.Resources.DMS_CONFIGURATION_REPORT_ACTIVATION_STATE, PrintTextType.Header);
            DrawString(graph, 9, i, m_secondaryPath.Spectrum.ActivationState, PrintTextType.Value);
            // Extractions start below the last drawn cell, the spectrum activation state, plus the
            // margin.
            var offsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;
            // This is a deferred query: Count() enumerates it once and the foreach enumerates it
            // again, applying the Active filter each time.
            var extractions = m_secondaryPath.Extractions
                .Where(e => e.ActivationState == ActivationState.Active);
            // When no extraction is active, nothing is drawn below the spectrum row.
            if (extractions.Count() > 0)
            {
                
                //Extraction Section
                foreach (var extraction in extractions)
                {
                    // Each active extraction is drawn one level deeper, and its drawn height plus
                    // the margin moves offsetY down for the next one.
                    var extractionPrinter = new DmsXtranFrequencyDomainExtractionPrinter(extraction)
                    {
                        OffsetY = offsetY,
                        NodeDepth = NodeDepth + 1
                    };
                    extractionPrinter.Draw(graph, this);
                    offsetY += extractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                }
            }
        }
    }
}
