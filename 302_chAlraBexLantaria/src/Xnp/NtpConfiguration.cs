/*
 * Holds a list of NTP server addresses and converts it to and from an NtpConfiguration XML element
 * whose Server attribute is a semicolon-separated list. Parsing keeps only entries that parse as
 * IP addresses. The string form pads the list with empty slots up to three unless padding is
 * turned off or the local-sync flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Xml;

namespace ch.AlraBex.Lantaria.Xnp
{
    public class NtpConfiguration
    {
        private const string NTP_CONFIGURATION_ELEMENT_NAME = "NtpConfiguration";
        
        private const string SERVER_ATTRIBUTE_NAME = "Server";
        
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(NtpConfiguration));

        /// <summary>
        /// When true, NtpIpAddressesString never pads and drops null entries. Only the two-argument
        /// constructors set it; the single-string constructor leaves it false.
        /// </summary>
        private readonly bool _useLocalSyncNtpAddress;

        private bool IsFull => NtpIpAddresses != null;
        
        public IEnumerable<IPAddress> NtpIpAddresses { get; }
        
        public NtpConfiguration(IEnumerable<IPAddress> ipAddresses, bool useLocalNtpAddress)
        {
            // The sequence is stored as given and may contain nulls, which NtpIpAddressesString
            // either skips or writes as empty slots.
            NtpIpAddresses = ipAddresses;
            _useLocalSyncNtpAddress = useLocalNtpAddress;
        }

        public NtpConfiguration(string server, bool useLocalNtpAddress) : this(server)
        {
            _useLocalSyncNtpAddress = useLocalNtpAddress;
        }

        public NtpConfiguration(string server)
        {
            // A null server string gives an empty list; each part is tried separately.
            var ntpServerValues = server?.Split(';') ?? Array.Empty<string>();
            NtpIpAddresses = new List<IPAddress>();
            
            if (! string.IsNullOrEmpty(server))
            {
                foreach (var ipAddress in ntpServerValues)
                {
                    if (IPAddress.TryParse(ipAddress, out IPAddress ipAddressValue))
                    {
                        try
                        {
                            // Append returns a new sequence each time, so after any match the
                            // property holds a chained enumerable rather than the list created
                            // above.
                            NtpIpAddresses = NtpIpAddresses.Append(ipAddressValue);
                        }
                        catch (Exception exception)
                        {
                            _logger.Error(exception);
                        }
                    }
                }
            }
        }

        public static bool TryParse(string value, out NtpConfiguration ntpConfiguration )
        {
            XmlReader reader;
            try
            {
                reader = new XmlTextReader(new StringReader(value)) { DtdProcessing = DtdProcessing.Prohibit };
                // Only the first node read is checked, so the NtpConfiguration element must be the
                // very first node, with no declaration before it.
                if (reader.Read())
                {
                    return TryParse(reader, out ntpConfiguration);
                }
            }
            catch (Exception exception)
            {
                // Any reader or parse exception is logged and turned into a false result.
                _logger.Error(exception);
            }
            
            ntpConfiguration = null;
            return false;
        }

        public static bool TryParse(XmlReader reader, out NtpConfiguration ntpConfiguration)
        {
            // The element must carry exactly one attribute, and it is then read as Server.
            if (reader.Name == "NtpConfiguration"
                && reader.NodeType == XmlNodeType.Element
                && reader.AttributeCount == 1) 
            {
                ntpConfiguration = new NtpConfiguration(reader.GetAttribute("Server"));
                // The string constructor always assigns a non-null sequence, so this is true
                // whenever the element check above passes, even when no address parsed.
                return ntpConfiguration.IsFull;
            }

            ntpConfiguration = null;
            return false;
        }

        public string ToXmlString()
        {
            StringWriter stringWriter = new StringWriter();
            XmlWriter writer = new XmlTextWriter(stringWriter);
            // The single element is written to the StringWriter, and its accumulated text is
            // returned.
            WriteConfiguration(writer);

            return stringWriter.GetStringBuilder().ToString();
        }

        public void WriteConfiguration(XmlWriter writer)
        {
            writer.WriteStartElement("NtpConfiguration");
            // Passes false, so the written attribute is padded unless the local-sync flag is set.
            writer.WriteAttributeString("Server", NtpIpAddressesString(false));
            writer.WriteEndElement();
        }

        public string NtpIpAddressesString(bool removeExtraSeparator)
        {
            if (removeExtraSeparator || _useLocalSyncNtpAddress)
            {
                // In this mode nulls are dropped and no padding is added, so two addresses give
                // "a;b".
                return string.Join(";", NtpIpAddresses.Where(x => x != null).Select(x => x.ToString()));
            }

            // Counts the empty slots needed to reach three. More than three addresses, or none,
            // fall into the default case.
            int nbNull = 3 - NtpIpAddresses.Count();
            var ipAddressesString = string.Join(";", NtpIpAddresses.Select( x => (x == null) ? string.Empty : x.ToString()).OrderByDescending(x => x));

            switch (nbNull)
            {    
                case 0:
                    return ipAddressesString;
                case 1:
                    return ipAddressesString + ';';
                case 2:
                    return ipAddressesString + ";;";
                default:
                    _logger.Error("Unsupported number of ntp ip addresses : '" + ipAddressesString + "'");
                    // Return 2 separator default.
                    return ";;";
            }
        }
    }
}
