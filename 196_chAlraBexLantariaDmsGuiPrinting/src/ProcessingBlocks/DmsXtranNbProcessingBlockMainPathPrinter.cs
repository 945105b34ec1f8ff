/*
 * Prints a main-path node as a six-column table, then stacks a printout of each of its active
 * frequency-domain extractions below it. DrawTable first fixes the column widths and row heights.
 * It then fills five rows: a spanning header, the waveform settings, the waveform average number,
 * the spectrum settings and the exponential-average settings. A running Y offset starts below the
 * last drawn cell. Each child printer is drawn at that offset, and the offset then grows by the
 * child's height plus InterSectionVerticalMargin, so the children stack without overlapping.
 */
namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
    using System.Linq;

    using ch.AlraBex.Lantaria.NodePrinting;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
    using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;

    using DevExpress.XtraPrinting;
    using System.Collections.Generic;

    /// <summary>
    /// Class representing the printing of the <see cref="DmsXtranNbProcessingBlockMainPath"/> node.
    /// </summary>
    internal class DmsXtranNbProcessingBlockMainPathPrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranNbProcessingBlockMainPathPrinter));

        /// <summary>
        /// Node whose values fill the table. It is set once in the constructor and read by
        /// DrawTable without null checks, so it must be non-null, along with its Waveform, Spectrum
        /// and Extractions.
        /// </summary>
        private readonly DmsXtranNbProcessingBlockMainPath m_mainPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranNbProcessingBlockMainPathPrinter"/> class.
        /// </summary>
        /// <param name="mainPath">The node instance to print.</param>
        public DmsXtranNbProcessingBlockMainPathPrinter(DmsXtranNbProcessingBlockMainPath mainPath)
        {
            m_mainPath = mainPath;
        }

        /// <summary>
        /// Draws the printed node content in the graph instance.
        /// </summary>
        /// <param name="graph">The graph with page information.</param>
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("---> DmsXtranNbProcessingBlockMainPathPrinter.DrawTable");
            var columnCount = 6;
            // The client page width is split into equal columns; a width of 600 gives each of the
            // six columns 100.
            var previewSwitchColumnWidth = graph.ClientPageSize.Width / columnCount;
            
            SetColumnWidths(new[] { previewSwitchColumnWidth, previewSwitchColumnWidth, previewSwitchColumnWidth, previewSwitchColumnWidth, previewSwitchColumnWidth, previewSwitchColumnWidth});
            // Five entries, one per row drawn below (the header plus four content rows), all using
            // the same -1 marker.
            SetRowHeights(new[] { -1f, -1f, -1f, -1f, -1f });

            // Header
            var rowIndex = 0;
            // This overload takes a column count after the start column, so the header starts at
            // column 0 and covers all six columns.
            DrawString(graph, 0, columnCount, rowIndex, "Main Path", PrintTextType.DetailsHeader);

            // Waveform
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Spectrogram Preview", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_mainPath.Waveform.Name, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Number of Points", PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_mainPath.Waveform.PointCount, PrintTextType.Value);
            DrawString(graph, 4, rowIndex, "Activation State", PrintTextType.Label);
            DrawString(graph, 5, rowIndex, m_mainPath.Waveform.ActivationState, PrintTextType.Value);

            // Waveform average
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Waveform Average Number", PrintTextType.Label);
            // Starting at column 1 and spanning columnCount - 1 = 5 columns, the value fills the
            // rest of the row after its label.
            DrawString(graph, 1, columnCount - 1, rowIndex, m_mainPath.WaveformAverageNumber.ToString(), PrintTextType.Value);
            ++rowIndex;

            // Spectrum
            DrawString(graph, 0, rowIndex, "Spectrum", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_mainPath.Spectrum.Name, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Number of Lines", PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_mainPath.Spectrum.LineCount, PrintTextType.Value);
            DrawString(graph, 4, rowIndex, "Fft Window Function", PrintTextType.Label);
            DrawString(graph, 5, rowIndex, m_mainPath.FftWindowFunction.ToLocalizedString(), PrintTextType.Value);

            // FftSpectrumExponentialAverage
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Fft Exp. Avg. Number", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_mainPath.FftSpectrumExponentialAverageNumber, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Activation State", PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_mainPath.Spectrum.ActivationState, PrintTextType.Value);

            // Child content starts below the bottom edge of LastDrawnComponentBounds; for example,
            // Y 40, height 20 and a margin of 10 give 70.
            var contentOffsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            // Extractions
            IEnumerable<DmsXtranFrequencyDomainExtraction> frequencyDomainExtractions = m_mainPath.Extractions.Where(e => e.ActivationState == ActivationState.Active);

            if (frequencyDomainExtractions.Count() > 0)
            {
                foreach (var extraction in frequencyDomainExtractions)
                {
                    var extractionPrinter = new DmsXtranFrequencyDomainExtractionPrinter(extraction)
                    {
                        OffsetY = contentOffsetY,
                        NodeDepth = NodeDepth + 1,
                    };

                    extractionPrinter.Draw(graph, this);
                    // For example, an extraction drawn at 70 with height 50 and a margin of 10
                    // moves the next one to 130.
                    contentOffsetY += extractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                }
            }

            _logger.Trace("<--- DmsXtranNbProcessingBlockMainPathPrinter.DrawTable");
        }
    }
}
