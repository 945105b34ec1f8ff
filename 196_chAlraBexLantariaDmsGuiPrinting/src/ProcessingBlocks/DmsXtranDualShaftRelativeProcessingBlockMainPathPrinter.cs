/*
 * Prints the main path section of a dual-shaft relative block as a four-column table: a title row,
 * then four rows of label and value pairs for each active S-elteto entity. The block printer
 * creates it with the block, sets its vertical offset and depth, and draws it only when the block
 * itself is active. Rows are numbered from zero, and each entity advances the shared row counter
 * by four.
 */
using System;
using System.Linq;
using DevExpress.XtraPrinting;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
    /// <summary>
    /// Prints the "Main Path" section for a dual-shaft relative block, with one group of four rows
    /// for each active S-elteto entity.
    /// </summary>
    public class DmsXtranDualShaftRelativeProcessingBlockMainPathPrinter : ConfigurationNodePrinter
    {
        /// <summary>
        /// Shared by all instances; the Enter and Exit trace calls bracket each table drawing.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranDualShaftRelativeProcessingBlockMainPathPrinter));

        private readonly DmsXtranDualShaftRelativeProcessingBlock _processingBlock;

        public DmsXtranDualShaftRelativeProcessingBlockMainPathPrinter(DmsXtranDualShaftRelativeProcessingBlock processingBlock)
        {
            _processingBlock = processingBlock;
        }

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("DrawTable - Enter");

            // Splits the printable width evenly, so a client width of 800 gives four columns of
            // 200.
            var columnWidth = graph.ClientPageSize.Width / 4f;
            SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth);
            // Six automatic heights are set, while the rows used are one title row plus four per
            // active entity: one entity ends at row index 4, and two end at row index 8.
            SetRowHeights(AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight);

            int currentRowIndex = 0;

            // The overload with two column arguments places the title across the columns in row 0
            // rather than in one cell.
            DrawString(graph, 0, 4, currentRowIndex, "Main Path", PrintTextType.TableTitle);

            // When no entity is active, only the title row is printed.
            if (_processingBlock.SElteToEntities.Any(e => e.IsActive))
            {
                foreach (DmsXtranSElteToEntity sElteToEntity in _processingBlock.SElteToEntities.Where(e => e.IsActive))
                {
                    // Each pass writes labels in columns 0 and 2 and values in columns 1 and 3.
                    ++currentRowIndex;
                    DrawString(graph, 0, currentRowIndex, "Name", PrintTextType.FieldName);
                    DrawString(graph, 1, currentRowIndex, sElteToEntity.Name, PrintTextType.FieldValue);
                    DrawString(graph, 2, currentRowIndex, "State", PrintTextType.FieldName);
                    DrawString(graph, 3, currentRowIndex, sElteToEntity!.IsDisabled ? "Disabled" : "Enabled", PrintTextType.FieldValue);

                    ++currentRowIndex;
                    DrawString(graph, 0, currentRowIndex, "Data Type", PrintTextType.FieldName);
                    DrawString(graph, 1, currentRowIndex, sElteToEntity.DataType.ToLocalizedString(), PrintTextType.FieldValue);
                    DrawString(graph, 2, currentRowIndex, "Physical Quantity", PrintTextType.FieldName);
                    // When no physical quantity is set, the value passed is null rather than text.
                    DrawString(graph, 3, currentRowIndex, sElteToEntity?.PhysicalQuantity?.ToString(), PrintTextType.FieldValue);

                    ++currentRowIndex;
                    DrawString(graph, 0, currentRowIndex, "Extraction Type", PrintTextType.FieldName);
                    DrawString(graph, 1, currentRowIndex, sElteToEntity.ExtractionType.ToLocalizedString(), PrintTextType.FieldValue);
                    DrawString(graph, 2, currentRowIndex, "Preferred Qualifier", PrintTextType.FieldName);
                    DrawString(graph, 3, currentRowIndex, sElteToEntity.SMaxPreferredQualifier.ToString(), PrintTextType.FieldValue);

                    ++currentRowIndex;
                    DrawString(graph, 0, currentRowIndex, "Method", PrintTextType.FieldName);
                    DrawString(graph, 1, currentRowIndex, sElteToEntity.Method.ToString(), PrintTextType.FieldValue);
                    DrawString(graph, 2, currentRowIndex, "Response Time", PrintTextType.FieldName);
                    DrawString(graph, 3, currentRowIndex, sElteToEntity.ResponseTime, PrintTextType.FieldValue);
                }
            }

            _logger.Trace("DrawTable - Exit");
        }
    }
}
