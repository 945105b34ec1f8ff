/*
 * Holds the column count and rows per page of the overlaid layout, seeded from
 * GeneralPlotSettings, with Changing and Changed events and XML persistence as attributes of a
 * single element. The setters raise Changing before the field changes and Changed after, and they
 * clear RowsColumnsInitializedFromProjectFile. ReadXml writes the fields directly without events
 * and sets that flag, so the flag shows whether the current values still come from the project
 * file.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class OverlaidModeProperties : IXmlSerializable
    {
        private const string XML_ATTRIBUTE_COLUMNCOUNT = "ColumnCount";
        private const string XML_ATTRIBUTE_ROWSPERPAGE = "RowsPerPage";
        /// <summary>
        /// nameof makes the element name equal to the class name. Renaming the class changes what
        /// is written and what ReadXml looks for.
        /// </summary>
        public const string XML_ELEMENT_ROOT = nameof(OverlaidModeProperties);

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OverlaidModeProperties));

        private int m_columnCount;
        private int m_rowsPerPage;

        public event EventHandler RowsPerPageChanged;
        public event EventHandler ColumnCountChanged;

        public event EventHandler RowsPerPageChanging;
        public event EventHandler ColumnCountChanging;

        public int RowsPerPage
        {
            get { return m_rowsPerPage; }
            set
            {
                // Assigning the same value raises no events and keeps the flag as it is.
                if (value == m_rowsPerPage)
                    return;

                NotifyRowsPerPageChanging();
                m_rowsPerPage = value;
                // Any change through the setter clears the flag, even one back to the loaded
                // value.
                RowsColumnsInitializedFromProjectFile = false;
                NotifyRowsPerPageChanged();
            }
        }

        public int ColumnCount
        {
            get { return m_columnCount; }
            set
            {
                if (value == m_columnCount)
                    return;

                NotifyColumnCountChanging();
                m_columnCount = value;
                RowsColumnsInitializedFromProjectFile = false;
                NotifyColumnCountChanged();
            }
        }

        /// <summary>
        /// True only after ReadXml has met the root element, and only until either setter changes a
        /// value.
        /// </summary>
        public bool RowsColumnsInitializedFromProjectFile { get; private set; }

        public OverlaidModeProperties()
        {
            RowsColumnsInitializedFromProjectFile = false;
            m_columnCount = GeneralPlotSettings.Instance.LayoutColumnCount;
            m_rowsPerPage = GeneralPlotSettings.Instance.LayoutRowsPerPage;
        }

        public XmlSchema GetSchema() 
        {
            return null;
        }

        public virtual void ReadXml(XmlReader reader)
        {
            // The whole reader is scanned for the root element. If it appears more than once, the
            // last occurrence wins.
            do
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == XML_ELEMENT_ROOT)
                {
                    // Read attributes
                    string columnCount = reader.GetAttribute(XML_ATTRIBUTE_COLUMNCOUNT);
                    if (!string.IsNullOrEmpty(columnCount))
                    {
                        try
                        {
                            // Example: "abc" throws a FormatException, which is logged, and the
                            // previous value is kept. No range check is made, so 0 or negative
                            // numbers are accepted.
                            m_columnCount = int.Parse(columnCount);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                    string rowsPerPage = reader.GetAttribute(XML_ATTRIBUTE_ROWSPERPAGE);
                    if (!string.IsNullOrEmpty(rowsPerPage))
                    {
                        try
                        {
                            m_rowsPerPage = int.Parse(rowsPerPage);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                    // The flag is set even when an attribute was missing or failed to parse.
                    RowsColumnsInitializedFromProjectFile = true;
                }
            }
            while (reader.Read());
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_ROOT);
            writer.WriteAttributeString(XML_ATTRIBUTE_COLUMNCOUNT, m_columnCount);
            writer.WriteAttributeString(XML_ATTRIBUTE_ROWSPERPAGE, m_rowsPerPage);
            writer.WriteEndElement();
        }

        private void NotifyRowsPerPageChanging()
        {
            if (RowsPerPageChanging != null)
                RowsPerPageChanging(this, EventArgs.Empty);
        }
        private void NotifyColumnCountChanging()
        {
            if (ColumnCountChanging != null)
                ColumnCountChanging(this, EventArgs.Empty);
        }
        private void NotifyRowsPerPageChanged()
        {
            if (RowsPerPageChanged != null)
                RowsPerPageChanged(this, EventArgs.Empty);
        }
        private void NotifyColumnCountChanged()
        {
            if (ColumnCountChanged != null)
                ColumnCountChanged(this, EventArgs.Empty);
        }
    }
}
