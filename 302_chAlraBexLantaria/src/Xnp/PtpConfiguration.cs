/*
 * Holds one PTP time-synchronization setting as immutable values: domain, transport, delay
 * mechanism and offset compensation. It also maps that setting to and from an XML element that
 * carries those values in four attributes. TryParse reads from an XmlReader already positioned on
 * the element. WriteConfiguration writes the same element and attribute names back, so its output
 * passes the parser's four-attribute check. Transport and delay mechanism text goes through the
 * extension classes' FromDeviceValue and ToDeviceValue.
 */
using System.IO;
using System.Xml;

namespace ch.AlraBex.Lantaria.Xnp;

public class PtpConfiguration
{
	private const string PTP_CONFIGURATION_ELEMENT_NAME = "PtpConfiguration";

	private const string DOMAIN_ATTRIBUTE_NAME = "Domain";

	private const string TRANSPORT_ATTRIBUTE_NAME = "Transport";

	private const string DELAY_MECHANISM_ATTRIBUTE_NAME = "DelayMechanism";

	private const string OFFSET_COMPENSATION_ATTRIBUTE_NAME = "Compensation";

	private const int NUMBER_OF_PTP_ATTRIBUTES = 4;

	private readonly decimal _domain;

	private readonly TimeSynchronizationTransport _transport;

	private readonly TimeSynchronizationDelayMechanism _delayMechanism;

	private readonly decimal _offsetCompensation;

	private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Xnp");

	public decimal Domain => _domain;

	public TimeSynchronizationTransport Transport => _transport;

	public TimeSynchronizationDelayMechanism DelayMechanism => _delayMechanism;

	public decimal OffsetCompensation => _offsetCompensation;

	public PtpConfiguration(decimal domain, TimeSynchronizationTransport transport, TimeSynchronizationDelayMechanism delayMechanism, decimal offsetCompensation)
	{
		_domain = domain;
		_transport = transport;
		_delayMechanism = delayMechanism;
		_offsetCompensation = offsetCompensation;
	}

	public static bool TryParse(XmlReader reader, out PtpConfiguration ptpConfiguration)
	{
		// The reader must already sit on the element. An extra or missing attribute, even an
		// unrelated one, rejects it before any attribute is read.
		if (!(reader.Name == "PtpConfiguration") || reader.NodeType != XmlNodeType.Element || reader.AttributeCount != 4)
		{
			ptpConfiguration = null;
			return false;
		}
		// int.TryParse leaves 0 when Domain is missing or not an integer, and the int is widened
		// to decimal for the constructor; a text such as "1.5" fails here.
		bool flag = int.TryParse(reader.GetAttribute("Domain"), out var result);
		TimeSynchronizationTransport transport = TimeSynchronizationTransport.Ethernet;
		bool flag2 = false;
		string attribute = reader.GetAttribute("Transport");
		if (attribute != null)
		{
			// An unrecognized transport text throws ArgumentOutOfRangeException out of TryParse
			// instead of making it return false.
			transport = TimeSynchronizationTransportExtension.FromDeviceValue(attribute);
			flag2 = true;
		}
		TimeSynchronizationDelayMechanism delayMechanism = TimeSynchronizationDelayMechanism.P2P;
		bool flag3 = false;
		string attribute2 = reader.GetAttribute("DelayMechanism");
		if (attribute2 != null)
		{
			delayMechanism = TimeSynchronizationDelayMechanismExtension.FromDeviceValue(attribute2);
			flag3 = true;
		}
		bool flag4 = int.TryParse(reader.GetAttribute("Compensation"), out var result2);
		// The object is built and handed out even when an attribute failed, holding 0, Ethernet or
		// P2P for the failed fields, so callers must check the returned flag.
		ptpConfiguration = new PtpConfiguration(result, transport, delayMechanism, result2);
		return flag && flag2 && flag3 && flag4;
	}

	public string ToXmlString()
	{
		// Only the element is written, with no WriteStartDocument call, so the result has no XML
		// declaration.
		StringWriter stringWriter = new StringWriter();
		XmlWriter writer = new XmlTextWriter(stringWriter);
		WriteConfiguration(writer);
		return stringWriter.GetStringBuilder().ToString();
	}

	public void WriteConfiguration(XmlWriter writer)
	{
		writer.WriteStartElement("PtpConfiguration");
		writer.WriteAttributeString("Domain", _domain);
		writer.WriteAttributeString("Transport", _transport.ToDeviceValue());
		writer.WriteAttributeString("DelayMechanism", _delayMechanism.ToDeviceValue());
		writer.WriteAttributeString("Compensation", _offsetCompensation);
		writer.WriteEndElement();
	}
}
