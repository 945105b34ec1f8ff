/*
 * Picks the concrete printer for an Xtran processing block from its runtime type and lets it draw
 * in this printer's place. The chosen printer gets this printer's own offset and depth, not one
 * level deeper, so the block appears where this node would have been. A block of any other type,
 * or null, throws NotSupportedException.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using System;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks;

internal class DmsXtranProcessingBlockPrinter(DmsXtranProcessingBlock processingBlock)
    : ConfigurationNodePrinter
{
    public override void DrawTable(BrickGraphics graph)
    {
        _logger.Trace("DrawTable");

        ConfigurationNodePrinter printer;
        // The type checks run top to bottom and the first match wins, so a type that derives from
        // one listed earlier would go to the earlier printer.
        if (processingBlock is DmsXtranAabProcessingBlock)
        {
            printer = new DmsXtranAabProcessingBlockNodePrinter((DmsXtranAabProcessingBlock)processingBlock);
        }
        else if (processingBlock is DmsXtranShaftRelativeProcessingBlock)
        {
            printer = new DmsXtranShaftRelativeProcessingBlockPrinter((DmsXtranShaftRelativeProcessingBlock)processingBlock);
        }
        else if (processingBlock is DmsXtranBbpProcessingBlock)
        {
            printer = new DmsXtranBbpProcessingBlockPrinter((DmsXtranBbpProcessingBlock)processingBlock);
        }
        else if (processingBlock is DmsXtranNbProcessingBlock)
        {
            printer = new DmsXtranNbProcessingBlockPrinter((DmsXtranNbProcessingBlock)processingBlock);
        }
        else if (processingBlock is DmsXtranPositionProcessingBlock)
        {
            printer = new DmsXtranPositionProcessingBlockPrinter((DmsXtranPositionProcessingBlock)processingBlock);
        }
        else if (processingBlock is DmsXtranTachoProcessingBlock)
        {
            printer = new DmsXtranTachoProcessingBlockPrinter((DmsXtranTachoProcessingBlock)processingBlock);
        }
        else if (processingBlock is DmsXtranDualShaftRelativeProcessingBlock)
        {
            printer = new DmsXtranDualShaftRelativeProcessingBlockPrinter((DmsXtranDualShaftRelativeProcessingBlock)processingBlock);
        }
        else
        {
            // A null block fails every is check and ends here, which is why the message names null
            // instead of calling GetType.
            throw new NotSupportedException(string.Format("Unsupported XTRAN Processing Block Type: {0}",
                (processingBlock == null ? "null" : processingBlock.GetType().ToString())));
        }

        // OffsetY and NodeDepth are copied before Draw so the chosen printer lays out at this
        // node's position.
        printer.OffsetY = OffsetY;
        printer.NodeDepth = NodeDepth;
        printer.Draw(graph, this);

        _logger.Trace("DrawTable");
    }

    private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();
}
