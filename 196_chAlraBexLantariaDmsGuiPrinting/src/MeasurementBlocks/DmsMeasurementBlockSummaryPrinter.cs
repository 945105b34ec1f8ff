/*
 * Draws a six-column summary table for a measurement block. The first row is a title built from a
 * resource label, the block id and the name. The second row holds column labels, and one row
 * follows for each active Xtran module, sorted by name, showing its type, one-based node number,
 * name, serial number, connection mode and address. Row heights are reserved for the whole module
 * collection before any filtering, and rowNumber advances only for modules that are actually
 * written.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Common;
using ch.AlraBex.Lantaria.Dms.Gui.Extensions;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.MeasurementBlocks
{
    internal class DmsMeasurementBlockSummaryPrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsMeasurementBlockSummaryPrinter));

        private readonly DmsMeasurementBlock _measurementBlock;

        internal DmsMeasurementBlockSummaryPrinter(DmsMeasurementBlock measurementBlock)
        {
            _measurementBlock = measurementBlock;
        }


        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("DrawTable");

            IEnumerable<DmsModule> modules = _measurementBlock.Modules;

            int maxColNumber = 6;
            // The page width is divided into six equal columns: a width of 900 gives 150 each.
            float columnWidth = graph.ClientPageSize.Width / maxColNumber;
            List<float> rowHeights = new List<float>();
            rowHeights.Add(NodeHeaderHeight);
            rowHeights.Add(-1f);
            // One -1f row is added per module in the collection, counted before the activation and
            // type checks below: 3 modules give 5 rows in total.
            modules.ToList().ForEach(m => rowHeights.Add(-1f));


            SetColumnWidths(new[] {columnWidth, columnWidth, columnWidth, columnWidth, columnWidth, columnWidth});

            SetRowHeights(rowHeights.ToArray());

            int rowNumber = 0;
            // The title spans all six columns. The block id is appended as stored, without the +1
            // applied to module node numbers.
            DrawString(graph, 0, maxColNumber, rowNumber,
                Strings.Resources.DMS_CONFIGURATION_REPORT_MEASUREMENTBLOCK_SUMMARY + _measurementBlock.MeasurementBlockId + " - " +
                _measurementBlock.Name, PrintTextType.Section);
            rowNumber++;
            // Column labels are built by concatenating the module label with a suffix label, such
            // as the type or the number.
            DrawString(graph, 0, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_MODULE + Strings.Resources.DMS_CONFIGURATION_REPORT_TYPE,
                PrintTextType.CategoryName);
            DrawString(graph, 1, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_MODULE + Strings.Resources.NUMBER, PrintTextType.CategoryName);
            DrawString(graph, 2, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_MODULE + Strings.Resources.DMS_CONFIGURATION_REPORT_NODENAME,
                PrintTextType.CategoryName);
            DrawString(graph, 3, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_SERIAL_NUMBER, PrintTextType.CategoryName);
            DrawString(graph, 4, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_CONNECTIONMODE, PrintTextType.CategoryName);
            DrawString(graph, 5, rowNumber, Strings.Resources.TableHeaderAddress, PrintTextType.CategoryName);

            // Modules are sorted by Name with the default string ordering, so rows do not follow
            // collection order.
            foreach (var dmsModule in modules.OrderBy(m => m.Name))
            {
                if (dmsModule.ActivationState == ActivationState.Active)
                {
                    var module = dmsModule as DmsXtranModule;
                    if (module != null)
                    {
                        // rowNumber is incremented only here, so skipped modules leave no gaps
                        // between the drawn rows.
                        rowNumber++;
                        DrawString(graph, 0, rowNumber, dmsModule.Type, PrintTextType.Value);
                        // Node ids are shown one-based: a NodeId of 0 prints as 1.
                        DrawString(graph, 1, rowNumber, dmsModule.NodeId + 1, PrintTextType.Value);
                        DrawString(graph, 2, rowNumber, dmsModule.Name, PrintTextType.Value);
                        // Serial number, connection mode and address come from extension helpers
                        // on DmsModule, not from DmsXtranModule properties.
                        DrawString(graph, 3, rowNumber, dmsModule.GetSerialNumber(), PrintTextType.Value);
                        DrawString(graph, 4, rowNumber, dmsModule.GetConnectionMode(), PrintTextType.Value);
                        DrawString(graph, 5, rowNumber, dmsModule.GetIpAdress(), PrintTextType.Value);
                    }
                }
            }

            _logger.Trace("DrawTable done");
        }
    }
}
