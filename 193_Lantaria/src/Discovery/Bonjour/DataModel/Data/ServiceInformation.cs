/*
 * Holds a priority, a weight, a port and a target host name. It serializes them in that fixed
 * order: three unsigned 16-bit values followed by the host name's own encoding. ReadFromStream
 * mirrors WriteToStream field by field, so the two must change together, and GetDataSize adds the
 * same four parts. Equality compares all four fields.
 */
using System;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public class ServiceInformation : ISerializableToStream, IEquatable<ServiceInformation>
    {
        public ushort Priority { get; private set; }

        public ushort Weight { get; private set; }

        public ushort Port { get; private set; }

        public HostName CanonicalTargetHostName { get; private set; }

        public ServiceInformation( ushort priority, ushort weight, ushort port, HostName canonicalTargetHostName )
        {
            Priority = priority;
            Weight = weight;
            Port = port;
            CanonicalTargetHostName = canonicalTargetHostName;
        }

        /// <summary>
        /// Reads all four fields through ReadFromStream. The host name is built by its own
        /// deserializing constructor, which consumes its bytes right after the port.
        /// </summary>
        public ServiceInformation( IStreamDeserializer serializer )
        {
            ReadFromStream( serializer );
        }

        public void WriteToStream( IStreamSerializer serializer )
        {
            serializer.Write( Priority );
            serializer.Write( Weight );
            serializer.Write( Port );
            // A null CanonicalTargetHostName throws here and in GetDataSize, because both call it
            // directly; Equals and GetHashCode accept null.
            CanonicalTargetHostName.WriteToStream( serializer );
        }

        public void ReadFromStream( IStreamDeserializer serializer )
        {
            Priority = serializer.ReadUShort();
            Weight = serializer.ReadUShort();
            Port = serializer.ReadUShort();
            CanonicalTargetHostName = new HostName( serializer );
        }

        public ushort GetDataSize( ISerializationSize serializer )
        {
            // The three ushort sizes plus the host name's size, narrowed to ushort. For example,
            // if the serializer reports 2 bytes per ushort and the name takes 10 bytes, the result
            // is 2+2+2+10 = 16.
            return (ushort)( serializer.GetDataSizeOf( Priority ) + serializer.GetDataSizeOf( Weight ) +
                             serializer.GetDataSizeOf( Port ) + CanonicalTargetHostName.GetDataSize( serializer ) );
        }

        public override bool Equals( object obj )
        {
            if( obj == null )
            {
                return false;
            }
            if( ReferenceEquals( this, obj ) )
            {
                return true;
            }
            if( obj.GetType() != GetType() )
            {
                return false;
            }
            return Equals( (ServiceInformation)obj );
        }

        public bool Equals( ServiceInformation other )
        {
            if( other == null )
            {
                return false;
            }
            if( ReferenceEquals( this, other ) )
            {
                return true;
            }
            return Priority == other.Priority && Weight == other.Weight && Port == other.Port && Equals( CanonicalTargetHostName, other.CanonicalTargetHostName );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 before XOR-ing in the next field, so the order
                // Priority, Weight, Port, host name changes the result. Overflow wraps inside
                // unchecked.
                var hashCode = Priority.GetHashCode();
                hashCode = ( hashCode*397 ) ^ Weight.GetHashCode();
                hashCode = ( hashCode*397 ) ^ Port.GetHashCode();
                hashCode = ( hashCode*397 ) ^ ( CanonicalTargetHostName != null ? CanonicalTargetHostName.GetHashCode() : 0 );
                return hashCode;
            }
        }

        public override string ToString()
        {
            // Lists the host name first and Priority last, the reverse of the serialized order.
            return string.Format( "[{0}, Port={1}, Weight={2}, Priority={3}]", CanonicalTargetHostName, Port, Weight, Priority );
        }
    }
}
