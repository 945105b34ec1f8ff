using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Common
{
    /// <summary>
    /// The configuration section header printer.
    /// </summary>
    internal class SectionHeaderPrinter : ConfigurationNodePrinter
    {
        #region Public Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="SectionHeaderPrinter"/>.
        /// </summary>
        /// <param name="headerText">
        /// The section header string.
        /// </param>
        internal SectionHeaderPrinter(string headerText)
        {
            m_headerText = headerText;
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            m_logger.Trace("Drawing Dms section header container on printed page");

            // Drawing header
            SetColumnWidths(graph.ClientPageSize.Width);
            // The second row, which is the height of the vertical margin, holds the empty
            // separator line below the heading.
            SetRowHeights(-1, InterComponentVerticalMargin);

            // Section headings use the section title style; group headings use the sub-section
            // style instead.
            DrawString(graph, 0, 0, m_headerText, PrintTextType.SectionTitle);

            // Drawing separator
            DrawString(graph, 0, 1, string.Empty, PrintTextType.PropertyValue);

            m_logger.Trace("Done");
        }
        #endregion

        #region Fields
        private static readonly Logger m_logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly string m_headerText;
        #endregion
    }
}
