/*
 * Base class for an IP address carried as record data. Writing and sizing both use the raw bytes
 * from GetAddressBytes, while each subclass decides how many bytes ReadFromStream takes. The
 * deserializing constructor calls the abstract ReadFromStream, so the subclass override runs
 * before the subclass constructor body. Equality requires the same concrete type, the same IsIpV6
 * flag and equal addresses.
 */
using System;
using System.Net;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public abstract class InternetProtocolAddress : ISerializableToStream, IEquatable<InternetProtocolAddress>
    {
        /// <summary>
        /// Changed only through SetIpV, never by the constructors. It takes part in Equals and
        /// GetHashCode, so two objects with the same address but different flags are unequal.
        /// </summary>
        protected bool IsIpV6;

        public IPAddress Address { get; protected set; }

        protected InternetProtocolAddress( IPAddress address )
        {
            Address = address;
        }

        protected InternetProtocolAddress( IStreamDeserializer serializer )
        {
            ReadFromStream( serializer );
        }

        public void WriteToStream( IStreamSerializer serializer )
        {
            // The bytes are written with no length prefix, so the reading side must already know
            // the fixed size from the concrete subclass.
            serializer.Write( Address.GetAddressBytes() );
        }

        public ushort GetDataSize( ISerializationSize serializer )
        {
            return serializer.GetDataSizeOf( Address.GetAddressBytes() );
        }

        public abstract void ReadFromStream( IStreamDeserializer serializer );

        public void SetIpV( bool isIpV6 )
        {
            IsIpV6 = isIpV6;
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
            return Equals( (InternetProtocolAddress)obj );
        }

        public bool Equals( InternetProtocolAddress other )
        {
            if( other == null )
            {
                return false;
            }
            if( ReferenceEquals( this, other ) )
            {
                return true;
            }
            return IsIpV6.Equals( other.IsIpV6 ) && Equals( Address, other.Address );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = IsIpV6.GetHashCode();
                hashCode = ( hashCode*397 ) ^ ( Address != null ? Address.GetHashCode() : 0 );
                return hashCode;
            }
        }

        public override string ToString()
        {
            return Address.ToString();
        }
    }
}
