/*
 * Prints one analog output as a six-column table with two blocks. The first block holds the name,
 * the ID, the description and the chosen multiplex input. The second block holds the conversion
 * setup, whose columns depend on the scaling mode. The ten row heights set up front fix the
 * layout, so every row index is advanced even when a row is left blank. The two blocks are
 * separated by separator rows and a margin-high spacer row.
 */
using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.AnalogOutputs
{
    /// <summary>
    /// The analog output printer for DMS XTRAN.
    /// </summary>
    internal class DmsXtranAnalogOutputPrinter : ConfigurationNodePrinter
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly DmsXtranAnalogOutput _output;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="DmsXtranAnalogOutputPrinter"/>.
        /// </summary>
        /// <param name="output">
        /// The output to print.
        /// </param>
        internal DmsXtranAnalogOutputPrinter(DmsXtranAnalogOutput output)
        {
            _output = output;
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("Drawing DMS XTRAN analog output container on printed page");

            const int columnsCount = 6;
            float width = graph.ClientPageSize.Width / columnsCount;
            SetColumnWidths(width, width, width, width, width, width);
            // Rows: 0 title, 1 ID, 2 description, 3 input subsection title, 4 input, 5 separator,
            // 6 spacer of margin height, 7 conversion title, 8 conversion values, 9 separator.
            SetRowHeights(NodeHeaderHeight, -1, -1, -1, -1, 1, InterComponentVerticalMargin, -1, -1, 1);

            int currentRow = 0;

            DrawString(graph, 0, columnsCount, currentRow, _output.Name, PrintTextType.EntityTitle);

            currentRow++;

            DrawString(graph, 0, currentRow, @"Output ID:", PrintTextType.PropertyName);
            DrawString(graph, 1, currentRow, _output.OutputId, PrintTextType.PropertyValue);

            currentRow++;

            // An empty description leaves row 2 blank, but the row index still moves on so later
            // rows keep their places.
            if (!string.IsNullOrEmpty(_output.Description))
            {
                DrawString(graph, 0, currentRow, @"Description:", PrintTextType.PropertyName);
                DrawString(graph, 1, currentRow, _output.Description, PrintTextType.PropertyValue);
            }

            currentRow++;

            DrawString(graph, 0, columnsCount, currentRow, @"Multiplex input selection:", PrintTextType.SubSectionTitle);

            currentRow++;

            string inputDisplayName = null;
            string inputName = null;

            // Only AC and DC output types set a label and a name, and any other type leaves both
            // null.
            switch (_output.OutputType)
            {
                case DmsXtranAnalogOutputType.Ac:

                    inputDisplayName = @"Chosen analog output AC input:";
                    // The null-conditional operator makes the name null when no AC input is
                    // assigned.
                    inputName = _output.AcInput?.Name;
                    break;

                case DmsXtranAnalogOutputType.Dc:

                    inputDisplayName = @"Chosen analog output DC input:";
                    // The DC name comes from the input's data entity, and it is null when either
                    // the input or its data entity is missing.
                    inputName = _output.DcInput?.DataEntity?.Name;
                    break;
            }

            DrawString(graph, 0, currentRow, inputDisplayName, PrintTextType.PropertyName);

            // The value cell is drawn only when a name was resolved, so an unassigned input shows
            // just its label.
            if (inputName != null)
            {
                DrawString(graph, 1, 3, currentRow, inputName, PrintTextType.PropertyValue);
            }

            currentRow++;

            // currentRow is 5 here, which is the first one-unit separator row.
            DrawSeparator(graph, 0, columnsCount, currentRow);
            
            currentRow++;
            // An empty string fills row 6, the spacer row whose height is the inter-component
            // margin.
            DrawString(graph, 0, columnsCount, currentRow, string.Empty, PrintTextType.PropertyValue);
            currentRow++;

            // The literal 6 matches columnsCount, so this title uses the same full-width span as
            // the first title.
            DrawString(graph, 0, 6, currentRow, @"Conversion setup:", PrintTextType.SubSectionTitle);
            
            currentRow++;

            DrawString(graph, 0, currentRow, @"Signal transmission mode:", PrintTextType.PropertyName);
            DrawString(graph, 1, currentRow, _output.SignalTransmissionMode, PrintTextType.PropertyValue);

            // The scaling mode chooses what columns 2 to 5 of row 8 hold, either configuration and
            // offset or minimum and maximum. Any other mode leaves them empty.
            switch (_output.OutputScalingMode)
            {
                case DmsXtranOutputScalingMode.SensitivityOffset:

                    DrawString(graph, 2, currentRow, @"Selected configuration:", PrintTextType.PropertyName);
                    DrawString(graph, 3, currentRow, _output.SerializationDisplayedIdentifier, PrintTextType.PropertyValue);
                    DrawString(graph, 4, currentRow, @"Offset:", PrintTextType.PropertyName);
                    DrawString(graph, 5, currentRow, _output.Offset, PrintTextType.PropertyValue);
                    break;

                case DmsXtranOutputScalingMode.MinimumMaximum:

                    DrawString(graph, 2, currentRow, @"Minimum level:", PrintTextType.PropertyName);
                    DrawString(graph, 3, currentRow, _output.Minimum, PrintTextType.PropertyValue);
                    DrawString(graph, 4, currentRow, @"Maximum level:", PrintTextType.PropertyName);
                    DrawString(graph, 5, currentRow, _output.Maximum, PrintTextType.PropertyValue);
                    break;
            }

            currentRow++;
            // currentRow is 9 here, which is the closing one-unit separator row.
            DrawSeparator(graph, 0, columnsCount, currentRow);

            _logger.Trace("Done");
        }
        #endregion
    }
}
