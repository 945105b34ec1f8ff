/*
 * Prints the detail block of one DC input channel as label/value pairs on four equal columns. The
 * block holds a title row, four rows of settings, a sensor supervision section, a separator and an
 * optional description. DrawTable declares twelve row heights up front and then steps rowIndex
 * through them, so every increment must stay in step with the SetRowHeights list.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using Logger = ch.AlraBex.Lantaria.Logger;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.InputChannels
{
    internal class DmsXtranDcInputChannelNodePrinter : ConfigurationNodePrinter
    {
        private readonly DmsXtranDcInputChannel m_inputChannel;

        internal DmsXtranDcInputChannelNodePrinter(DmsXtranDcInputChannel inputChannel)
        {
            m_inputChannel = inputChannel;
        }

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace(".BEGIN");

            var colSpan = 4;
            var colWidth = graph.ClientPageSize.Width / colSpan;
            SetColumnWidths(colWidth, colWidth, colWidth, colWidth);
            // Row map: 0 is the title, 1 to 4 the settings, 5 spacing, 6 the section header, 7 and
            // 8 the supervision values, 9 the separator of height 1, 10 spacing and 11 the
            // description.
            SetRowHeights(NodeHeaderHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, InterComponentVerticalMargin, AutoRowHeight, AutoRowHeight, AutoRowHeight,
                        1, InterComponentVerticalMargin, AutoRowHeight);
            var rowIndex = 0;
            DrawString(graph, 0, colSpan, rowIndex, m_inputChannel.Name, PrintTextType.ModuleTitle);

            rowIndex++;
            DrawString(graph, 0, rowIndex, "Activation:", PrintTextType.SubSectionTitle);
            DrawString(graph, 1, rowIndex, m_inputChannel.ActivationState, PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, "Quantity:", PrintTextType.SubSectionTitle);
            DrawString(graph, 1, rowIndex, m_inputChannel.PhysicalQuantity, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Type:", PrintTextType.SubSectionTitle);
            DrawString(graph, 3, rowIndex, m_inputChannel.InputRange, PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, "Transm.mode:", PrintTextType.SubSectionTitle);
            DrawString(graph, 1, rowIndex, m_inputChannel.SignalTransmissionMode, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Min/max:", PrintTextType.SubSectionTitle);
            // Min and max are joined without spaces, for example 0 and 10 print as 0/10.
            DrawString(graph, 3, rowIndex, string.Format("{0}/{1}", m_inputChannel.MinMeasurementRangeValue, m_inputChannel.MaxMeasurementRangeValue), PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, "Sensitivity:", PrintTextType.SubSectionTitle);
            // Sensitivity prints as the electrical value over the unit symbol.
            // SensitivityPhysicalUnit is dereferenced here, so it must be set.
            DrawString(graph, 1, rowIndex, string.Format("{0}/{1}", m_inputChannel.SensitivityElectricalValue, m_inputChannel.SensitivityPhysicalUnit.Symbol),
                PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Power supply:", PrintTextType.SubSectionTitle);
            DrawString(graph, 3, rowIndex, m_inputChannel.SensorPowerSupply.ToLocalizedString(), PrintTextType.Value);

            // Two increments skip row 5, which is reserved as spacing and stays empty, and land on
            // the section header row 6.
            rowIndex++;
            rowIndex++;
            DrawString(graph, 0, colSpan, rowIndex, "Sensor Supervision", PrintTextType.Section);
            rowIndex++;
            DrawString(graph, 0, rowIndex, "Lower:", PrintTextType.SubSectionTitle);
            DrawString(graph, 1, rowIndex, m_inputChannel.SensorOkCheckLowerLimit, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, "Upper:", PrintTextType.SubSectionTitle);
            DrawString(graph, 3, rowIndex, m_inputChannel.SensorOkCheckUpperLimit, PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, "Delay:", PrintTextType.SubSectionTitle);
            DrawString(graph, 1, rowIndex, m_inputChannel.SensorOkCheckDelay, PrintTextType.Value);
            rowIndex++;
            DrawSeparator(graph, 0, colSpan, rowIndex);
            // Skips spacing row 10 so the description lands on row 11, the last declared row.
            rowIndex++;
            rowIndex++;
            // A null or empty description draws nothing, but row 11 stays in the layout.
            if (!string.IsNullOrEmpty(m_inputChannel.Description))
            {
                DrawString(graph, 0, rowIndex, "Description", PrintTextType.SubSectionTitle);
                // The description spans the remaining columns after its label.
                DrawString(graph, 1, 3, rowIndex, m_inputChannel.Description, PrintTextType.Value);
            }

            _logger.Trace(".END");
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranDcInputChannelNodePrinter));
    }
}
