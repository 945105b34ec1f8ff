/*
 * Models a mailbox name as one user-name label followed by the labels of a domain name, built on
 * the AbstractName label handling. ToLabels flattens the pair into a single label list. FromLabels
 * splits a list back, taking the first label as the user name and the rest as the domain. Values
 * given directly or read from a stream are checked against the user-name limit and the base length
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public class MailBox: AbstractName, IEquatable<MailBox>
    {
        private const int MAX_USERNAME_LENGTH = 63;

        public string UserName { get; private set; }

        public DomainName DomainName { get; private set; }

        public MailBox( string userName, DomainName domainName )
            : base( new List<ILabel>() )
        {
            UserName = userName;
            DomainName = domainName;
            CheckData();
        }

        public MailBox( IStreamDeserializer serializer ) : base( serializer )
        {
            ReadFromStream( serializer );
            CheckData();
        }

        /// <summary>
        /// Unlike the other two constructors, this one calls no CheckData, so a name parsed from a
        /// full string is not length-checked here.
        /// </summary>
        public MailBox( string fullName ) : base( fullName ) { }

        public override IEnumerable<ILabel> ToLabels()
        {
            // The user name goes first so that FromLabels, which takes labels.First(), finds it in
            // the same place. For example, user "admin" with domain labels [example, com] gives
            // [admin, example, com].
            var labels = new List<ILabel> { new SimpleLabel( UserName ) };
            labels.AddRange( DomainName.ToLabels() );
            return labels;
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
            return Equals( (MailBox)obj );
        }

        public bool Equals( MailBox other )
        {
            if( other == null )
            {
                return false;
            }
            if( ReferenceEquals( this, other ) )
            {
                return true;
            }
            return string.Equals( UserName, other.UserName ) && Equals( DomainName, other.DomainName );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ( ( UserName != null ? UserName.GetHashCode() : 0 )*397 ) ^ ( DomainName != null ? DomainName.GetHashCode() : 0 );
            }
        }

        protected override void FromLabels( IEnumerable<ILabel> labels )
        {
            UserName = labels.First().ToString();
            // Skip(1) keeps all remaining labels, so a single-label list gives a domain built from
            // an empty sequence. An empty list makes First() throw InvalidOperationException.
            DomainName = new DomainName( labels.Skip( 1 ) );
        }

        private void CheckData()
        {
            if( UserName.Length > MAX_USERNAME_LENGTH )
            {
                throw new ArgumentException( "UserName should be less than " + MAX_USERNAME_LENGTH );
            }

            base.CheckMaxLength();
        }
    }
}
