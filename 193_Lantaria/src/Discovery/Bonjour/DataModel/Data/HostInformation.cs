/*
 * Holds a CPU string and an operating-system string as record data, built either from values or
 * from a deserializer, and validated for length after both paths. WriteToStream emits each string
 * with a length prefix, and ReadFromStream reads the two strings back in the same order.
 * GetDataSize adds the serializer's size for each string so a caller can size the record before
 * writing. Equals and GetHashCode compare both strings by ordinal value.
 */
using System;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public class HostInformation: ISerializableToStream, IEquatable<HostInformation>
    {
        /// <summary>
        /// Limit on each string's character count: a string of exactly 255 characters passes
        /// CheckData, and only 256 or more throws.
        /// </summary>
        private const int MAX_LENGTH = 255;
        
        public string CpuType { get; private set; }

        public string OperatingSystemType { get; private set; }

        public HostInformation( string cpuType, string operatingSystemType )
        {
            CpuType = cpuType;
            OperatingSystemType = operatingSystemType;
            CheckData();
        }

        /// <summary>
        /// Reads both strings first and validates afterwards, so an over-long value in the stream
        /// makes construction throw ArgumentException.
        /// </summary>
        public HostInformation( IStreamDeserializer serializer )
        {
            ReadFromStream( serializer );
            CheckData();
        }

        public void WriteToStream( IStreamSerializer serializer )
        {
            serializer.WriteWithLength( CpuType );
            serializer.WriteWithLength( OperatingSystemType );
        }

        public void ReadFromStream( IStreamDeserializer serializer )
        {
            CpuType = serializer.ReadString();
            OperatingSystemType = serializer.ReadString();
        }

        /// <summary>
        /// Adds the two per-string sizes the serializer reports and narrows the int sum to ushort.
        /// </summary>
        public ushort GetDataSize( ISerializationSize serializer )
        {
            return (ushort)( serializer.GetDataSizeOf( CpuType ) + serializer.GetDataSizeOf( OperatingSystemType ) );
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
            return Equals( (HostInformation)obj );
        }

        public bool Equals( HostInformation other )
        {
            if( other == null )
            {
                return false;
            }
            if( ReferenceEquals( this, other ) )
            {
                return true;
            }
            return string.Equals( CpuType, other.CpuType ) && string.Equals( OperatingSystemType, other.OperatingSystemType );
        }

        public override int GetHashCode()
        {
            // The CPU hash is multiplied by 397 before the XOR, so a swapped pair such as (A, B)
            // and (B, A) usually hashes differently; a null string contributes 0.
            return ( ( CpuType != null ? CpuType.GetHashCode() : 0 )*397 ) ^ ( OperatingSystemType != null ? OperatingSystemType.GetHashCode() : 0 );
        }

        public override string ToString()
        {
            return string.Format( "[{0}, {1}]", CpuType, OperatingSystemType );
        }

        /// <summary>
        /// Runs after every constructor. It reads Length directly, so a null string raises
        /// NullReferenceException here rather than ArgumentException.
        /// </summary>
        private void CheckData()
        {
            if( CpuType.Length > MAX_LENGTH )
            {
                throw new ArgumentException( "CPU strings length should be less than " + MAX_LENGTH + " octets" );
            }
            if( OperatingSystemType.Length > MAX_LENGTH )
            {
                throw new ArgumentException( "OS strings length should be less than " + MAX_LENGTH + " octets" );
            }
        }
    }
}
