/*
 * Stores a plot's legend visibility, legend layout text and splitter position as a GuiState.
 * WriteXml emits a PlotGuiState element with the two simple values as attributes and the layout,
 * escaped, as the text of a nested LegendLayout element. ReadXml scans forward to PlotGuiState and
 * parses the attributes, logging a malformed value and keeping the current one. It then recovers
 * the layout text from LegendLayout.
 */
using System;
using System.Security;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotGuiState : GuiState
    {
        #region Constants

        private const string XML_ELEMENT_PLOTGUISTATE = "PlotGuiState";
        private const string XML_ATTRIBUTE_LEGENDVISIBLE = "LegendVisible";
        private const string XML_ATTRIBUTE_SPLITTERPOSITION = "SplitterPosition";
        private const string XML_ATTRIBUTE_LEGENDLAYOUT = "LegendLayout";

        #endregion


        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType?.FullName);

        #endregion

        #region Properties

        public bool LegendVisible
        {
            get; set;
        }

        public string LegendLayout
        {
            get; set;
        }

        public int SplitterPosition
        {
            get; set;
        }

        #endregion

        #region General API

        /// <summary>
        /// Leaves LegendVisible false, LegendLayout null and SplitterPosition 0 until ReadXml fills
        /// them.
        /// </summary>
        public PlotGuiState()
        {

        }

        /// <summary>
        /// legendHeight is stored as SplitterPosition and written as the SplitterPosition
        /// attribute.
        /// </summary>
        public PlotGuiState(bool legendVisible, string legendLayout, int legendHeight)
        {
            LegendVisible = legendVisible;
            LegendLayout = legendLayout;
            SplitterPosition = legendHeight;
        }

        #endregion


        #region IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            // Read is called before the first test, so the node the reader is on at entry is
            // skipped; PlotGuiState must come after it, and the loop goes on to the end of the
            // reader.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName == XML_ELEMENT_PLOTGUISTATE)
                    {
                        var legendVisibleReadBack = reader.GetAttribute(XML_ATTRIBUTE_LEGENDVISIBLE);
                        if (!string.IsNullOrEmpty(legendVisibleReadBack))
                        {
                            try
                            {
                                // bool.Parse accepts true or false in any case; any other text is
                                // logged and LegendVisible keeps its previous value.
                                LegendVisible = bool.Parse(legendVisibleReadBack);
                            }
                            catch (FormatException e)
                            {
                                _logger.Error(e, string.Format("Invalid {0} value read", XML_ATTRIBUTE_LEGENDVISIBLE));
                            }
                        }

                        var splitterPositionReadBack = reader.GetAttribute(XML_ATTRIBUTE_SPLITTERPOSITION);
                        if (!string.IsNullOrEmpty(splitterPositionReadBack))
                        {
                            try
                            {
                                // A non-numeric value is logged and ignored, but a number outside
                                // the Int32 range throws OverflowException, which this catch does
                                // not handle.
                                SplitterPosition = int.Parse(splitterPositionReadBack);
                            }
                            catch (FormatException e)
                            {
                                _logger.Error(e, string.Format("Invalid {0} value read", XML_ATTRIBUTE_SPLITTERPOSITION));
                            }
                        }

                        // Retrieve docking states
                        using (var legendLayoutReader = reader.ReadSubtree())
                        {
                            // The do-while first examines the PlotGuiState element itself and then
                            // every node under it.
                            do
                            {
                                if (legendLayoutReader.NodeType == XmlNodeType.Element)
                                {
                                    if (legendLayoutReader.LocalName == XML_ATTRIBUTE_LEGENDLAYOUT)
                                    {
                                        // The layout is escaped twice on writing, once by
                                        // SecurityElement.Escape and once by the writer, and
                                        // unescaped twice here. For example, "<a/>" is written as
                                        // "&amp;lt;a/&amp;gt;", ReadString gives "&lt;a/&gt;", and
                                        // SecurityElement.Text returns "<a/>".
                                        var data = legendLayoutReader.ReadString();
                                        var element = new System.Security.SecurityElement("DockingStates", data);
                                        LegendLayout = element.Text;
                                    }
                                }
                            } while (legendLayoutReader.Read());
                        }
                    }
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_PLOTGUISTATE);
            writer.WriteAttributeString(XML_ATTRIBUTE_LEGENDVISIBLE, LegendVisible);
            writer.WriteAttributeString(XML_ATTRIBUTE_SPLITTERPOSITION, SplitterPosition);

            // Escape returns null for a null layout, so no LegendLayout element is written, and a
            // later read leaves LegendLayout unchanged.
            var escaped = SecurityElement.Escape(LegendLayout);

            if (escaped != null)
            {

                // Wrap the string containing the XML data in a node to allow for future expansion
                writer.WriteStartElement(XML_ATTRIBUTE_LEGENDLAYOUT);
                writer.WriteValue(escaped);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}
