/*
 * Reads an IPv4 address as exactly four raw bytes, which matches the four bytes the base class
 * writes from GetAddressBytes.
 */
using System.Net;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public class InternetProtocolAddressV4: InternetProtocolAddress
    {
        public InternetProtocolAddressV4( IPAddress address ) : base( address ) { }
        public InternetProtocolAddressV4( IStreamDeserializer serializer ) : base( serializer ) { }

        public override void ReadFromStream( IStreamDeserializer serializer )
        {
            var addressBytes = serializer.ReadBytes( 4 );
            Address = new IPAddress( addressBytes );
        }
    }
}
