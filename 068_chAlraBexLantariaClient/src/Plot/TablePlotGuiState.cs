/*
 * Captures a table plot's display settings for each column, and the whole column set, as a
 * GuiState. TablePlotColumnGuiInfo holds one column's caption, visibility, width, visible index,
 * sort index and sort order, written as attributes of a single TablePlotColumnGuiInfo element.
 * TablePlotGuiState writes a TablePlotColumnsGuiInfo element with one such child per column. On
 * reading, it finds that element and builds each column through the XmlReader constructor from the
 * column's own subtree reader. Columns come back in the document order of their elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TablePlotColumnGuiInfo : IXmlSerializable
    {
        #region Constants

        private const string XML_ELEMENT_TABLE_PLOT_COLUMN_GUI_INFO = "TablePlotColumnGuiInfo";
        private const string XML_ATTRIBUTE_CAPTION = "Caption";
        private const string XML_ATTRIBUTE_VISIBLE = "Visible";
        private const string XML_ATTRIBUTE_WIDTH = "Width";
        private const string XML_ATTRIBUTE_COLUMN_VISIBLE_INDEX = "ColumnVisibleIndex";
        private const string XML_ATTRIBUTE_COLUMN_SORT_INDEX = "ColumnSortIndex";
        private const string XML_ATTRIBUTE_COLUMN_SORT_ORDER = "ColumnSortOrder";

        #endregion

        #region Member Variables

        public string Caption
        {
            get; private set;
        }
        public bool Visible
        {
            get; private set;
        }
        public int Width
        {
            get; private set;
        }
        public int VisibleIndex
        {
            get; private set;
        }
        public int SortIndex
        {
            get; private set;
        }
        public int SortOrder
        {
            get; private set;
        }

        #endregion

        public TablePlotColumnGuiInfo(string caption, bool visible, int width, int columnVisibleIndex, int sortIndex, int sortOrder)
        {
            Caption = caption;
            Visible = visible;
            Width = width;
            VisibleIndex = columnVisibleIndex;
            SortIndex = sortIndex;
            SortOrder = sortOrder;
        }
        /// <summary>
        /// Builds a column by reading the given reader. An attribute that is absent or empty leaves
        /// its property at the type default: a missing Width gives 0 and a missing Caption gives
        /// null.
        /// </summary>
        public TablePlotColumnGuiInfo(XmlReader reader)
        {
            ReadXml(reader);
        }


        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Examines the current node first, then reads to the end of the reader, so it must get
            // a reader scoped to one column; with a wider reader, a later TablePlotColumnGuiInfo
            // element would overwrite these values.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName == XML_ELEMENT_TABLE_PLOT_COLUMN_GUI_INFO)
                    {
                        var captionReadBack = reader.GetAttribute(XML_ATTRIBUTE_CAPTION);
                        if (!string.IsNullOrEmpty(captionReadBack))
                        {
                            Caption = captionReadBack;
                        }
                        var indexReadBack = reader.GetAttribute(XML_ATTRIBUTE_COLUMN_VISIBLE_INDEX);
                        if (!string.IsNullOrEmpty(indexReadBack))
                        {
                            // Parse failures here are not caught: a non-numeric value throws
                            // FormatException out of ReadXml and out of the reader constructor.
                            VisibleIndex = int.Parse(indexReadBack);
                        }
                        var visibleReadBack = reader.GetAttribute(XML_ATTRIBUTE_VISIBLE);
                        if (!string.IsNullOrEmpty(visibleReadBack))
                        {
                            Visible = bool.Parse(visibleReadBack);
                        }
                        var widthReadBack = reader.GetAttribute(XML_ATTRIBUTE_WIDTH);
                        if (!string.IsNullOrEmpty(widthReadBack))
                        {
                            Width = int.Parse(widthReadBack);
                        }
                        var sortIndexReadBack = reader.GetAttribute(XML_ATTRIBUTE_COLUMN_SORT_INDEX);
                        if (!string.IsNullOrEmpty(sortIndexReadBack))
                        {
                            SortIndex = int.Parse(sortIndexReadBack);
                        }
                        var sortOrderReadBack = reader.GetAttribute(XML_ATTRIBUTE_COLUMN_SORT_ORDER);
                        if (!string.IsNullOrEmpty(sortOrderReadBack))
                        {
                            SortOrder = int.Parse(sortOrderReadBack);
                        }
                    }
                }
            } while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            // ReadXml looks each attribute up by name, so the order of these writes does not
            // matter.
            writer.WriteStartElement(XML_ELEMENT_TABLE_PLOT_COLUMN_GUI_INFO);
            writer.WriteAttributeString(XML_ATTRIBUTE_CAPTION, Caption);
            writer.WriteAttributeString(XML_ATTRIBUTE_COLUMN_VISIBLE_INDEX, VisibleIndex);
            writer.WriteAttributeString(XML_ATTRIBUTE_VISIBLE, Visible);
            writer.WriteAttributeString(XML_ATTRIBUTE_WIDTH, Width);
            writer.WriteAttributeString(XML_ATTRIBUTE_COLUMN_SORT_INDEX, SortIndex);
            writer.WriteAttributeString(XML_ATTRIBUTE_COLUMN_SORT_ORDER, SortOrder);
            writer.WriteEndElement();
        }


        #endregion
    }

    public class TablePlotGuiState : GuiState
    {
        /// <summary>
        /// Starts with an empty column array, so ColumnGuiInfos is not null before ReadXml runs.
        /// </summary>
        private TablePlotGuiState()
        {
            ColumnGuiInfos = new TablePlotColumnGuiInfo[0];
        }

        public TablePlotGuiState(IEnumerable<TablePlotColumnGuiInfo> columnGuiInfos)
        {
            if (columnGuiInfos == null)
            {
                throw new ArgumentNullException(nameof(columnGuiInfos));
            }
            // Keeps the caller's sequence itself rather than a copy, so a lazy sequence is
            // enumerated again whenever ColumnGuiInfos is used, for example on each WriteXml.
            ColumnGuiInfos = columnGuiInfos;
        }

        public IEnumerable<TablePlotColumnGuiInfo> ColumnGuiInfos
        {
            get; private set;
        }

        #region Constants

        private const string XML_ELEMENT_TABLE_PLOT_COLUMNS_GUI_INFO = "TablePlotColumnsGuiInfo";

        #endregion

        #region IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            // Stops at the first TablePlotColumnsGuiInfo element and leaves the reader on its end
            // tag. If no such element exists, ColumnGuiInfos keeps its current value.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName == XML_ELEMENT_TABLE_PLOT_COLUMNS_GUI_INFO)
                    {
                        var columnGuiInfos = new List<TablePlotColumnGuiInfo>();
                        using (var columnDefinitionsReader = reader.ReadSubtree())
                        {
                            // This first Read lands on TablePlotColumnsGuiInfo itself, and the
                            // loop's Read then moves to its first child.
                            columnDefinitionsReader.Read();

                            // IsStartElement first skips whitespace and comments, so indented XML
                            // still reaches each column; the loop ends at the first non-element
                            // content, normally the closing tag of TablePlotColumnsGuiInfo.
                            while (columnDefinitionsReader.Read() && columnDefinitionsReader.IsStartElement())
                            {
                                // Each column gets a reader over its own element only, because
                                // TablePlotColumnGuiInfo.ReadXml reads until its reader ends.
                                columnGuiInfos.Add(new TablePlotColumnGuiInfo(columnDefinitionsReader.ReadSubtree()));
                            }
                        }
                        // Replaces any previous columns instead of adding to them.
                        ColumnGuiInfos = columnGuiInfos;
                        break;
                    }
                }
            } while (reader.Read());
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_TABLE_PLOT_COLUMNS_GUI_INFO);
            // An empty column set gives an empty TablePlotColumnsGuiInfo element, which ReadXml
            // reads back as no columns.
            ColumnGuiInfos.ForEach(c => c.WriteXml(writer));
            writer.WriteEndElement();
        }

        #endregion
    }
}
