/*
 * Prints a shaft-relative main path as a three-column filter table, with High Pass and Low Pass
 * value columns beside the row labels. A printout for each active time-domain extraction is
 * stacked below it. The rows hold a spanning header, the column subheaders, and each filter's
 * enable flag, cut-off frequency, slope and cut-off attenuation. Each child is placed at a running
 * Y offset that starts below the last drawn cell and grows by the child's height plus
 * InterSectionVerticalMargin.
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
    /// Class representing the printing of the <see cref="DmsXtranShaftRelativeProcessingBlockMainPath"/> node.
    /// </summary>
    internal class DmsXtranShaftRelativeProcessingBlockMainPathPrinter: ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranShaftRelativeProcessingBlockMainPathPrinter));

        /// <summary>
        /// Read by DrawTable without null checks, so it and its Extractions must be non-null.
        /// </summary>
        private readonly DmsXtranShaftRelativeProcessingBlockMainPath m_mainPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranShaftRelativeProcessingBlockMainPathPrinter"/> class.
        /// </summary>
        /// <param name="mainPath">The node instance to print.</param>
        internal DmsXtranShaftRelativeProcessingBlockMainPathPrinter(DmsXtranShaftRelativeProcessingBlockMainPath mainPath)
        {
            m_mainPath = mainPath;
        }

        /// <summary>
        /// Draws the printed node content in the graph instance.
        /// </summary>
        /// <param name="graph">The graph with page information.</param>
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("--> DmsXtranShaftRelativeProcessingBlockMainPathPrinter.DrawTable");
            var columnCount = 3;
            // Three equal columns; a client width of 600 gives 200 each.
            var columnWidth = graph.ClientPageSize.Width / columnCount;
          
            SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth});
            // Six entries, one for each row drawn: the header, the subheader and four
            // filter-parameter rows.
            SetRowHeights(new[] { -1f, -1, -1, -1, -1, -1 });

            // Header
            var rowIndex = 0;
            DrawString(graph, 0, columnCount, rowIndex, "Main Path", PrintTextType.DetailsHeader);


            // Defining the titles for table
            ++rowIndex;
            // The empty first cell keeps the label column blank, so the subheaders sit over the
            // High Pass and Low Pass value columns.
            DrawString(graph, 0, rowIndex, string.Empty, PrintTextType.TableSubheader);
            DrawString(graph, 1, rowIndex, "High Pass", PrintTextType.TableSubheader);
            DrawString(graph, 2, rowIndex, "Low Pass", PrintTextType.TableSubheader);

            // Enable for Low Pass and High Pass
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Enable", PrintTextType.Label);
            // Each parameter row uses the same layout: label in column 0, high-pass value in
            // column 1 and low-pass value in column 2. A new parameter needs both a new row and a
            // matching entry in SetRowHeights.
            DrawString(graph, 1, rowIndex, m_mainPath.HighPassEnabled, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, m_mainPath.LowPassEnabled, PrintTextType.Value);
                       
            // Low and High in Hz
            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Cut-Off Frequency (Hz)", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_mainPath.HighPassCutOffFrequency, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, m_mainPath.LowPassCutOffFrequency, PrintTextType.Value);

            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Slope (dBab/decade)", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_mainPath.HighPassTransitionBandwidthSlope, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, m_mainPath.LowPassTransitionBandwidthSlope, PrintTextType.Value);

            ++rowIndex;
            DrawString(graph, 0, rowIndex, "Cut-Off Point Attenuation (dB)", PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_mainPath.HighPassCutOffFrequencyAttenuation, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, m_mainPath.LowPassCutOffFrequencyAttenuation, PrintTextType.Value);
           

            // Extractions start InterSectionVerticalMargin below the bottom edge of
            // LastDrawnComponentBounds.
            var contentOffsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            // Extractions
            IEnumerable<DmsXtranTimeDomainExtraction> timeDomainExtractions = m_mainPath.Extractions.Where(e => e.ActivationState == ActivationState.Active);

            if (timeDomainExtractions.Count() > 0)
            {
                foreach (var extraction in timeDomainExtractions)
                {
                    var extractionPrinter = new DmsXtranTimeDomainExtractionPrinter(extraction)
                    {
                        OffsetY = contentOffsetY,
                        NodeDepth = NodeDepth + 1,
                    };
                
                    extractionPrinter.Draw(graph, this);
                    // With the first child at 200, a height of 80 and a margin of 10, the next
                    // child starts at 290.
                    contentOffsetY += extractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                }
            }

            _logger.Trace("<-- DmsXtranShaftRelativeProcessingBlockMainPathPrinter.DrawTable");
        }
    }
}
