/*
 * Prints a dynamic input channel as a four-column table of label and value pairs. The table holds
 * a title, the general settings, a sensor OK check block, a separator and an optional description.
 * DrawTable sets the column widths and a fixed list of thirteen row heights, then walks rowIndex
 * down that list. The double increments skip the rows kept as vertical margins. The height list
 * and the increments must therefore stay in step whenever rows are added or removed.
 */
using System.Globalization;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.InputChannels
{
    internal class DmsXtranDynamicInputChannelNodePrinter : ConfigurationNodePrinter
    {
        /// <summary>
        /// Channel whose settings fill every cell; set once in the constructor.
        /// </summary>
        private readonly DmsXtranDynamicInputChannel m_inputChannel;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranDynamicInputChannelNodePrinter));

        internal DmsXtranDynamicInputChannelNodePrinter(DmsXtranDynamicInputChannel inputChannel)
        {
            m_inputChannel = inputChannel;
        }

        #region Methods
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace($"DrawTable: DmsXtranDynamicInputChannelNodePrinter", []);
            // Layout grid
            int cols = 4;
            float columnWidth = graph.ClientPageSize.Width / cols;
            SetColumnWidths([columnWidth, columnWidth, columnWidth, columnWidth]);
            // Rows 6 and 11 are spacer rows with the component margin height, row 10 is 1 high for
            // the separator, and all other rows use -1.
            SetRowHeights([
                this.NodeHeaderHeight,
                -1, -1, -1, -1, -1,
                this.InterComponentVerticalMargin,
                -1, -1, -1,
                1,
                this.InterComponentVerticalMargin,
                -1
            ]);
            int rowIndex = 0;
            // The title passes 4 as the extra argument, where the other printers pass cols; cols
            // holds the same value here.
            DrawString(graph, 0, 4, rowIndex, m_inputChannel.Name, PrintTextType.ConfigurationNodeTitle);
            rowIndex++;

            DrawString(graph, 0, rowIndex, DmsDisplayStrings.ActivationState, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.ActivationState, PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.Name, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.Name, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.Axis, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_inputChannel.SensorOrientation, PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.PhysicalQuantity, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.PhysicalQuantity, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.InputRange, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_inputChannel.InputRange, PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.SignalType, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.SignalTransmissionMode, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.MeasurementRange, PrintTextType.Label);
            // The bounds print as a bracketed pair in the current culture; a minimum of -10 and a
            // maximum of 10 print as [-10, 10].
            DrawString(graph, 3, rowIndex, string.Format(CultureInfo.CurrentCulture, "[{0}, {1}]", m_inputChannel.MinMeasurementRangeValue, m_inputChannel.MaxMeasurementRangeValue), PrintTextType.Value);

            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.Sensitivity, PrintTextType.Label);
            // The electrical sensitivity value is followed by the symbol of its physical unit, so
            // 100 with the symbol mV prints as "100 mV".
            DrawString(graph, 1, rowIndex, string.Format(CultureInfo.CurrentCulture, "{0} {1}", m_inputChannel.SensitivityElectricalValue, m_inputChannel.SensitivityPhysicalUnit.Symbol), PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.SensorPowerSupply, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_inputChannel.SensorPowerSupply.ToLocalizedString(), PrintTextType.Value);

            // Row 5 held sensitivity, so rowIndex jumps past spacer row 6 to row 7 for the
            // SensorOkCheck heading.
            rowIndex++; rowIndex++;

            DrawString(graph, 0, cols, rowIndex, DmsDisplayStrings.SensorOkCheck, PrintTextType.Bold);
            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.LowerLimit, PrintTextType.Label);
            // The limits and the delay are turned into text with their own ToString rather than a
            // culture-aware format.
            DrawString(graph, 1, rowIndex, m_inputChannel.SensorOkCheckLowerLimit.ToString(), PrintTextType.Value);
            DrawString(graph, 2, rowIndex, DmsDisplayStrings.UpperLimit, PrintTextType.Label);
            DrawString(graph, 3, rowIndex, m_inputChannel.SensorOkCheckUpperLimit.ToString(), PrintTextType.Value);
            rowIndex++;
            DrawString(graph, 0, rowIndex, DmsDisplayStrings.Delay, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, m_inputChannel.SensorOkCheckDelay.ToString(), PrintTextType.Value);

            // rowIndex is 10 here, the row whose height is 1, which takes the separator line.
            rowIndex++;
            DrawSeparator(graph, 0, cols, rowIndex);
            // Skips spacer row 11 so the description lands on row 12, the last entry in the height
            // list.
            rowIndex++; rowIndex++;

            // The description row is drawn only for non-null, non-empty text; otherwise row 12
            // stays blank.
            if (!string.IsNullOrEmpty(m_inputChannel.Description))
            {
                DrawString(graph, 0, rowIndex, DmsDisplayStrings.Description, PrintTextType.Label);
                // The value starts at column 1 and passes 3 as the extra argument, beside its
                // label in column 0, just as the title passes 4 from column 0.
                DrawString(graph, 1, 3, rowIndex, m_inputChannel.Description, PrintTextType.Value);
            }
            _logger.Trace($"DmsDynamicChannelNodePrinter DrawTable done", []);
        }
        #endregion Methods
    }
}
