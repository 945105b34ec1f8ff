/*
 * Renders one measurement block into the report. It draws a summary table through a nested summary
 * printer, then a four-column detail table with the block's name, id, location and optional
 * description, then a modules section with one nested printer per active Xtran module, in name
 * order. OffsetY and a local running offset carry the vertical position from one part to the next.
 * Each nested printer's drawn height plus InterSectionVerticalMargin is added, so every part is
 * placed below the one before it.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Common;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Modules;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.MeasurementBlocks
{
    internal class DmsMeasurementBlockNodePrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsMeasurementBlockNodePrinter));

        private readonly DmsMeasurementBlock _measurementBlock;

        internal DmsMeasurementBlockNodePrinter(DmsMeasurementBlock measurementBlock)
        {
            _measurementBlock = measurementBlock;
        }

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("DrawTable");
            // The summary keeps this node's depth, while module printers further down are drawn
            // one level deeper.
            var summaryPrinter = new DmsMeasurementBlockSummaryPrinter(_measurementBlock) {NodeDepth = NodeDepth};
            summaryPrinter.Draw(graph, this);
            // OffsetY is advanced before the grid is set up and filled, so the detail table is
            // positioned below the summary's drawn height plus the margin.
            OffsetY += summaryPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;

            int maxColNumber = 4;
            // The usable page width is split into four equal columns: a width of 800 gives 200 per
            // column.
            float columnWidth = graph.ClientPageSize.Width / maxColNumber;
            SetColumnWidths(new[] {columnWidth, columnWidth, columnWidth, columnWidth});
            // Three rows are reserved: a header-height row for the name, then the id/location row
            // and the description row.
            SetRowHeights(new[] {NodeHeaderHeight, -1f, -1f});

            int rowNumber = 0;
            // This overload takes a column count, so the name spans all four columns.
            DrawString(graph, 0, maxColNumber, rowNumber, _measurementBlock.Name, PrintTextType.Section);
            rowNumber++;
            //MeasurementBlockId
            DrawString(graph, 0, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_MEASUREMENT_BLOCK_ID, PrintTextType.Header);
            // The stored id is printed one-based: a stored 0 appears as 1.
            DrawString(graph, 1, rowNumber, _measurementBlock.MeasurementBlockId + 1, PrintTextType.Value);
            DrawString(graph, 2, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_MEASUREMENT_BLOCK_LOCATION, PrintTextType.Header);
            DrawString(graph, 3, rowNumber, _measurementBlock.PhysicalLocation, PrintTextType.Value);
            rowNumber++;
            // Description
            if (!string.IsNullOrEmpty(_measurementBlock.Description))
            {
                // The description row is filled only when there is text, although its height was
                // already reserved.
                DrawString(graph, 0, rowNumber, Strings.Resources.DMS_CONFIGURATION_REPORT_COMMENT, PrintTextType.Header);
                // The description starts at column 1 and spans maxColNumber - 1 = 3 columns,
                // filling the rest of the row.
                DrawString(graph, 1, maxColNumber - 1, rowNumber, _measurementBlock.Description, PrintTextType.Value);
            }

            if (_measurementBlock.Modules != null && _measurementBlock.Modules.Count > 0)
            {
                // The modules section starts below whatever cell was drawn last: the description
                // row if present, otherwise the id/location row.
                var offsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;
                // Section Header Module/Modules

                var sectionHeaderPrinter = new SectionHeaderPrinter(Strings.Resources.DMS_CONFIGURATION_REPORT_MODULES)
                {
                    OffsetY = offsetY,
                    NodeDepth = NodeDepth
                };
                sectionHeaderPrinter.Draw(graph, this);
                // No margin follows the section header, so the first module sits directly under
                // it.
                offsetY += sectionHeaderPrinter.DrawnRectangle.Height;

                // information for all modules
                foreach (var dmsModule in _measurementBlock.Modules
                    .OrderBy(m => m.Name))
                {
                    // Inactive modules and modules that are not DmsXtranModule are skipped. The
                    // section header has already been drawn even if no module qualifies.
                    if (dmsModule.ActivationState == ActivationState.Active)
                    {
                        if (dmsModule is DmsXtranModule)
                        {
                            var module = dmsModule as DmsXtranModule;
                            if (module != null)
                            {
                                var modulePrinter = new DmsXtranModuleNodePrinter(module)
                                {
                                    OffsetY = offsetY,
                                    NodeDepth = NodeDepth + 1
                                };
                                modulePrinter.Draw(graph, this);
                                // Each module printer reports its drawn height, which pushes the
                                // next module down.
                                offsetY += modulePrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                            }
                        }
                    }
                }
            }
            _logger.Trace("DrawTable done");
        }
    }
}
