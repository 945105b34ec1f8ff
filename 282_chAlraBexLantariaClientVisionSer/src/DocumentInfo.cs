/*
 * Describes one document by Guid, name and type system name. SkipConstructor lets protobuf-net
 * create it without running any constructor, which is why it has no parameterless one.
 * AsReferenceDefault writes a repeated instance once and restores it as a shared object.
 */
using System;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract(AsReferenceDefault = true, SkipConstructor = true)]
    [DataContract]
    public class DocumentInfo
    {
        [ProtoBuf.ProtoMember(1)]
        public Guid Id { get; private set; }

        [ProtoBuf.ProtoMember(2)]
        public string Name { get; private set; }

        [ProtoBuf.ProtoMember(3)]
        public string TypeSystemName { get; private set; }

        public DocumentInfo(Guid id, string name, string typeSystemName)
        {
            Id = id;
            Name = name;
            TypeSystemName = typeSystemName;
        }
    }
}
