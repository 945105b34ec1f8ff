using System.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

public static partial class LantariaSerializationVersionConversions
{
	public static IntIdProvider GetIntIdProvider(this XmlDocument document)
	{
		if (document == null)
		{
			throw new ArgumentNullException(nameof(document));
		}
		return new IntIdProvider(document);
	}

	public static XmlElement CreatePhysicalValueElement(XmlDocument document, string elementName, float value, PhysicalKnownQuantity quantity)
	{
		if (document == null)
		{
			throw new ArgumentNullException(nameof(document));
		}
		XmlElement element = document.CreateElement(elementName);
		XmlElement physicalValue = document.CreateElement("PhysicalValue");
		physicalValue.SetAttribute("Value", XmlConvert.ToString(value));
		physicalValue.SetAttribute("Unit", quantity.ToString());
		element.AppendChild(physicalValue);
		return element;
	}

	public static XmlNamespaceManager CreateNamespaceManager(XmlDocument document)
	{
		var namespaceManager = new XmlNamespaceManager(document.NameTable);
		foreach (XmlElement element in document.GetElementsByTagName("*"))
		{
			foreach (XmlAttribute attribute in element.Attributes)
			{
				if (attribute.Prefix == "xmlns")
				{
					namespaceManager.AddNamespace(attribute.LocalName, attribute.Value);
				}
			}
		}
		return namespaceManager;
	}
}
