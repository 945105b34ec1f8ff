using System;
using System.Xml;

namespace ch.AlraBex.Common.Xml
{
	public static class XmlWriterExtensions
	{
		public static void WriteAttributeString(this XmlWriter writer, string localName, Guid value)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			writer.WriteAttributeString(localName, value.ToString());
		}
	}
}
