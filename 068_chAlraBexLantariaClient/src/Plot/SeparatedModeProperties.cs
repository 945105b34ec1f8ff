/*
 * Holds the column count and rows per page for a paged plot layout, seeded from the
 * GeneralPlotSettings singleton when an instance is constructed. Each property setter ignores an
 * unchanged value. Otherwise it raises its Changing event, stores the value, then raises its
 * Changed event, so Changing handlers still read the old value through the getter. ReadXml and
 * WriteXml persist both counts as attributes of one element. ReadXml writes the fields directly,
 * so loading raises none of the four events.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class SeparatedModeProperties : IXmlSerializable
	{
		public event EventHandler RowsPerPageChanged;
		public event EventHandler ColumnCountChanged;
		public event EventHandler RowsPerPageChanging;
		public event EventHandler ColumnCountChanging;

		public const string XML_ELEMENT_ROOT = "SeparatedModeProperties";
		private const string XML_ATTRIBUTE_COLUMNCOUNT = "ColumnCount";
		private const string XML_ATTRIBUTE_ROWSPERPAGE = "RowsPerPage";

		/// <summary>
		/// Shared by all instances; ReadXml uses it to record attribute values that fail to parse.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(SeparatedModeProperties).FullName);

		private int m_rowsPerPage;
		private int m_columnCount;

		public int RowsPerPage 
		{
			get { return m_rowsPerPage; }
			set
			{
				// Equal values return early, so assigning the current count raises neither event.
				if (value == m_rowsPerPage)
				{
					return;
				}

				NotifyRowsPerPageChanging();
				m_rowsPerPage = value;
				NotifyRowsPerPageChanged();
			}
		}

		public int ColumnCount 
		{
			get { return m_columnCount; }
			set
			{
				if (value == m_columnCount)
				{
					return;
				}

				NotifyColumnCountChanging();
				m_columnCount = value;
				NotifyColumnCountChanged();
			}
		}

        #region Constructors

		public SeparatedModeProperties()
		{
			// The defaults are copied from the layout settings at construction time, so later
			// settings changes do not reach existing instances.
			m_columnCount = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.LayoutColumnCount;
			m_rowsPerPage = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.LayoutRowsPerPage;
		}

		#endregion


		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			return null;
		}

		public virtual void ReadXml(XmlReader reader)
		{
			// The loop tests the current node before advancing, then walks every remaining node
			// until Read returns false. An element the reader already sits on is therefore
			// handled, and if several matching elements follow, the attributes of the last one
			// win.
			do
			{
				if ((reader.NodeType == XmlNodeType.Element) &&
					(reader.LocalName == XML_ELEMENT_ROOT))
				{
					// Column count
					String columnCount = reader.GetAttribute(XML_ATTRIBUTE_COLUMNCOUNT);
					
					// A missing or empty attribute leaves the constructor default in place. A
					// value that Int32.Parse rejects, such as "abc" or "99999999999" (beyond the
					// Int32 range), is logged, and the field keeps its previous value.
					if (!String.IsNullOrEmpty(columnCount))
					{
						try
						{
							m_columnCount = Int32.Parse(columnCount);
						}
						catch (Exception ex)
						{
							_logger.Error(ex);
						}
					}

					// Rows per page
					String rowsPerPage = reader.GetAttribute(XML_ATTRIBUTE_ROWSPERPAGE);

					if (!String.IsNullOrEmpty(rowsPerPage))
					{
						try
						{
							m_rowsPerPage = Int32.Parse(rowsPerPage);
						}
						catch (Exception ex)
						{
							_logger.Error(ex);
						}
					}
				}
			} while (reader.Read());
		}
		
		public virtual void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(XML_ELEMENT_ROOT);

			// column count
			writer.WriteAttributeString(XML_ATTRIBUTE_COLUMNCOUNT, m_columnCount);

			writer.WriteAttributeString(XML_ATTRIBUTE_ROWSPERPAGE, m_rowsPerPage);

			writer.WriteEndElement();
		}

		#endregion

		#region private methods

		private void NotifyRowsPerPageChanging()
		{
			// Raised only when a handler is attached; with no subscribers the call does nothing.
			if (RowsPerPageChanging != null)
			{
				RowsPerPageChanging(this, EventArgs.Empty);
			}
		}

		private void NotifyColumnCountChanging()
		{
			if (ColumnCountChanging != null)
			{
				ColumnCountChanging(this, EventArgs.Empty);
			}
		}
		
		private void NotifyRowsPerPageChanged()
		{
			if (RowsPerPageChanged != null)
			{
				RowsPerPageChanged(this, EventArgs.Empty);
			}
		}

		private void NotifyColumnCountChanged()
		{
			if (ColumnCountChanged != null)
			{
				ColumnCountChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
