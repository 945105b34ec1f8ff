/*
 * Prints a tacho input channel as a four-column table of labels and values. The table holds a
 * title, activation and axis, signal type and pulses per revolution, power supply, a sensor OK
 * check block, a separator and an optional description. The eleven row heights set up front line
 * up with the rowIndex steps. Double increments jump over the rows that only serve as vertical
 * margins, so any row added must be matched in both places.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.InputChannels
{
    internal class DmsXtranTachoInputChannelNodePrinter : ConfigurationNodePrinter
    {
        /// <summary>
        /// Channel whose settings fill every cell; set once in the constructor.
        /// </summary>
        private readonly DmsXtranTachoInputChannel m_inputChannel;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranTachoInputChannelNodePrinter));

        internal DmsXtranTachoInputChannelNodePrinter(DmsXtranTachoInputChannel inputChannel)
        {
            m_inputChannel = inputChannel;
        }

        #region Methods
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace($"DrawTable: DmsXtranTachoInputChannelNodePrinter", []);
            // Layout grid
            int cols = 4;
            float columnWidth = graph.ClientPageSize.Width / cols;
            SetColumnWidths([columnWidth, columnWidth, columnWidth, columnWidth]);
            // Rows 4 and 9 use the component margin as spacers, row 8 is 1 high for the separator,
            // and the rest are -1.
            SetRowHeights([
                this.NodeHeaderHeight,
                -1, -1, -1,
                this.InterComponentVerticalMargin,
                -1, -1, -1,
                1,
                this.InterComponentVerticalMargin,
                -1
            ]);
            int rowIndex = 0;
            // The title spans cols, four columns, across row 0.
            DrawString(graph, 0, cols, rowIndex, m_inputChannel.Name, PrintTextType.ConfigurationNodeTitle);
            rowIndex++;

            DrawString(graph, 0, rowIndex, DmsDisplayStrings.ActivationState, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.ActivationState, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.Axis, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_inputChannel.SensorOrientation, PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.SignalType, PrintTextType.Label);
            // The signal mode and pulse count are passed as ToString text rather than as the raw
            // values.
            DrawString(graph, 1, rowIndex, m_inputChannel.SignalTransmissionMode.ToString(), PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.PulsesPerRev, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_inputChannel.PulsesPerRevolution.ToString(), PrintTextType.Value);


            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.SensorPowerSupply, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.SensorPowerSupply, PrintTextType.Value);


            // Row 3 held the power supply; stepping twice passes spacer row 4 and lands on row 5
            // for the SensorOkCheck heading.
            rowIndex++; rowIndex++;
            DrawString(graph, 0, cols, rowIndex, DmsDisplayStrings.SensorOkCheck, PrintTextType.Bold);
            rowIndex++;
            // Row 6 holds both limits and row 7 the delay, each turned into text with plain
            // ToString.
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.LowerLimit, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.SensorOkCheckLowerLimit.ToString(), PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.UpperLimit, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_inputChannel.SensorOkCheckUpperLimit.ToString(), PrintTextType.Value);
            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.Delay, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.SensorOkCheckDelay.ToString(), PrintTextType.Value);

            // rowIndex reaches 8, the row of height 1 that takes the separator.
            rowIndex++;
            DrawSeparator(graph, 0, cols, rowIndex);
            // Skips spacer row 9 so any description is drawn on row 10, the last row in the height
            // list.
            rowIndex++; rowIndex++;

            // A null or empty description leaves row 10 blank.
            if (!string.IsNullOrEmpty(m_inputChannel.Description))
            {
                DrawString(graph, 0, rowIndex, DmsDisplayStrings.Description, PrintTextType.Label);
                DrawString(graph, 1, 3, rowIndex, m_inputChannel.Description, PrintTextType.Value);
            }
            _logger.Trace($"DmsDynamicChannelNodePrinter DrawTable done", []);
        }
        #endregion Methods
    }
}
