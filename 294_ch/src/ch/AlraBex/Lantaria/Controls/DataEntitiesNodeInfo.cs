/*
 * Identifies a data-entities tree node by name and DataType, and writes or reads it as a single
 * DataEntitiesNodeInfo element carrying Name and DataType attributes. Both properties can be set
 * freely, and IsValid reports whether both hold usable values.
 */
namespace ch.AlraBex.Lantaria.Controls
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;

	using ch.AlraBex.Lantaria.Common.Configuration;

	public class DataEntitiesNodeInfo : IXmlSerializable
	{
		#region Constants

		public const String XMLELEMENT_ROOT = "DataEntitiesNodeInfo";

		private const String XMLATTRIBUTE_NAME = "Name";
		private const String XMLATTRIBUTE_DATATYPE = "DataType";

		#endregion Constants

		#region Properties

		public String Name
		{
			get;
			set;
		}

		public DataType DataType
		{
			get;
			set;
		}

		public Boolean IsValid
		{
			// Example: a non-empty name with DataType.Undefined is invalid, as is any DataType
			// with a null or empty name.
			get { return (!String.IsNullOrEmpty(this.Name)) && (!this.DataType.Equals(DataType.Undefined)); }
		}

		#endregion Properties

		public DataEntitiesNodeInfo()
			: base()
		{}

		public DataEntitiesNodeInfo(String name, DataType dataType)
		{
			this.Name = name;
			this.DataType = dataType;
		}

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			// returns null.
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// Scans the whole reader, so if several DataEntitiesNodeInfo elements occur, the last
			// one's attributes win.
			while (reader.Read())
			{
				if (reader.NodeType.Equals(XmlNodeType.Element) &&
						reader.LocalName.Equals(DataEntitiesNodeInfo.XMLELEMENT_ROOT))
				{
					// A missing Name attribute sets Name to null, while a missing or empty
					// DataType attribute leaves the current DataType unchanged.
					this.Name = reader.GetAttribute(DataEntitiesNodeInfo.XMLATTRIBUTE_NAME);

					String dataType = reader.GetAttribute(DataEntitiesNodeInfo.XMLATTRIBUTE_DATATYPE);
					if (!String.IsNullOrEmpty(dataType))
					{
						// Enum.Parse maps the text to a DataType member by name, case-sensitively;
						// text that is neither a member name nor a number throws
						// ArgumentException.
						this.DataType = (DataType)Enum.Parse(typeof(DataType), dataType);
					}
				}
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(DataEntitiesNodeInfo.XMLELEMENT_ROOT);
			writer.WriteAttributeString(DataEntitiesNodeInfo.XMLATTRIBUTE_NAME, this.Name);
			writer.WriteAttributeString(DataEntitiesNodeInfo.XMLATTRIBUTE_DATATYPE, this.DataType);
			writer.WriteEndElement();
		}

		#endregion IXmlSerializable Members
	}
}
