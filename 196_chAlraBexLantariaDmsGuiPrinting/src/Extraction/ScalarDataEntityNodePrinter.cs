/*
 * Prints any scalar data entity through its interface as a four-column table. The table has three
 * rows: the name as a header, the activation state, and then the physical quantity beside the full
 * display range. No alarms or child nodes are drawn.
 */
namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Extraction
{
    using System.Globalization;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.NodePrinting;

    using DevExpress.XtraPrinting;

    /// <summary>
    /// Provides the printing support for an <see cref="IDmsScalarDataEntity" />.
    /// </summary>
    internal class ScalarDataEntityNodePrinter : ConfigurationNodePrinter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::IMDWMEDEHC.RDKESSJEJS(15412));

        /// <summary>
        /// Entity accessed only through the scalar interface; set once by the constructor.
        /// </summary>
        private readonly IDmsScalarDataEntity m_scalarDataEntity;

        public ScalarDataEntityNodePrinter(IDmsScalarDataEntity scalarDataEntity)
        {
            this.m_scalarDataEntity = scalarDataEntity;
        }

        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15863));
            const int col = 4;

            float columnWidth = graph.ClientPageSize.Width / col;

            SetColumnWidths(columnWidth, columnWidth, columnWidth, columnWidth);
            // Three row heights: header, activation state row, and quantity row.
            SetRowHeights(NodeHeaderHeight, -1f, -1f);

            int rowIndex = 0;

            // The literal 4 matches col, so the header overload gets the same value as the other
            // printers pass.
            DrawString(graph, 0, 4, rowIndex, this.m_scalarDataEntity.Name, PrintTextType.SectionHeader);
            rowIndex++;


            DrawString(graph, 0, rowIndex, LabelKeys.DmsScalarDataEntityGeneralActivationStateLabel, PrintTextType.Label);
            // ToString gives the enum member name, not localized text.
            DrawString(graph, 1, rowIndex, this.m_scalarDataEntity.ActivationState.ToString(), PrintTextType.Value);
            rowIndex++;

            DrawString(graph, 0, rowIndex, LabelKeys.DmsScalarDataEntityGeneralPhysicalQuantityLabel, PrintTextType.Label);
            DrawString(graph, 1, rowIndex, this.m_scalarDataEntity.PhysicalQuantity, PrintTextType.Value);
            DrawString(graph, 2, rowIndex, LabelKeys.DmsScalarDataEntityGeneralOutputValueLabel, PrintTextType.Label);
            // The range is always printed as min and max, with no check of a custom-values flag,
            // using the same format index as the scalar entity printer.
            DrawString(graph,
               3,
               rowIndex,
               String.Format(CultureInfo.CurrentCulture, global::IMDWMEDEHC.RDKESSJEJS(15092), this.m_scalarDataEntity.MinFullDisplayValue, this.m_scalarDataEntity.MaxFullDisplayValue),
               PrintTextType.Value);

            // Exit trace; this printer has no failure path of its own.
            _logger.Trace(global::IMDWMEDEHC.RDKESSJEJS(15815));
        }
    }
}
