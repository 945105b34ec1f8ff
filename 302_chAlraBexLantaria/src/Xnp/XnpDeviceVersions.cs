using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class XnpDeviceVersions
	{
		public class Component
		{
			public string Id { get; }

			public string Version { get; }

			public Component(string id, string version)
			{
				Id = id;
				Version = version;
			}
		}

		public class ComponentCollection : KeyedCollection<string, Component>
		{
			protected override string GetKeyForItem(Component item)
			{
				return item.Id;
			}
		}

		private const string ELEMENT_NAME = "Versions";
		private const string COMPONENT_ELEMENT_NAME = "Component";
		private const string ID_ATTRIBUTE_NAME = "Id";
		private const string VERSION_ATTRIBUTE_NAME = "Version";

		public ComponentCollection Components { get; } = new ComponentCollection();

		public static bool TryParse(string value, out XnpDeviceVersions versions)
		{
			versions = null;
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}
			try
			{
				XmlDocument xmlDocument = new XmlDocument { XmlResolver = null };
				using (XmlReader reader = XmlReader.Create(new StringReader(value), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
				{
					xmlDocument.Load(reader);
				}
				if (xmlDocument.DocumentElement == null || xmlDocument.DocumentElement.Name != ELEMENT_NAME)
				{
					return false;
				}
				XnpDeviceVersions result = new XnpDeviceVersions();
				foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
				{
					if (node is XmlElement element && element.Name == COMPONENT_ELEMENT_NAME)
					{
						string id = element.GetAttribute(ID_ATTRIBUTE_NAME);
						if (string.IsNullOrEmpty(id) || result.Components.Contains(id))
						{
							return false;
						}
						result.Components.Add(new Component(id, element.GetAttribute(VERSION_ATTRIBUTE_NAME)));
					}
				}
				versions = result;
				return true;
			}
			catch (XmlException)
			{
				return false;
			}
		}

		public string ToXmlString()
		{
			StringWriter stringWriter = new StringWriter();
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
			xmlTextWriter.WriteStartElement(ELEMENT_NAME);
			foreach (Component component in Components)
			{
				xmlTextWriter.WriteStartElement(COMPONENT_ELEMENT_NAME);
				xmlTextWriter.WriteAttributeString(ID_ATTRIBUTE_NAME, component.Id);
				xmlTextWriter.WriteAttributeString(VERSION_ATTRIBUTE_NAME, component.Version ?? string.Empty);
				xmlTextWriter.WriteEndElement();
			}
			xmlTextWriter.WriteEndElement();
			return stringWriter.GetStringBuilder().ToString();
		}
	}
}
