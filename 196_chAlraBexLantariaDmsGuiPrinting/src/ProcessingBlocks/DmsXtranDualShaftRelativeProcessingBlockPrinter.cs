/*
 * Prints a dual-shaft relative processing block: a header row with its name, a row naming the
 * linked X and Y processing blocks, an optional description row and then, only for an active
 * block, the main path and secondary path sections drawn by child printers. Each child is placed
 * below what was drawn before it by carrying a running vertical offset, and gets one more level of
 * node depth. The order matters, because the secondary path's offset depends on the height the
 * main path actually drew.
 */
using System;

using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
	public class DmsXtranDualShaftRelativeProcessingBlockPrinter : ConfigurationNodePrinter
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranDualShaftRelativeProcessingBlockPrinter));

		private readonly DmsXtranDualShaftRelativeProcessingBlock _processingBlock;

		public DmsXtranDualShaftRelativeProcessingBlockPrinter( DmsXtranDualShaftRelativeProcessingBlock processingBlock )
		{
			_processingBlock = processingBlock;
		}

		public override void DrawTable( BrickGraphics graph )
		{
			_logger.Trace("DrawTable - Enter");
			
			float columnWidth = graph.ClientPageSize.Width / 4f;
			
			SetColumnWidths( columnWidth, columnWidth, columnWidth, columnWidth );

			// The first row uses the node header height for the block name, and the next two size
			// to their content.
			SetRowHeights( NodeHeaderHeight, AutoRowHeight, AutoRowHeight );
			
			int currentRowIndex = 0;
			
			DrawString( graph, 0, 4, currentRowIndex, _processingBlock.Name, PrintTextType.NodeName );
			
			++currentRowIndex;
			
			DrawString( graph, 0, currentRowIndex, "X-Processing Blocks", PrintTextType.FieldName );
			// An unlinked X or Y block prints as an empty string instead of dereferencing null.
			DrawString( graph, 1, currentRowIndex, _processingBlock.XProcessingBlock == null ? "" : _processingBlock.XProcessingBlock.Name, PrintTextType.FieldValue );

			DrawString( graph, 2, currentRowIndex, "Y-Processing Blocks", PrintTextType.FieldName );
			DrawString( graph, 3, currentRowIndex, _processingBlock.YProcessingBlock == null ? "" : _processingBlock.YProcessingBlock.Name, PrintTextType.FieldValue );
			
			++currentRowIndex;

			// Without a description, row 2 stays empty and nothing is drawn there.
			if( !String.IsNullOrEmpty( _processingBlock.Description ) )
			{
				DrawString( graph, 0, currentRowIndex, "Description", PrintTextType.FieldName );
				DrawString( graph, 1, 3, currentRowIndex, _processingBlock.Description, PrintTextType.FieldValue );
			}
			
			// Starts the sections just below whatever was drawn last; for example, bounds at Y 40
			// with height 20 and a margin of 10 give an offset of 70.
			float verticalOffset = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

			if( _processingBlock.IsActive )
			{
				DmsXtranDualShaftRelativeProcessingBlockMainPathPrinter processingBlockMainPathPrinter = new DmsXtranDualShaftRelativeProcessingBlockMainPathPrinter( _processingBlock )
				                                                                               {
					                                                                               OffsetY = verticalOffset,
					                                                                               NodeDepth = NodeDepth + 1
				                                                                               };
				
				// OffsetY and NodeDepth are set in the initializer before Draw is called with this
				// printer passed along.
				processingBlockMainPathPrinter.Draw( graph, this );

				// Moves the offset past the main path; with the example above and a main path 100
				// high, the secondary path starts at 180.
				verticalOffset += processingBlockMainPathPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
			}

			if( _processingBlock.IsActive )
			{
				DmsXtranDualShaftRelativeProcessingBlockSecondaryPathPrinter processingBlockSecondaryPathPrinter = new DmsXtranDualShaftRelativeProcessingBlockSecondaryPathPrinter( _processingBlock )
				                                                                               {
					                                                                               OffsetY = verticalOffset,
					                                                                               NodeDepth = NodeDepth + 1
				                                                                               };
				processingBlockSecondaryPathPrinter.Draw( graph, this );
			}

			_logger.Trace("DrawTable - Exit");
		}
	}
}
