/*
 * Holds the parts of an authority statement: a primary name-server host name, an administrator
 * mailbox, a 32-bit serial and three time intervals. WriteToStream and ReadFromStream handle them
 * in the same order. The two names go first, each through its own serialization, then the serial,
 * then Refresh, Retry and Expire. GetDataSize adds the sizes of the same six parts, and Equals
 * compares all of them.
 */
using System;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public class StatementOfAuthority: ISerializableToStream, IEquatable<StatementOfAuthority>
    {
        public HostName PrimaryNameServerHostName { get; private set; }

        public MailBox AdministratorMailbox { get; private set; }

        /// <summary>
        /// Unsigned 32-bit value. GetHashCode casts it to int, so values above int.MaxValue become
        /// negative there without affecting equality.
        /// </summary>
        public uint Serial { get; private set; }

        /// <summary>
        /// Refresh, Retry and Expire are written with the serializer's TimeSpan overload of Write
        /// and read back with ReadSeconds, so both sides must agree on the unit.
        /// </summary>
        public TimeSpan Refresh { get; private set; }

        public TimeSpan Retry { get; private set; }

        public TimeSpan Expire { get; private set; }

        /// <summary>
        /// Stores the given references with no validation, so a null host name or mailbox only
        /// fails later, when writing or sizing.
        /// </summary>
        public StatementOfAuthority( HostName primaryNameServerHostName, MailBox administratorMailbox, uint serial, TimeSpan refresh, TimeSpan retry, TimeSpan expire )
        {
            PrimaryNameServerHostName = primaryNameServerHostName;
            AdministratorMailbox = administratorMailbox;
            Serial = serial;
            Refresh = refresh;
            Retry = retry;
            Expire = expire;
        }

        public StatementOfAuthority( IStreamDeserializer serializer )
        {
            ReadFromStream( serializer );
        }

        public void WriteToStream( IStreamSerializer serializer )
        {
            PrimaryNameServerHostName.WriteToStream( serializer );
            AdministratorMailbox.WriteToStream( serializer );
            serializer.Write( Serial );
            serializer.Write( Refresh );
            serializer.Write( Retry );
            serializer.Write( Expire );
        }

        public void ReadFromStream( IStreamDeserializer serializer )
        {
            // Order matters: the host name and the mailbox are variable-length, so each must
            // consume exactly its own bytes before ReadUint reads the serial that follows.
            PrimaryNameServerHostName = new HostName( serializer );
            // The MailBox deserializing constructor checks the user-name length, so an over-long
            // user name in the stream makes this read throw.
            AdministratorMailbox = new MailBox( serializer );
            Serial = serializer.ReadUint();
            Refresh = serializer.ReadSeconds();
            Retry = serializer.ReadSeconds();
            Expire = serializer.ReadSeconds();
        }

        public ushort GetDataSize( ISerializationSize serializer )
        {
            return (ushort)( PrimaryNameServerHostName.GetDataSize( serializer ) + AdministratorMailbox.GetDataSize( serializer ) + serializer.GetDataSizeOf( Serial ) +
                             serializer.GetDataSizeOf( Refresh ) + serializer.GetDataSizeOf( Retry ) + serializer.GetDataSizeOf( Expire ) );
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
            return Equals( (StatementOfAuthority)obj );
        }

        public bool Equals( StatementOfAuthority other )
        {
            if( other == null )
            {
                return false;
            }
            if( ReferenceEquals( this, other ) )
            {
                return true;
            }
            // The name parts use static Equals, which treats two nulls as equal and otherwise
            // calls the instance Equals.
            return Equals( PrimaryNameServerHostName, other.PrimaryNameServerHostName) && Equals( AdministratorMailbox, other.AdministratorMailbox) && Serial == other.Serial && Refresh.Equals( other.Refresh )
                   && Retry.Equals( other.Retry ) && Expire.Equals( other.Expire );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds the six fields in declaration order with the multiply-by-397-and-XOR step;
                // a null name contributes 0.
                var hashCode = ( PrimaryNameServerHostName != null ? PrimaryNameServerHostName.GetHashCode() : 0 );
                hashCode = ( hashCode*397 ) ^ ( AdministratorMailbox != null ? AdministratorMailbox.GetHashCode() : 0 );
                hashCode = ( hashCode*397 ) ^ (int)Serial;
                hashCode = ( hashCode*397 ) ^ Refresh.GetHashCode();
                hashCode = ( hashCode*397 ) ^ Retry.GetHashCode();
                hashCode = ( hashCode*397 ) ^ Expire.GetHashCode();
                return hashCode;
            }
        }

        public override string ToString()
        {
            return string.Format( "[{0}, MAILBOX={1}, SERIAL={2}, REFRESH={3}, RETRY={4}, EXPIRE={5}]", PrimaryNameServerHostName, AdministratorMailbox, Serial, Refresh, Retry, Expire );
        }
    }
}
