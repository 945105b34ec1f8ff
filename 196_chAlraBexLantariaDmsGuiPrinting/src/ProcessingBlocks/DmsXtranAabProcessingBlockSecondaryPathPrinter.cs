/*
 * Prints the secondary path of an XTran AAB processing block as a ten-column table, then stacks
 * printouts of its active extractions below it. The table has a title row, a low-pass cutoff row,
 * and waveform and spectrum rows that lay out their settings as label and value pairs.
 * Frequency-domain extractions are printed first and time-domain extractions after them. Both
 * groups share one running vertical offset that starts under the last drawn cell, so every
 * extraction lands below the previous one. Each extraction printer gets a node depth one deeper
 * than this printer.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
	internal class DmsXtranAabProcessingBlockSecondaryPathPrinter : ConfigurationNodePrinter
	{
		private readonly DmsXtranAabProcessingBlockSecondaryPath m_secondaryPath;

		static readonly Logger _logger = LoggerProvider.GetLogger("YBRTPPUMLW");

		internal DmsXtranAabProcessingBlockSecondaryPathPrinter(DmsXtranAabProcessingBlockSecondaryPath secondaryPath)
		{
			m_secondaryPath = secondaryPath;
		}

		public override void DrawTable(BrickGraphics graph)
		{
			_logger.Trace("Enter", Array.Empty<object>());

			int columns = 10;
			// Ten equal columns give five label and value pairs per row; for example, a width of
			// 800 gives columns of 80.
			float columnWidth = graph.ClientPageSize.Width/columns;

			SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth);
			SetRowHeights(-1, -1, -1, -1, -1, -1);

			var currentLine = 0;
			DrawString(graph, 0, columns, currentLine, "Processing Block Secondary Path", PrintTextType.SubSection);
			currentLine++;

			// The long label takes the cells from column 0 up to column 3, where its value is
			// drawn.
			DrawString(graph, 0, 3, currentLine, "Low-Pass Filter Cutoff Frequency [Hz]", PrintTextType.FirstColumnParameter);
			DrawString(graph, 3, currentLine, m_secondaryPath.LowPassFilterFrequency, PrintTextType.Parameter);
			currentLine++;

			DrawString(graph, 0, currentLine, "Waveform Name", PrintTextType.FirstColumnParameter);
			DrawString(graph, 1, currentLine, m_secondaryPath.Waveform.Name, PrintTextType.Parameter);
			DrawString(graph, 2, currentLine, "Point Count", PrintTextType.FirstColumnParameter);
			DrawString(graph, 3, currentLine, m_secondaryPath.Waveform.PointCount, PrintTextType.Parameter);
			// Columns 4 to 7 get empty cells so that the waveform State pair sits in columns 8 and
			// 9, the same columns as the spectrum row's State pair.
			DrawString(graph, 4, currentLine, string.Empty, PrintTextType.FirstColumnParameter);
			DrawString(graph, 5, currentLine, string.Empty, PrintTextType.Parameter);
			DrawString(graph, 6, currentLine, string.Empty, PrintTextType.FirstColumnParameter);
			DrawString(graph, 7, currentLine, string.Empty, PrintTextType.Parameter);
			DrawString(graph, 8, currentLine, "State", PrintTextType.FirstColumnParameter);
			DrawString(graph, 9, currentLine, m_secondaryPath.Waveform.ActivationState, PrintTextType.Parameter);
			currentLine++;

			DrawString(graph, 0, currentLine, "Spectrum Name", PrintTextType.FirstColumnParameter);
			DrawString(graph, 1, currentLine, m_secondaryPath.Spectrum.Name, PrintTextType.Parameter);
			DrawString(graph, 2, currentLine, "Line Count", PrintTextType.FirstColumnParameter);
			DrawString(graph, 3, currentLine, m_secondaryPath.Spectrum.LineCount, PrintTextType.Parameter);
			DrawString(graph, 4, currentLine, "FFT Window Function", PrintTextType.FirstColumnParameter);
			// The window function is printed through ToLocalizedString, so the cell shows its
			// localized text.
			DrawString(graph, 5, currentLine, m_secondaryPath.FftWindowFunction.ToLocalizedString(), PrintTextType.Parameter);
			DrawString(graph, 6, currentLine, "FFT Exp. Avg #", PrintTextType.FirstColumnParameter);
			DrawString(graph, 7, currentLine, m_secondaryPath.FftSpectrumExponentialAverageNumber, PrintTextType.Parameter);
			DrawString(graph, 8, currentLine, "State", PrintTextType.FirstColumnParameter);
			DrawString(graph, 9, currentLine, m_secondaryPath.Spectrum.ActivationState, PrintTextType.Parameter);
			
			// The same offset rule as the other printers applies: below the last drawn cell of the
			// spectrum row, plus the section margin.
			float intercomponentYOffset = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

			// Only active extractions are printed, and an inactive one leaves no gap, because the
			// offset grows only for drawn children.
			var fdExtractions = m_secondaryPath.FrequencyDomainExtractions.Where(e => e.ActivationState == ActivationState.Active);
			if (fdExtractions.Count() > 0)
			{
				foreach (var fdExtraction in fdExtractions)
				{
					var processingBlockExtractionPrinter = new DmsXtranFrequencyDomainExtractionPrinter(fdExtraction);
					processingBlockExtractionPrinter.OffsetY = intercomponentYOffset;
					processingBlockExtractionPrinter.NodeDepth = NodeDepth + 1;
					processingBlockExtractionPrinter.Draw(graph, this);
					
					intercomponentYOffset += processingBlockExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
				}
			}

			// This continues from the offset the frequency-domain loop left, so time-domain
			// extractions follow after all frequency-domain ones.
			var tdExtractions = m_secondaryPath.TimeDomainExtractions.Where(e => e.ActivationState == ActivationState.Active);
			if (tdExtractions.Count() > 0)
			{
				foreach (var tdExtraction in tdExtractions)
				{
					var processingBlockExtractionPrinter = new DmsXtranTimeDomainExtractionPrinter(tdExtraction);
					processingBlockExtractionPrinter.OffsetY = intercomponentYOffset;
					processingBlockExtractionPrinter.NodeDepth = NodeDepth + 1;
					processingBlockExtractionPrinter.Draw(graph, this);
					
					intercomponentYOffset += processingBlockExtractionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
				}
			}

			_logger.Trace("Exit", Array.Empty<object>());
		}
	}
}
