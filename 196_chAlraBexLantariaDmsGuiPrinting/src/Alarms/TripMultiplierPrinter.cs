/*
 * Prints an alarm's trip multiplier as a small two-column table with a title, one label and value
 * row, and a thin separator row.
 */
using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Alarms
{
    /// <summary>
    /// Trip multiplier printer.
    /// </summary>
    internal class TripMultiplierPrinter : ConfigurationNodePrinter
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly decimal m_tripMultiplier;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="TripMultiplierPrinter"/>.
        /// </summary>
        /// <param name="tripMultiplier">
        /// The tripMultiplier to print.
        /// </param>
        internal TripMultiplierPrinter(decimal tripMultiplier)
        {
            m_tripMultiplier = tripMultiplier;
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            _logger.Trace("Drawing Dms XTRAN alarm trip multiplier on printed page");

            // The title and the row label use the same text. One is drawn across both columns as a
            // subsection title, and the other as a property name.
            string TITLE = @"Trip multiplier:";
            string NAME = @"Trip multiplier:";

            // The first column is as wide as the measured label, and the value column takes the
            // rest of the page width.
            float width1 = GetPreferredSizeForTextBrick(NAME, PrintTextType.PropertyName).Width;

            const int columnsCount = 2;
            SetColumnWidths(width1, graph.ClientPageSize.Width - width1);

            // Three rows: the automatically sized title, the automatically sized value row, and a
            // one-unit row for the separator.
            SetRowHeights(-1, -1, 1);

            // Static header
            var currentRowIndex = 0;

            DrawString(graph, 0, columnsCount, currentRowIndex, TITLE, PrintTextType.SubSectionTitle);
            
            currentRowIndex++;

            DrawString(graph, 0, currentRowIndex, NAME, PrintTextType.PropertyName);
            DrawString(graph, 1, currentRowIndex, m_tripMultiplier, PrintTextType.PropertyValue);
            
            currentRowIndex++;

            // currentRowIndex is 2 at this point, which is the one-unit row reserved for the
            // separator.
            DrawSeparator(graph, 0, columnsCount, currentRowIndex);

            _logger.Trace("Done");
        }
        #endregion
    }
}
