/*
 * Identifies a service property by a Guid, the only member protobuf carries, and looks up its
 * display name from resources. Equality and hashing rest on the Guid alone, so descriptors with
 * the same Guid match as set or dictionary keys, and the explicit cast yields that Guid.
 */
using System.Runtime.Serialization;

using ch.AlraBex.Lantaria.Resources;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Data
{
    [DataContract]
    [ProtoContract(SkipConstructor = true)]
    public sealed class ServicePropertyDescriptor : IEquatable<ServicePropertyDescriptor>
    {

        public const string RESOURCES_KEY = "srvPropDesc";

        [ProtoMember(1)]
        public Guid Identifier { get; private set; }

        /// <summary>
        /// Looked up on every read from the resources key, Guid and name key, so ToString shows
        /// this text, not the Guid.
        /// </summary>
        public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCES_KEY, Identifier, GlobalResourcesKeys.NAME));

        public ServicePropertyDescriptor(Guid identifier)
        {
            Identifier = identifier;
        }

        public bool Equals(ServicePropertyDescriptor? other)
        {
            // A null other gives false.
            return other?.Identifier.Equals(Identifier) ?? false;
        }

        public override bool Equals(object? obj)
        {
            return obj is ServicePropertyDescriptor descriptor && Equals(descriptor);
        }

        public override int GetHashCode()
        {
            return Identifier.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public static explicit operator Guid(ServicePropertyDescriptor property) => property.Identifier;
    }
}
