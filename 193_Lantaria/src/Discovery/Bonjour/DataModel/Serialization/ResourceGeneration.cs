/*
 * Reads one resource record from a stream in two steps. A GenericGenericResource first reads the
 * header: owner, type, class, flush flag and TTL. The type then selects a typed record, which
 * takes that header and reads the data length and payload from where the header ended. Any type
 * not listed gives null and leaves the data length and payload unread in the stream. Each typed
 * constructor rebuilds the SimpleName owner as its own name type through CreateOwner.
 */
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization {
    public static class ResourceGeneration {
        public static IGenericResource<IName, ISerializableToStream>? GenerateResource(
            IStreamDeserializer serializer) {
            // The header is consumed here, so every branch below starts at the data-length field.
            var genericResource = new GenericGenericResource(serializer);

            switch (genericResource.InternetClassType) {
                // A and AAAA both create the address record; only the isIpV6 argument differs, and
                // it picks the IPv4 or IPv6 payload reader.
                case NetMulticastDNS.Messages.InternetClassType.A: {
                    return new InternetProtocolAddressGenericResourceRecord(genericResource.Owner,
                        genericResource.TimeToLive, genericResource.IsFlushResource, serializer, false);
                }

                case NetMulticastDNS.Messages.InternetClassType.NS: {
                    return new NameServerGenericResourceRecord(genericResource.Owner, genericResource.TimeToLive,
                        genericResource.IsFlushResource, serializer);
                }

                case NetMulticastDNS.Messages.InternetClassType.CNAME: {
                    return new CanonicalNameGenericResourceRecord(genericResource.Owner,
                        genericResource.TimeToLive, genericResource.IsFlushResource, serializer);
                }

                case NetMulticastDNS.Messages.InternetClassType.SOA: {
                    return new StatementOfAuthorityGenericResourceRecord(genericResource.Owner,
                        genericResource.TimeToLive, genericResource.IsFlushResource, serializer);
                }

                case NetMulticastDNS.Messages.InternetClassType.PTR: {
                    return new PointerGenericResourceRecord(genericResource.Owner, genericResource.TimeToLive,
                        genericResource.IsFlushResource, serializer);
                }

                case NetMulticastDNS.Messages.InternetClassType.HINFO: {
                    return new HostInformationGenericResourceRecord(genericResource.Owner,
                        genericResource.TimeToLive, genericResource.IsFlushResource, serializer);
                }

                case NetMulticastDNS.Messages.InternetClassType.MX: {
                    return new MailExchangeGenericResourceRecord(genericResource.Owner, genericResource.TimeToLive,
                        genericResource.IsFlushResource, serializer);
                }

                case NetMulticastDNS.Messages.InternetClassType.TXT: {
                    return new TextGenericResourceRecord(genericResource.Owner, genericResource.TimeToLive,
                        genericResource.IsFlushResource, serializer);
                }

                case NetMulticastDNS.Messages.InternetClassType.AAAA: {
                    return new InternetProtocolAddressGenericResourceRecord(genericResource.Owner,
                        genericResource.TimeToLive, genericResource.IsFlushResource, serializer, true);
                }

                case NetMulticastDNS.Messages.InternetClassType.SRV: {
                    return new ServiceInformationGenericResourceRecord(genericResource.Owner,
                        genericResource.TimeToLive, genericResource.IsFlushResource, serializer);
                }
            }

            return null;
        }
    }
}
