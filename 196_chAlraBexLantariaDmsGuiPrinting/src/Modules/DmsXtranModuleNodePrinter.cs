/*
 * Renders one Xtran module. It starts with a four-column table of the name, serial number,
 * one-based node id, connection mode, host or address, safety setting and optional description.
 * Below the table it stacks sections for input channels, active user processing blocks, logical
 * functions, and analog outputs with relays. Each section is drawn by nested printers placed at a
 * running offsetY, which begins below the last drawn cell. Section headers add only their own
 * height, while item printers also add InterSectionVerticalMargin. A section appears only when its
 * collection has entries; processing blocks additionally need at least one active block.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.AnalogOutputs;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Common;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.InputChannels;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.LogicalFunctions;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Relays;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Modules

{
    internal class DmsXtranModuleNodePrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranModuleNodePrinter));

        private readonly DmsXtranModule m_module;


        internal DmsXtranModuleNodePrinter(DmsXtranModule module)
        {
            m_module = module;
        }

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("DrawTable");

            int maxColNumber = 4;
            float columnWidth = graph.ClientPageSize.Width / maxColNumber;
            SetColumnWidths(new[] { columnWidth, columnWidth, columnWidth, columnWidth });

            // Five rows are reserved: a header-height row for the name, then serial/node,
            // connection, safety and description.
            SetRowHeights(new[] { NodeHeaderHeight, -1f, -1f, -1f, -1f });
            int i = 0;
            // The module name spans all four columns as a section title.
            DrawString(graph,0, maxColNumber, i, m_module.Name, PrintTextType.Section);
            i++;
            //"Seial Number"
            //"Node Number"
            DrawString(graph, 0, i,Strings.Resources.DMS_CONFIGURATION_REPORT_SERIAL_NUMBER, PrintTextType.Header);
            DrawString(graph, 1, i, m_module.SerialNumber, PrintTextType.Value);
             DrawString(graph, 2, i, Strings.Resources.DMS_CONFIGURATION_REPORT_MODULE_NODE_ID, PrintTextType.Header); 
            // The node id is printed one-based: a stored 0 appears as 1.
            DrawString(graph,3, i, m_module.NodeId + 1, PrintTextType.Value);
            i++;
            //"Connection Mode"
             DrawString(graph, 0, i,Strings.Resources.DMS_CONFIGURATION_REPORT_CONNECTIONMODE, PrintTextType.Header);   

            // The connection mode enum is converted to its localized text before printing.
            DrawString(graph,1, i, m_module.ConnectionMode.ToLocalizedString(), PrintTextType.Value);
            DrawString(graph, 2, i, Strings.Resources.DMS_CONFIGURATION_REPORT_MODULE_IP_TEXT, PrintTextType.Header);
            DrawString(graph, 3, i, m_module.HostNameOrAddress, PrintTextType.Value);
            i++;
            //"Apply safety constraints"
             DrawString(graph,0, i, Strings.Resources.DMS_CONFIGURATION_REPORT_SAFETY_CONSTRAINS, PrintTextType.Header);   
           
            // ApplySafetyConstraints is passed straight to DrawString, which formats the raw
            // value.
            DrawString(graph,1, i, m_module.ApplySafetyConstraints, PrintTextType.Value);
            i++;
            if (!string.IsNullOrEmpty(m_module.Description))
            {
                //comment
                DrawString(graph,0, i, Strings.Resources.DMS_CONFIGURATION_REPORT_COMMENT, PrintTextType.Header);
                // The description spans columns 1 to 3 (maxColNumber - 1 columns) and is drawn
                // only when non-empty.
                DrawString(graph,1, maxColNumber-1, i, m_module.Description, PrintTextType.Value);
            }

            // Sections start below the last drawn cell, which is the description row when present
            // and otherwise the safety row, plus the margin.
            float offsetY = LastDrawnComponentBounds.Y + LastDrawnComponentBounds.Height + InterSectionVerticalMargin;

            // InputChannelsSection
            if (m_module.InputChannels.Count > 0)
            {
                // All input channels are handed to one summary printer as a whole collection
                // rather than one printer per channel, one level deeper than this module.
                var inputChannelsPrinter = new DmsInputChannelsSummaryPrinter(m_module.InputChannels)
                {
                    OffsetY = offsetY,
                    NodeDepth = NodeDepth + 1
                };

                inputChannelsPrinter.Draw(graph, this);
                offsetY += inputChannelsPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
            }

            if (m_module.ProcessingBlocks != null)
            {
                //Processing Blocks Section
                
                // Don't print section header if no blocks are defined.
                if (m_module.UserProcessingBlocks.Any(b => b.ActivationState == ActivationState.Active))
                {
                    // The header is drawn only when at least one user processing block is active.
                    // It stays at this module's depth, while each block is drawn one level deeper.
                    var sectionHeaderPrinter = new SectionHeaderPrinter(Strings.Resources.DMS_CONFIG_REPORT_PROCESSINGBLOCK)
                    {
                        OffsetY = offsetY,
                        NodeDepth = NodeDepth
                    };
                    sectionHeaderPrinter.Draw(graph, this);
                    offsetY += sectionHeaderPrinter.DrawnRectangle.Height;

                    // Blocks are printed in collection order, and inactive ones are skipped
                    // without taking any space.
                    foreach (var processingBlock in m_module.UserProcessingBlocks)
                    {
                        if (processingBlock.ActivationState == ActivationState.Active)
                        {
                            var processingBlockPrinter = new DmsXtranProcessingBlockPrinter(processingBlock)
                            {
                                OffsetY = offsetY,
                                NodeDepth = NodeDepth + 1
                            };
                            processingBlockPrinter.Draw(graph, this);
                            offsetY += processingBlockPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                        }
                    }
                }

            }

            //Logical Function Section
            if (m_module.LogicalFunctions != null && m_module.LogicalFunctions.Count > 0)
            {
                // This header appears whenever any logical function exists, even if none of them
                // is active.
                var sectionHeaderPrinter = new SectionHeaderPrinter(Strings.Resources.DMS_CONFIG_REPORT_LOGFUNCTION)
                {
                    OffsetY = offsetY,
                    NodeDepth = NodeDepth
                };
                sectionHeaderPrinter.Draw(graph, this);
                offsetY += sectionHeaderPrinter.DrawnRectangle.Height;
                
                foreach (var logicalFunction in m_module.LogicalFunctions)
                {
                    if (logicalFunction.ActivationState == ActivationState.Active)
                    {
                        // Only active logical functions get a printer, each one nested one level
                        // deeper and stacked by its drawn height plus the margin.
                        var logicalFunctionPrinter = new DmsXtranLogicalFunctionPrinter(logicalFunction)
                        {
                            OffsetY = offsetY,
                            NodeDepth = NodeDepth + 1,
                        };
                        logicalFunctionPrinter.Draw(graph, this);
                        offsetY += logicalFunctionPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                    }
                }
            }

            // One shared IO header covers both analog outputs and relays; it is drawn when either
            // collection has entries.
            if ((m_module.AnalogOutputs != null && m_module.AnalogOutputs.Count > 0) || (m_module.Relays != null && m_module.Relays.Count > 0))
            {
                var sectionHeaderPrinter = new SectionHeaderPrinter(Strings.Resources.DMS_CONFIG_REPORT_IOS)
                {
                    OffsetY = offsetY,
                    NodeDepth = NodeDepth
                };
                sectionHeaderPrinter.Draw(graph, this);
                offsetY += sectionHeaderPrinter.DrawnRectangle.Height;

                if (m_module.AnalogOutputs != null && m_module.AnalogOutputs.Count > 0)
                {
                    // Each active analog output gets its own printer, placed below the previous
                    // one.
                    foreach (var analogOuput in m_module.AnalogOutputs)
                    {
                        if (analogOuput.ActivationState == ActivationState.Active)
                        {
                            var outputPrinter = new DmsXtranAnalogOutputPrinter(analogOuput)
                            {
                                OffsetY = offsetY,
                                NodeDepth = NodeDepth + 1
                            };
                            outputPrinter.Draw(graph, this);
                            offsetY += outputPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                        }
                    }
                }

                if (m_module.Relays != null && m_module.Relays.Count > 0)
                {
                    // All relays go to a single printer as one collection, with no activation
                    // filter applied here.
                    var outputPrinter = new DmsXtranRelaysPrinter (m_module.Relays)
                    {
                        OffsetY = offsetY,
                        NodeDepth = NodeDepth + 1
                    };
                    outputPrinter.Draw(graph, this);
                    offsetY += outputPrinter.DrawnRectangle.Height + InterSectionVerticalMargin;
                }
            }
            _logger.Trace("DrawTable done");
        }
    }
}
