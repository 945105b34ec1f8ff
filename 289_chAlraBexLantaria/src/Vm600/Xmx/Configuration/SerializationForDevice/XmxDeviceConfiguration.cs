using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;

public static class XmxDeviceConfiguration
{
	public const string SCHEMA_NAMESPACE = "ch.AlraBex.Lantaria.Vm600.Xmx.Configuration";

	private const string ROOT_ELEMENT = "XMX_CONFIG";
	private const string CONFIG_ID_ELEMENT = "ConfigId";
	private const string SERIAL_NUMBER_ELEMENT = "SerialNumber";
	private const string CYMEDOR_ELEMENT = "CYMEDOR_CONFIG";

	public static void WriteForDevice(XmxDevice card, Stream stream, bool writeCymeDorConfiguration, int? configurationId = null)
	{
		XNamespace ns = SCHEMA_NAMESPACE;
		var root = new XElement(ns + ROOT_ELEMENT,
			new XElement(ns + CONFIG_ID_ELEMENT, configurationId ?? 0),
			new XElement(ns + SERIAL_NUMBER_ELEMENT, card.SerialNumber));
		if (writeCymeDorConfiguration)
		{
			root.Add(new XElement(ns + CYMEDOR_ELEMENT, XElement.Parse(WriteForCymeDor(card))));
		}
		using var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(true), CloseOutput = false, Indent = true });
		new XDocument(root).Save(writer);
	}

	public static bool Validate(XmlReader reader, out IList<XmlSchemaException> errors)
	{
		errors = new List<XmlSchemaException>();
		try
		{
			var document = XDocument.Load(reader, LoadOptions.SetLineInfo);
			XNamespace ns = SCHEMA_NAMESPACE;
			if (document.Root == null || document.Root.Name != ns + ROOT_ELEMENT)
			{
				errors.Add(new XmlSchemaException($"The root element must be '{ROOT_ELEMENT}'."));
			}
			else if (document.Root.Element(ns + CONFIG_ID_ELEMENT) == null || !int.TryParse(document.Root.Element(ns + CONFIG_ID_ELEMENT).Value, out _))
			{
				errors.Add(new XmlSchemaException($"The element '{CONFIG_ID_ELEMENT}' must hold a decimal integer."));
			}
		}
		catch (XmlException exception)
		{
			errors.Add(new XmlSchemaException(exception.Message, exception, exception.LineNumber, exception.LinePosition));
		}
		return errors.Count == 0;
	}

	public static string WriteForCymeDor(XmxDevice card)
	{
		var rack = card.Rack;
		var toWrite = new DeviceConfigurationContainer
		{
			Device = card,
			RackInfo = rack == null ? null : new DeviceRackInfo
			{
				Name = rack.Name,
				PhysicalLocation = rack.PhysicalLocation,
				RackType = rack.RackType,
				Description = rack.Description,
			}
		};
		using var stream = new MemoryStream();
		ConfigurationPersistanceManager.Instance.Save(stream, toWrite, true);
		stream.Position = 0;
		using var streamReader = new StreamReader(stream);
		return streamReader.ReadToEnd();
	}
}
