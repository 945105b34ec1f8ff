/*
 * Prints a comparison table of input channels, with row labels in column 0 and one column per
 * channel holding its settings, its sensor supervision limits and its description. DrawTable sets
 * equal column widths and seventeen row heights first. It then draws the labels and walks the
 * channels from left to right. The sequence is enumerated three times, so it must yield the same
 * channels in the same order each time.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Extensions;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;
using Logger = ch.AlraBex.Lantaria.Logger;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.InputChannels
{
    internal class DmsInputChannelsSummaryPrinter : ConfigurationNodePrinter
    {
        private readonly IEnumerable<DmsXtranInputChannel> m_inputChannels;

        internal DmsInputChannelsSummaryPrinter(IEnumerable<DmsXtranInputChannel> inputChannels)
        {
            m_inputChannels = inputChannels;
        }

        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace(".BEGIN");
            // Despite its name, this is the number of columns: one label column plus one per
            // channel. Three channels on a page 600 wide give four columns of 150 each. An empty
            // sequence gives a single full-width label column.
            var rowCount = m_inputChannels.Count() + 1;
            var colWidth = graph.ClientPageSize.Width / rowCount;
            var colWidths = new List<float>();
            for (var i = 0; i < rowCount; i++)
            {
                colWidths.Add(colWidth);
            }

            SetColumnWidths(colWidths.ToArray());
            // Seventeen heights cover rows 0 to 16, exactly the rows drawn below. Row 15 gets
            // height 1 because it only carries the separator.
            SetRowHeights(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 1, -1);
            // The title spans every column of row 0, as do the section header in row 11 and the
            // separator in row 15.
            DrawString(graph, 0, rowCount, 0, "Summary", PrintTextType.Title);
            // Row 1 stays blank in the label column, and the loop fills it with each channel's
            // Type as a column heading.
            DrawString(graph, 0, 1, string.Empty, PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 2, "Name:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 3, "Input:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 4, "Transmition mode:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 5, "Physical quantity:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 6, "Sensor orientation:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 7, "Input range:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 8, "Power supply:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 9, "Sensitivity:", PrintTextType.SubSectionTitle);
            // The row 10 label is shared by all columns. It is Min/Max if any channel is a DC
            // channel, otherwise Rev./min if any is a tacho channel, otherwise empty. With both
            // kinds present the label is Min/Max.
            string valueTitle = string.Empty;
            if (m_inputChannels.Count(i => i is DmsXtranDcInputChannel) > 0)
                valueTitle = "Min/Max:";
            else if (m_inputChannels.Count(i => i is DmsXtranTachoInputChannel) > 0)
                valueTitle = @"Rev./min:";
            DrawString(graph, 0, 10, valueTitle, PrintTextType.SubSectionTitle);
            DrawString(graph, 0, rowCount, 11, "Sensor Supervision", PrintTextType.Section);
            DrawString(graph, 0, 12, "Lower:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 13, "Upper:", PrintTextType.SubSectionTitle);
            DrawString(graph, 0, 14, "Delay:", PrintTextType.SubSectionTitle);
            DrawSeparator(graph, 0, rowCount, 15);
            DrawString(graph, 0, 16, "Description:", PrintTextType.SubSectionTitle);
            // Channel columns start at 1 because column 0 holds the labels.
            var colIndex = 1;
            foreach (var inputChannel in m_inputChannels)
            {
                DrawString(graph, colIndex, 1, inputChannel.Type, PrintTextType.ColumnTitle);
                DrawString(graph, colIndex, 2, inputChannel.Name, PrintTextType.Value);
                DrawString(graph, colIndex, 3, inputChannel.GetInputChannel(), PrintTextType.Value);
                DrawString(graph, colIndex, 4, inputChannel.SignalTransmissionMode, PrintTextType.Value);
                DrawString(graph, colIndex, 5, inputChannel.GetPhysicalQuantity(), PrintTextType.Value);
                DrawString(graph, colIndex, 6, inputChannel.SensorOrientation, PrintTextType.Value);
                DrawString(graph, colIndex, 7, inputChannel.GetInputRange(), PrintTextType.Value);
                DrawString(graph, colIndex, 8, inputChannel.GetSensorPowerSupply(), PrintTextType.Value);
                DrawString(graph, colIndex, 9, inputChannel.GetSensitivity(), PrintTextType.Value);
                // A DC channel gets "min / max", a tacho channel gets its pulses per revolution,
                // and any other type gets an empty cell.
                var minMax = string.Empty;
                if (inputChannel is DmsXtranDcInputChannel channel)
                {
                    minMax = string.Format("{0} / {1}", channel.MinMeasurementRangeValue, channel.MaxMeasurementRangeValue);
                }
                else if (inputChannel is DmsXtranTachoInputChannel)
                {
                    minMax = ((DmsXtranTachoInputChannel)inputChannel).PulsesPerRevolution.ToString();
                }

                DrawString(graph, colIndex, 10, minMax, PrintTextType.Value);
                // Row 11 is skipped because it holds the section header drawn across all columns.
                DrawString(graph, colIndex, 12, inputChannel.SensorOkCheckLowerLimit, PrintTextType.Value);
                DrawString(graph, colIndex, 13, inputChannel.SensorOkCheckUpperLimit, PrintTextType.Value);
                DrawString(graph, colIndex, 14, inputChannel.SensorOkCheckDelay, PrintTextType.Value);
                DrawString(graph, colIndex, 16, inputChannel.Description, PrintTextType.Value);
                colIndex++;
            }
            _logger.Trace(".END");
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsInputChannelsSummaryPrinter));
    }
}
