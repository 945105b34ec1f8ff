/*
 * Specializes the generic resource record for a host-name owner carrying HostInformation data.
 * Each constructor that passes a record type and class fixes them to HINFO and Internet. The
 * overrides supply what the generic base needs for this record kind: HostInformation data built
 * from a deserializer, and a HostName owner built from a full name.
 */
using System;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Data;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Names
{
    /// <summary>
    /// Record type of HINFO
    /// rfc1035, data properties
    /// </summary>
    public class HostInformationGenericResourceRecord : AbstractGenericResourceRecord<HostName, HostInformation>
    {
        public HostInformationGenericResourceRecord( HostName owner, TimeSpan timeToLive, HostInformation data, bool isFlushResource,
                                                     bool mustBeUnique = false )
            : base( owner, InternetClassType.HINFO, QClass.Internet, timeToLive, data, isFlushResource, mustBeUnique ) { }

        public HostInformationGenericResourceRecord( IStreamDeserializer serializer )
            : base( serializer, true ) { }

        public HostInformationGenericResourceRecord( IName owner, TimeSpan timeToLive, bool isFlushResource, IStreamDeserializer serializer )
            : base( owner, InternetClassType.HINFO, QClass.Internet, timeToLive, isFlushResource, serializer ) { }

        public override IResource GetResourceWithNoTimeToLive()
        {
            // Copies the owner, data and flush flag with a zero time-to-live, and always passes
            // false for mustBeUnique rather than any current value.
            return new HostInformationGenericResourceRecord(Owner,new TimeSpan( 0, 0, 0, 0 ), Data, IsFlushResource, false);
        }

        protected override void CreateDataFromSerializer( IStreamDeserializer serializer, object[] objects = null )
        {
            // Uses the validating HostInformation constructor, so over-long strings in a received
            // record make deserialization throw ArgumentException.
            Data = new HostInformation( serializer );
        }

        protected override IName CreateOwner( string fullName )
        {
            return new HostName( fullName );
        }
    }
}
