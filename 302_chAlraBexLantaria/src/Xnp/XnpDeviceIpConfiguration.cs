using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class XnpDeviceIpConfiguration
	{
		public enum InterfaceMode
		{
			Disabled,
			Dhcp,
			Static,
			BmcDhcp,
			BmcFallback
		}

		public enum EthernetConnectorPosition
		{
			Undefined,
			Front,
			Rear
		}

		public enum EthernetConnectorAvailability
		{
			No,
			Optional,
			Mandatory
		}

		public class Interface
		{
			public string Name { get; }

			public InterfaceMode Mode { get; }

			public EthernetConnectorPosition EthernetConnectorPosition { get; }

			public EthernetConnectorAvailability EthernetConnectorAvailability { get; }

			public string Address { get; }

			public string NetMask { get; }

			public string Gateway { get; }

			public Interface(string name, InterfaceMode mode, EthernetConnectorPosition ethernetConnectorPosition, EthernetConnectorAvailability ethernetConnectorAvailability, string address, string netMask, string gateway)
			{
				Name = name;
				Mode = mode;
				EthernetConnectorPosition = ethernetConnectorPosition;
				EthernetConnectorAvailability = ethernetConnectorAvailability;
				Address = address;
				NetMask = netMask;
				Gateway = gateway;
			}
		}

		private const string ELEMENT_NAME = "IpConfiguration";
		private const string FROM_ATTRIBUTE_NAME = "From";
		private const string TO_ATTRIBUTE_NAME = "To";
		private const string INTERFACE_ELEMENT_NAME = "Interface";
		private const string NAME_ATTRIBUTE_NAME = "Name";
		private const string MODE_ATTRIBUTE_NAME = "Mode";
		private const string POSITION_ATTRIBUTE_NAME = "EthernetConnectorPosition";
		private const string AVAILABILITY_ATTRIBUTE_NAME = "EthernetConnectorAvailability";
		private const string ADDRESS_ATTRIBUTE_NAME = "Address";
		private const string NETMASK_ATTRIBUTE_NAME = "NetMask";
		private const string GATEWAY_ATTRIBUTE_NAME = "Gateway";

		public string From { get; private set; }

		public string To { get; private set; }

		public List<Interface> Interfaces { get; } = new List<Interface>();

		public static bool TryParse(string value, out XnpDeviceIpConfiguration configuration)
		{
			configuration = null;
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
				XnpDeviceIpConfiguration result = new XnpDeviceIpConfiguration
				{
					From = xmlDocument.DocumentElement.GetAttribute(FROM_ATTRIBUTE_NAME),
					To = xmlDocument.DocumentElement.GetAttribute(TO_ATTRIBUTE_NAME)
				};
				foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
				{
					if (node is XmlElement element && element.Name == INTERFACE_ELEMENT_NAME)
					{
						if (!Enum.TryParse(element.GetAttribute(MODE_ATTRIBUTE_NAME), out InterfaceMode mode))
						{
							return false;
						}
						Enum.TryParse(element.GetAttribute(POSITION_ATTRIBUTE_NAME), out EthernetConnectorPosition position);
						Enum.TryParse(element.GetAttribute(AVAILABILITY_ATTRIBUTE_NAME), out EthernetConnectorAvailability availability);
						result.Interfaces.Add(new Interface(element.GetAttribute(NAME_ATTRIBUTE_NAME), mode, position, availability, element.GetAttribute(ADDRESS_ATTRIBUTE_NAME), element.GetAttribute(NETMASK_ATTRIBUTE_NAME), element.GetAttribute(GATEWAY_ATTRIBUTE_NAME)));
					}
				}
				configuration = result;
				return true;
			}
			catch (XmlException)
			{
				return false;
			}
		}

		public string ToXmlString(string from, string to)
		{
			StringWriter stringWriter = new StringWriter();
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
			xmlTextWriter.WriteStartElement(ELEMENT_NAME);
			xmlTextWriter.WriteAttributeString(FROM_ATTRIBUTE_NAME, from);
			xmlTextWriter.WriteAttributeString(TO_ATTRIBUTE_NAME, to);
			foreach (Interface @interface in Interfaces)
			{
				xmlTextWriter.WriteStartElement(INTERFACE_ELEMENT_NAME);
				xmlTextWriter.WriteAttributeString(NAME_ATTRIBUTE_NAME, @interface.Name ?? string.Empty);
				xmlTextWriter.WriteAttributeString(MODE_ATTRIBUTE_NAME, @interface.Mode.ToString());
				xmlTextWriter.WriteAttributeString(POSITION_ATTRIBUTE_NAME, @interface.EthernetConnectorPosition.ToString());
				xmlTextWriter.WriteAttributeString(AVAILABILITY_ATTRIBUTE_NAME, @interface.EthernetConnectorAvailability.ToString());
				xmlTextWriter.WriteAttributeString(ADDRESS_ATTRIBUTE_NAME, @interface.Address ?? string.Empty);
				xmlTextWriter.WriteAttributeString(NETMASK_ATTRIBUTE_NAME, @interface.NetMask ?? string.Empty);
				xmlTextWriter.WriteAttributeString(GATEWAY_ATTRIBUTE_NAME, @interface.Gateway ?? string.Empty);
				xmlTextWriter.WriteEndElement();
			}
			xmlTextWriter.WriteEndElement();
			return stringWriter.GetStringBuilder().ToString();
		}
	}
}
