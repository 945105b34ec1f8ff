/*
 * Prints the main path of an XTran AAB processing block as a three-column table, then stacks one
 * time-domain extraction printout below it for each active extraction. The table has a title row,
 * an ISO 2954 row, a header row, and three rows that show the high-pass and low-pass filter
 * settings side by side. Child printers are placed using a running vertical offset that starts
 * from the bounds of the last drawn cell. Each child gets a node depth one deeper than this
 * printer.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
	internal class DmsXtranAabProcessingBlockMainPathPrinter : ConfigurationNodePrinter
	{
		private readonly DmsXtranAabProcessingBlockMainPath m_mainPath;

		static readonly Logger _logger = LoggerProvider.GetLogger("YBRTPPUMLW");

		public DmsXtranAabProcessingBlockMainPathPrinter(DmsXtranAabProcessingBlockMainPath mainPath)
		{
			m_mainPath = mainPath;
		}

		public override void DrawTable(BrickGraphics graph)
		{
			_logger.Trace("Enter", Array.Empty<object>());

			int columns = 3;
			// The printable width is split into equal thirds; for example, a width of 600 gives
			// three columns of 200.
			float columnwidth = graph.ClientPageSize.Width/columns;
			SetColumnWidths(columnwidth, columnwidth, columnwidth);
			// There is one height entry for each of the seven rows drawn below: title, ISO 2954,
			// header, state, cutoff, slope and attenuation.
			SetRowHeights(-1, -1, -1, -1, -1, -1, -1);

			int currentLine = 0;
			// The title cell spans the full table width.
			DrawString(graph, 0, columns, currentLine, "Processing Block Main Path", PrintTextType.SubSection);

			currentLine++;
			DrawString(graph, 0, currentLine, "ISO 2954 Compatible", PrintTextType.FirstColumnParameter);
			DrawString(graph, 1, currentLine, m_mainPath.Iso2954Compatible, PrintTextType.Parameter);

			currentLine++;
			// The empty first cell keeps the High-Pass and Low-Pass headers above their value
			// columns.
			DrawString(graph, 0, currentLine, string.Empty, PrintTextType.Header);
			DrawString(graph, 1, currentLine, "High-Pass", PrintTextType.Header);
			DrawString(graph, 2, currentLine, "Low-Pass", PrintTextType.Header);

			currentLine++;
			DrawString(graph, 0, currentLine, "State", PrintTextType.FirstColumnParameter);
			DrawString(graph, 1, currentLine, m_mainPath.HighPassEnabled, PrintTextType.Parameter);
			DrawString(graph, 2, currentLine, m_mainPath.LowPassEnabled, PrintTextType.Parameter);

			currentLine++;
			DrawString(graph, 0, currentLine, "Cutoff Frequency [Hz]", PrintTextType.FirstColumnParameter);
			DrawString(graph, 1, currentLine, m_mainPath.HighPassCutOffFrequency, PrintTextType.Parameter);
			DrawString(graph, 2, currentLine, m_mainPath.LowPassCutOffFrequency, PrintTextType.Parameter);

			currentLine++;
			DrawString(graph, 0, currentLine, "Slope [dB/Decade]", PrintTextType.FirstColumnParameter);
			DrawString(graph, 1, currentLine, m_mainPath.HighPassTransitionBandwidthSlope, PrintTextType.Parameter);
			DrawString(graph, 2, currentLine, m_mainPath.LowPassTransitionBandwidthSlope, PrintTextType.Parameter);

			currentLine++;
			DrawString(graph, 0, currentLine, "Cutoff Frequency Attenuation [dB]", PrintTextType.FirstColumnParameter);
			DrawString(graph, 1, currentLine, m_mainPath.HighPassCutOffFrequencyAttenuation, PrintTextType.Parameter);
			DrawString(graph, 2, currentLine, m_mainPath.LowPassCutOffFrequencyAttenuation, PrintTextType.Parameter);

			// Children start just below the last drawn cell plus the section margin; for example,
			// a cell at Y 120 with height 20 and a margin of 10 gives 150.
			float intercomponentYOffset = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

			var extractions = m_mainPath.Extractions.Where(e => e.ActivationState == ActivationState.Active);
			if (extractions.Count() > 0)
			{
				foreach (var fdExtraction in extractions)
				{
					var processingBlockExtractionPrinter = new DmsXtranTimeDomainExtractionPrinter(fdExtraction);
					processingBlockExtractionPrinter.OffsetY = intercomponentYOffset;
					processingBlockExtractionPrinter.NodeDepth = NodeDepth + 1;
					processingBlockExtractionPrinter.Draw(graph, this);
					
					// Advancing by each child's drawn height plus the margin places the next child
					// below this one instead of on top of it.
					intercomponentYOffset += processingBlockExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
				}
			}

			_logger.Trace("Exit", Array.Empty<object>());
		}
	}
}
