/*
 * Holds an ordered list of text lines as record data. Lines passed in as values are each limited
 * to 255 characters. Lines read from a stream come from ReadText, bounded by a size the caller
 * supplies. ReadFromStream always throws InvalidOperationException, so stream data must go through
 * the constructor that takes maxSize. Equality compares the comma-joined lines, and GetHashCode
 * folds in each line's hash in order.
 */
using System;
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Data
{
    public class Text: ISerializableToStreamWithVariableSize, IEquatable<Text>
    {
        private const int MAX_LINE_SIZE = 255;

        public List<string> Lines { get; }

        public Text( IEnumerable<string> lines )
        {
            Lines = new List<string>();

            // Checks each line while copying, so a too-long line stops construction partway
            // through, and a null line throws NullReferenceException.
            foreach( var line in lines )
            {
                if( line.Length > MAX_LINE_SIZE )
                {
                    throw new ArgumentException( "line is too long", "lines" );
                }

                Lines.Add( line );
            }
        }

        /// <summary>
        /// maxSize goes straight to ReadText as its limit, and lines read this way are not checked
        /// against MAX_LINE_SIZE.
        /// </summary>
        public Text( IStreamDeserializer serializer, ushort maxSize )
        {
            Lines = new List<string>( serializer.ReadText( maxSize ) );
        }

        public void WriteToStream( IStreamSerializer serializer )
        {
            serializer.Write( Lines );
        }

        public void ReadFromStream( IStreamDeserializer serializer )
        {
            throw new InvalidOperationException( "This shouldn't be called" );
        }

        public ushort GetDataSize( ISerializationSize serializer )
        {
            return serializer.GetDataSizeOf( Lines );
        }

        public override bool Equals( object obj )
        {
            return Equals( obj as Text );
        }

        public bool Equals( Text other )
        {
            if( ReferenceEquals( null, other ) )
            {
                return false;
            }
            if( ReferenceEquals( this, other ) )
            {
                return true;
            }

            // Compares the ToString forms, so line order matters: [a, b] gives "a,b" and [b, a]
            // gives "b,a".
            return Equals( ToString(), other.ToString() );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The seed 19 and multiplier 31 make the hash depend on line order; an empty list
                // hashes to 19.
                var hash = 19;
                foreach( var line in Lines )
                {
                    hash = hash*31 + line.GetHashCode();
                }
                return hash;
            }
        }

        public static bool operator ==( Text left, Text right )
        {
            // Static object.Equals handles a null on either side and otherwise calls the
            // overridden Equals.
            return Equals( left, right );
        }

        public static bool operator !=( Text left, Text right )
        {
            return !Equals( left, right );
        }

        public override string ToString()
        {
            return String.Join( ",", Lines );
        }
    }
}
