/*
 * Reads only a record header (owner as SimpleName, type, class, flush flag, TTL) and stops at the
 * data-length field. ResourceGeneration can then pick a typed record that reads the rest.
 */
using System;

using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

public class GenericGenericResource : AbstractGenericResourceRecord<SimpleName, ISerializableToStream> {
    /// <summary>
    /// withData false keeps the data length and payload unread.
    /// </summary>
    public GenericGenericResource(IStreamDeserializer serializer) : base(serializer, false) { }

    public override IResource GetResourceWithNoTimeToLive() {
        throw new NotImplementedException();
    }

    protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null) {
        Data = new HostName(serializer);
    }

    protected override IName CreateOwner(string fullName) {
        return new SimpleName(fullName);
    }
}
