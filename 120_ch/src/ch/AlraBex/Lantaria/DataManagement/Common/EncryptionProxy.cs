/*
 * Turns a packed input stream into a readable in-memory stream. Decrypt reads a header masked with
 * XOR key material, unmasks it, and parses the attributes, the algorithm id and the key. It then
 * decrypts and/or decompresses the rest of the input through Pump and CompressionProxy.
 * CreateCryptoAlgorithm maps the header's algorithm id to a SymmetricAlgorithm instance. The
 * returned MemoryStream is rewound to position 0, and the static members keep no shared state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
   /// <summary>
   /// 
   /// Id  Algorithm
   /// 1	DES
   /// 2	AES
   /// 3	3DES
   /// 4	Rijndael (not to be used/trusted, shipped for legacy package compatibiltiy)
   /// 5	RC2   (not to be used/trusted, shipped for legacy package compatibiltiy)
   /// 6	LANTARIA05_PROPRIETARY_CRYPTO (LantariaCryptoAlgorithm)
   /// 
   /// Attributes
   ///      0x01	CompressionUsed
   ///      0x02	Encrypted
   /// </summary>
   internal class EncryptionProxy
   {
      static EncryptionProxy( )
      {
      }

      /// <summary>
      /// Decrypts the input stream
      /// </summary>
      /// <param name="pStream"></param>
      /// <returns></returns>
      public static Stream Decrypt( Stream pStream )
      {
         var reader = new BinaryReader( pStream );

         // The header length is a 16-bit count, so the masked header holds at most 65535 bytes.
         int nSegments = reader.ReadUInt16( );
         var data = new byte[ nSegments ];
         reader.Read( data, 0, nSegments );

         // A single byte gives the key-material length (0 to 255), and the same bytes later serve
         // as the IV.
         int offset = reader.ReadByte( );
         var fullKeyMaterial = new byte[ offset ];
         reader.Read( fullKeyMaterial, 0, fullKeyMaterial.Length );

         // Each header byte is XORed with the key material cycled by index. For example, with 3
         // key bytes and a 5-byte header, bytes 0 to 4 use key bytes 0, 1, 2, 0, 1. A zero key
         // length with a non-empty header throws DivideByZeroException.
         for ( var viLoop = 0; viLoop < nSegments; viLoop++ )
            data[ viLoop ] = ( byte )( data[ viLoop ] ^ fullKeyMaterial[ viLoop % offset ] );

         // From here on, reader.BaseStream sits just past the key material, so what remains in
         // pStream is the payload.
         var dataStream = new BinaryReader( new MemoryStream( data, false ) );
         byte attributes = 0;
         SymmetricAlgorithm algo = null;
         try
         {
            dataStream.ReadString( ); // Magic
            attributes = dataStream.ReadByte( ); //attributes
            byte nAlgoId = dataStream.ReadByte( );
            byte keyOffset = dataStream.ReadByte( );
            int nKeyLength = dataStream.ReadByte( );
            var bufferKey = new byte[ nKeyLength ];
            dataStream.Read( bufferKey, 0, nKeyLength );
            // When keyOffset is 64 or more, the key read from the header is replaced by nKeyLength
            // bytes of this assembly's public key, starting at keyOffset + 12. For example, offset
            // 64 and length 16 copy bytes 76 to 91, and BlockCopy throws if that range runs past
            // the key's end.
            if ( keyOffset >= 64 )
            {
                  byte[] publicLantariaKey = Assembly.GetExecutingAssembly( ).GetName( ).GetPublicKey( );
                  if ( publicLantariaKey is null ) throw new System.InvalidOperationException();
                  Buffer.BlockCopy( publicLantariaKey, keyOffset + 12, bufferKey, 0, nKeyLength );
            }
            else
            {
               dataStream.Read( bufferKey, 0, nKeyLength );
            }


            // The algorithm is created even for unencrypted payloads, so an id outside 1 to 6
            // throws NotSupportedException before the attribute check. For the standard
            // algorithms, the IV and Key setters reject lengths the algorithm doesn't support.
            algo = CreateCryptoAlgorithm( nAlgoId );
            algo.IV = fullKeyMaterial;
            algo.Key = bufferKey;
         }
         finally
         {
            // The finally also runs when parsing throws, and the exception then propagates to the
            // caller.
            dataStream.Dispose( );
         }

         var outStream = new MemoryStream( );
         if ( ( attributes & 0x02 ) != 0 ) // encrypted
         {
            // Decryption reads from pStream's current position, and by default disposing the
            // CryptoStream also closes pStream.
            using ( var cryptoStream = new CryptoStream( reader.BaseStream, algo.CreateDecryptor( ), CryptoStreamMode.Read ) )
            {
               Pump( cryptoStream, outStream );
            }

            if ( ( attributes & 0x01 ) == 0x01 ) // compressed
            {
               // The decrypted buffer must be rewound before decompression, because Pump left it
               // at its end.
               outStream.Position = 0;
               var decompressedStream = new MemoryStream( );
               CompressionProxy.Decompress( outStream, decompressedStream );
               outStream = decompressedStream;
            }

            outStream.Position = 0;
         }
         else
         {
            // On this path, decompression happens only when attributes is exactly 0x01, and any
            // other value copies the payload unchanged.
            if ( attributes == 0x01 ) // compressed
            {
               CompressionProxy.Decompress( reader.BaseStream, outStream );
            }
            else
            {
               Pump( reader.BaseStream, outStream );
            }

            outStream.Position = 0;
         }

         return outStream;
      }

      /// <summary>
      /// Creates a Symmetric Cryptographic Algorithm Transform class for a given id obtained from file
      /// </summary>
      /// <param name="p_id"></param>
      /// <returns></returns>
      public static SymmetricAlgorithm CreateCryptoAlgorithm( byte p_id )
      {
         // Each known id returns a fresh algorithm instance, and an unknown id throws with the id
         // in the message.
         switch ( p_id )
         {
            case 1:
               return DES.Create( );

            case 2:
               return Aes.Create();

            case 3:
               return TripleDES.Create( );

            case 4:
               return Rijndael.Create( );

            case 5:
               return RC2.Create( );

            case 6:
               return new LantariaCryptoAlgorithm( );

            default:
               throw new NotSupportedException( $"Not supported encryption code {p_id}" );
         }
      }

      /// <summary>
      /// Utilty method to pump a stream
      /// </summary>
      /// <param name="src"></param>
      /// <param name="dst"></param>
      public static void Pump( Stream src, Stream dst )
      {
         // Copies in 4096-byte chunks until Read returns 0; for example, 10000 bytes are written
         // as 4096, 4096 and 1808. Neither stream is rewound or closed.
         byte[ ] buffer = new byte[ 4096 ];
         while ( true )
         {
            int r = src.Read( buffer, 0, buffer.Length );
            if ( r <= 0 )
               break;
            dst.Write( buffer, 0, r );
         }
      }
   }
}
