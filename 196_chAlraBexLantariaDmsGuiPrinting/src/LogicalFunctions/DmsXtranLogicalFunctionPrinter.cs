/*
 * Prints one logical function as a six-column block with its name, type, function ID, operator and
 * optional description. When the function has inputs, a nested DmsBooleanEntityInputsPrinter then
 * draws them below the block at one level deeper node depth. The nested table's vertical position
 * comes from the bounds of the last component this printer drew.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using Logger = ch.AlraBex.Lantaria.Logger;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.LogicalFunctions
{
    internal class DmsXtranLogicalFunctionPrinter : ConfigurationNodePrinter
    {
        private readonly DmsXtranLogicalFunction _logicalFunction;

        internal DmsXtranLogicalFunctionPrinter(DmsXtranLogicalFunction logicalFunction)
        {
            _logicalFunction = logicalFunction;
        }

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace(".BEGIN");

            var colSpan = 6;
            var colWidth = graph.ClientPageSize.Width / colSpan;
            SetColumnWidths(colWidth, colWidth, colWidth, colWidth, colWidth, colWidth);
            // Six row heights are declared, but only rows 0 to 2 are drawn.
            SetRowHeights(NodeHeaderHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight);
            var rowIndex = 0;
            DrawString(graph, 0, colSpan, rowIndex, _logicalFunction.Name, PrintTextType.ModuleTitle);
            rowIndex++;
            DrawString(graph, 0, rowIndex, "Type", PrintTextType.SubSectionTitle);
            DrawString(graph, 1, rowIndex, _logicalFunction.TypeName, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Function ID", PrintTextType.SubSectionTitle);
            DrawString(graph, 3, rowIndex, _logicalFunction.FunctionId, PrintTextType.Value);
            DrawString(graph, 4, rowIndex, "Function", PrintTextType.SubSectionTitle);
            // A voting function also shows its voting number, so Voting with number 2 prints
            // "Voting 2". Other operators print only the enum name.
            var functionText = _logicalFunction.Function != LogicalOperator.Voting
                ? _logicalFunction.Function.ToString()
                : $"{_logicalFunction.Function} {_logicalFunction.VotingNumber}";
            DrawString(graph, 5, rowIndex, functionText, PrintTextType.Value);
            rowIndex++;
            if (!string.IsNullOrEmpty(_logicalFunction.Description))
            {
                DrawString(graph, 0, rowIndex, "Description", PrintTextType.SubSectionTitle);
                DrawString(graph, 1, colSpan - 1, rowIndex, _logicalFunction.Description, PrintTextType.Value);
            }

            // The nested table starts at the bottom of the last drawn component plus the section
            // margin. Without a description that component is the function text in row 1, so the
            // inputs table moves up by one row.
            var currentYPosition = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;
            if (_logicalFunction.Inputs.Count > 0)
            {
                // The child printer gets its vertical offset and a node depth one greater than
                // this printer's before Draw is called with this printer passed in.
                var inputPrinter = new DmsBooleanEntityInputsPrinter(_logicalFunction.Inputs)
                {
                    OffsetY = currentYPosition,
                    NodeDepth = NodeDepth + 1
                };
                inputPrinter.Draw(graph, this);
                currentYPosition = currentYPosition + inputPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }
            _logger.Trace(".END");
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranLogicalFunctionPrinter));
    }
}
