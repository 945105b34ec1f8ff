using System;
using System.Net;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
    public class IpAddressSerializer : XmlValueSerializer<IPAddress>
    {
        public override IPAddress Parse(string xmlValue)
        {
            IPAddress result;
            // Text that cannot be parsed returns IPAddress.None instead of throwing, so bad values
            // cannot be told apart from that address.
            if (IPAddress.TryParse(xmlValue, out result))
            {
                return result;
            }
            return IPAddress.None;
        }

        public override string Export(IPAddress value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            return value.ToString();
        }
    }
}
