/*
 * Identifies a data handler by a Guid that protobuf-net serializes as field 1, with equality and
 * hashing based only on that Guid.
 */
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    [ProtoContract]
    public class DataHandlerIdentifier : IEquatable<DataHandlerIdentifier>
    {
        [ProtoMember(1)]
        private readonly Guid _identifier;

        public Guid Identifier
        {
            get
            {
                return _identifier;
            }
        }

        /// <summary>
        /// Needed so protobuf-net can construct the object before it fills in _identifier.
        /// </summary>
        private DataHandlerIdentifier()
        {
        }

        public DataHandlerIdentifier(Guid identifier)
        {
            _identifier = identifier;
        }

        public bool Equals(DataHandlerIdentifier other)
        {
            // Null, or any object that is not a DataHandlerIdentifier, compares unequal.
            return other != null && other._identifier.Equals(_identifier);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DataHandlerIdentifier);
        }

        public override int GetHashCode()
        {
            return _identifier.GetHashCode();
        }
    }
}
