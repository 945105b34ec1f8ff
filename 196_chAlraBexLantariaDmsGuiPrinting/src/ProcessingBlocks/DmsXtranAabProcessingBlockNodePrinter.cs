/*
 * Prints an XTran AAB processing block node as a four-column header table with the block name and
 * the names of its input and tacho channels. Below that come the main path and secondary path
 * printouts, each only when that path is active. The sub-printers are drawn in that fixed order
 * and share one running vertical offset, so the secondary path lands below the main path when both
 * are printed.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
	internal class DmsXtranAabProcessingBlockNodePrinter : ConfigurationNodePrinter
	{
		private readonly DmsXtranAabProcessingBlock m_processingBlock;

		static readonly Logger _logger = LoggerProvider.GetLogger("YBRTPPUMLW");

		internal DmsXtranAabProcessingBlockNodePrinter(DmsXtranAabProcessingBlock processingBlock)
		{
			m_processingBlock = processingBlock;
		}

		public override void DrawTable(BrickGraphics graph)
		{
			_logger.Trace("Enter", Array.Empty<object>());

			// The fourth row height drops to 0 when Description is null or empty, and stays -1
			// otherwise.
			float descriptionHeight = -1f;
			if (string.IsNullOrEmpty(m_processingBlock.Description))
			{
				descriptionHeight = 0f;
			}

			int columns = 4;
			float columnWidth = graph.ClientPageSize.Width/columns;

			SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth);
			SetRowHeights(NodeHeaderHeight, -1f, -1f, descriptionHeight, InterComponentVerticalMargin);

			var currentLine = 0;
			DrawString(graph, 0, columns, currentLine, m_processingBlock.Name, PrintTextType.NodeHeader);
			currentLine++;

			DrawString(graph, 0, currentLine, "XTran Input Source", PrintTextType.FirstColumnParameter);
			// A missing input or tacho channel prints as an empty cell instead of dereferencing
			// null.
			DrawString(graph, 1, currentLine, m_processingBlock.InputChannel?.Name ?? string.Empty, PrintTextType.Parameter);
			DrawString(graph, 2, currentLine, "XTran Tacho Channel", PrintTextType.FirstColumnParameter);
			DrawString(graph, 3, currentLine, m_processingBlock.TachoInputChannel?.Name ?? string.Empty, PrintTextType.Parameter);

			// The first child is placed below the channel row plus the section margin.
			float intercomponentYOffset = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

			// Print advanced Main path (+ extractions)
			if (m_processingBlock.MainPath.ActivationState == ActivationState.Active)
			{
				var printer = new DmsXtranAabProcessingBlockMainPathPrinter(m_processingBlock.MainPath);
				printer.OffsetY = intercomponentYOffset;
				// Children are printed one level deeper than this node.
				printer.NodeDepth = NodeDepth + 1;
				printer.Draw(graph, this);
				
				intercomponentYOffset += printer.DrawnRectangle.Height + InterSectionVerticalMargin;
			}

			// Print advanced Secondary path (+ extractions)
			if (m_processingBlock.SecondaryPath.ActivationState == ActivationState.Active)
			{
				var printer = new DmsXtranAabProcessingBlockSecondaryPathPrinter(m_processingBlock.SecondaryPath);
				printer.OffsetY = intercomponentYOffset;
				printer.NodeDepth = NodeDepth + 1;
				printer.Draw(graph, this);
				
				intercomponentYOffset += printer.DrawnRectangle.Height + InterSectionVerticalMargin;
			}

			_logger.Trace("Exit", Array.Empty<object>());
		}
	}
}
