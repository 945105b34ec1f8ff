/*
 * Prints the inputs of a logical function as a five-column table. Its rows are a section header, a
 * row of column titles, one row per input and a closing separator. Each input row shows its
 * entity's type, hardware hierarchy, name, inversion flag and active state. Row heights are built
 * from the input count before any drawing, and the sequence is enumerated twice, once for the
 * count and once for the rows.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using Logger = ch.AlraBex.Lantaria.Logger;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.LogicalFunctions
{

    internal class DmsBooleanEntityInputsPrinter : ConfigurationNodePrinter
    {
        private readonly IEnumerable<DmsLogicalFunctionInput> _inputs;

        public DmsBooleanEntityInputsPrinter(IEnumerable<DmsLogicalFunctionInput> inputs)
        {
            _inputs = inputs;
        }

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("BEGIN");
            var count = _inputs.Count();
            // The list holds two rows for the header and titles, one row per input, then a final
            // height-1 row for the separator. With two inputs it becomes {-1, -1, -1, -1, 1}.
            var rowHeightsTmp = new List<float>{-1, -1 };
            for (int i = 0; i < count; i++)
            {
                rowHeightsTmp.Add(-1);
            }
            rowHeightsTmp.Add(1);
            var colSpan = 5;
            var colWidth = graph.ClientPageSize.Width / colSpan;
            SetColumnWidths(colWidth, colWidth, colWidth, colWidth, colWidth);
            SetRowHeights(rowHeightsTmp.ToArray());
            var rowIndex = 0;
            DrawString(graph, 0, colSpan, rowIndex, "Inputs", PrintTextType.Section);
            rowIndex++;
            DrawString(graph, 0, rowIndex, "Type", PrintTextType.ColumnTitle);
            DrawString(graph, 1, rowIndex, "Hierarchy", PrintTextType.ColumnTitle);
            DrawString(graph, 2, rowIndex, "Name", PrintTextType.ColumnTitle);
            DrawString(graph, 3, rowIndex, "Inverted", PrintTextType.ColumnTitle);
            DrawString(graph, 4, rowIndex, "Active", PrintTextType.ColumnTitle);
            foreach (var input in _inputs)
            {
                // Incrementing before drawing puts the first input on row 2, right after the
                // column titles.
                rowIndex++;
                DrawString(graph, 0, rowIndex, input.BooleanEntity.TypeName, PrintTextType.Value);
                // Shows the hierarchy of the entity's configuration node in the hardware view and
                // discards the out value.
                DrawString(graph, 1, rowIndex,
                    input.BooleanEntity.ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _), PrintTextType.Value);
                DrawString(graph, 2, rowIndex, input.BooleanEntity.Name, PrintTextType.Value);
                DrawString(graph, 3, rowIndex, input.Inverted, PrintTextType.Value);
                DrawString(graph, 4, rowIndex, input.BooleanEntity.IsActive  ? "Yes" : "No", PrintTextType.Value);
            }
            // The separator goes on the last declared row, index count + 2, directly after the
            // last input. With no inputs it sits on row 2 under the titles.
            DrawSeparator(graph, 0, colSpan, rowHeightsTmp.Count -1);
            _logger.Trace("END");
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsBooleanEntityInputsPrinter));
    }
}
