/*
 * Represents the device's time-synchronization mode (NTP, PTP, sync to a RedBox, or disabled)
 * together with the NTP or PTP settings when the mode needs them. It converts this to and from a
 * TimeSyncMode XML element. Each constructor sets the mode and leaves null the settings that do
 * not belong to it. TryParse offers the element's first child to the NTP parser, then the PTP
 * parser, then the RedBox check. ToXmlString writes the matching child, or no child for Disabled.
 */
using System;
using System.IO;
using System.Xml;

namespace ch.AlraBex.Lantaria.Xnp;

public class TimeSynchronizationConfiguration
{
	private const string TIME_SYNCHRONIZATION_CONFIGURATION_ELEMENT_NAME = "TimeSyncMode";

	private const string REDBOX_CONFIGURATION_ELEMENT_NAME = "EnableSynchToRedBox";

	private const string REDBOX_CONFIGURATION_ENABLE_ATTRIBUTE_NAME = "Enable";

	private const string REDBOX_CONFIGURATION_ENABLE_ATTRIBUTE_VALUE = "Y";

	private const int NUMBER_OF_REDBOX_CONFIGURATION_ATTRIBUTES = 1;

	private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Xnp");

	private TimeSynchronizationMode _serverType;

	private NtpConfiguration _ntpConfiguration;

	private PtpConfiguration _ptpConfiguration;

	public NtpConfiguration NtpConfiguration => _ntpConfiguration;

	public PtpConfiguration PtpConfiguration => _ptpConfiguration;

	public TimeSynchronizationMode ServerType => _serverType;

	public TimeSynchronizationConfiguration(TimeSynchronizationMode timeSynchronizationMode)
	{
		_serverType = timeSynchronizationMode;
		_ntpConfiguration = null;
		_ptpConfiguration = null;
	}

	public TimeSynchronizationConfiguration(NtpConfiguration ntpConfiguration)
	{
		_serverType = TimeSynchronizationMode.Ntp;
		_ntpConfiguration = ntpConfiguration;
		_ptpConfiguration = null;
	}

	public TimeSynchronizationConfiguration(PtpConfiguration ptpConfiguration)
	{
		_serverType = TimeSynchronizationMode.Ptp;
		_ptpConfiguration = ptpConfiguration;
		_ntpConfiguration = null;
	}

	public static bool TryParse(string value, out TimeSynchronizationConfiguration timeSynchronizationConfiguration)
	{
		try
		{
			XmlTextReader xmlTextReader = new XmlTextReader(new StringReader(value));
			// With DTD processing prohibited, a document that contains a DTD makes the reader
			// throw XmlException, which the catch below logs and turns into a false result.
			xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
			// The second Read moves onto the first child, and that child alone decides the mode; a
			// self-closing TimeSyncMode element has no child and means Disabled.
			if (xmlTextReader.Read() && xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.Name == "TimeSyncMode" && (xmlTextReader.IsEmptyElement || xmlTextReader.Read()))
			{
				if (NtpConfiguration.TryParse(xmlTextReader, out var ntpConfiguration))
				{
					timeSynchronizationConfiguration = new TimeSynchronizationConfiguration(ntpConfiguration);
				}
				else if (PtpConfiguration.TryParse(xmlTextReader, out var ptpConfiguration))
				{
					timeSynchronizationConfiguration = new TimeSynchronizationConfiguration(ptpConfiguration);
				}
				else if (TryParseRedboxSynchronizationConfiguration(xmlTextReader))
				{
					timeSynchronizationConfiguration = new TimeSynchronizationConfiguration(TimeSynchronizationMode.Redbox);
				}
				else
				{
					// A first child that none of the three parsers accepts ends up here and the
					// call still returns true with mode Disabled. This covers whitespace text
					// before the child and a PtpConfiguration whose Domain is not an integer.
					timeSynchronizationConfiguration = new TimeSynchronizationConfiguration(TimeSynchronizationMode.Disabled);
				}
				return true;
			}
		}
		catch (Exception ex)
		{
			// Exceptions from the sub-parsers also land here, such as an unknown PTP transport or
			// delay mechanism text, and they give false with a null result.
			_logger.Error(ex);
		}
		timeSynchronizationConfiguration = null;
		return false;
	}

	public string ToXmlString()
	{
		StringWriter stringWriter = new StringWriter();
		XmlWriter writer = new XmlTextWriter(stringWriter);
		writer.WriteStartElement("TimeSyncMode");
		switch (_serverType)
		{
		case TimeSynchronizationMode.Ntp:
			// A null NTP or PTP configuration writes an empty TimeSyncMode element, which TryParse
			// later reads back as Disabled.
			_ntpConfiguration?.WriteConfiguration(writer);
			break;
		case TimeSynchronizationMode.Ptp:
			_ptpConfiguration?.WriteConfiguration(writer);
			break;
		case TimeSynchronizationMode.Redbox:
			WriteRedboxSynchronizationConfiguration(writer);
			break;
		default:
			// Reached only for a mode value outside the four handled cases; Disabled writes no
			// child at all.
			throw new ArgumentOutOfRangeException();
		case TimeSynchronizationMode.Disabled:
			break;
		}
		writer.WriteEndElement();
		return stringWriter.GetStringBuilder().ToString();
	}

	private void WriteRedboxSynchronizationConfiguration(XmlWriter writer)
	{
		writer.WriteStartElement("EnableSynchToRedBox");
		writer.WriteAttributeString("Enable", "Y");
		writer.WriteEndElement();
	}

	private static bool TryParseRedboxSynchronizationConfiguration(XmlReader reader)
	{
		// The match is exact and case-sensitive. The element must carry only the Enable attribute,
		// with the value "Y" as WriteRedboxSynchronizationConfiguration writes it.
		return reader.Name == "EnableSynchToRedBox" && reader.NodeType == XmlNodeType.Element && reader.AttributeCount == 1 && reader.GetAttribute("Enable") == "Y";
	}
}
