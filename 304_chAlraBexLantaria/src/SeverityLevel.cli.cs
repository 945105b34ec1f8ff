using System.Xml;

namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel
	{
		private const string XML_VALUE = "Value";

		public SeverityLevel(XmlReader reader)
			: this(ReadValue(reader))
		{
		}

		private static byte ReadValue(XmlReader reader)
		{
			reader.MoveToContent();
			return reader.GetAttribute<byte>(XML_VALUE);
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString(XML_VALUE, Value);
		}
	}
}
