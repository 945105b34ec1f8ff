/*
 * Reads an IPv6 address as exactly sixteen raw bytes, which is what GetAddressBytes yields for
 * such an address when the base class writes it.
 */
using System.Net;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public class InternetProtocolAddressV6 : InternetProtocolAddress
    {
        public InternetProtocolAddressV6( IPAddress address ) : base( address ) { }
        public InternetProtocolAddressV6( IStreamDeserializer serializer ) : base( serializer ) { }

        public override void ReadFromStream( IStreamDeserializer serializer )
        {
            Address = new IPAddress( serializer.ReadBytes( 16 ) );
        }
    }
}
