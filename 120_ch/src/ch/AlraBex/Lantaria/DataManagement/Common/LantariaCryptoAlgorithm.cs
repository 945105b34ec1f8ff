using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
   /// <summary>
   /// Performs the Lantaria Proprietary Crypto Algorithm encryption 
   /// Note: the IV is used only as an input salt for each call in a stream, and is not 
   ///       used as a cycling IV for each transformed block
   /// </summary>
   internal sealed class LantariaCryptoAlgorithm : SymmetricAlgorithm, ICryptoTransform
   {

      private RandomNumberGenerator _randomGenerator;

      /// <summary>
      /// Legal sizes must be set before KeySize and BlockSize, because those setters validate
      /// against them. That fixes keys and blocks at 16 bytes.
      /// </summary>
      public LantariaCryptoAlgorithm()
      {
         _randomGenerator = RandomNumberGenerator.Create( );

         this.LegalKeySizesValue = new KeySizes[ ] { new KeySizes( 128, 128, 0 ) };
         this.KeySize = 128;
         LegalBlockSizesValue = new KeySizes[ ] { new KeySizes( 128, 128, 0 ) };
         BlockSize = 128;
      }

      /// <summary>
      /// Encryptor and decryptor are the same instance, because XOR with the same mask both
      /// encrypts and decrypts.
      /// </summary>
      public override ICryptoTransform CreateEncryptor( byte[ ] rgbKey, byte[ ] rgbIV )
      {
         rgbKey.CopyTo( Key, 0 );
         rgbIV.CopyTo( IV, 0 );
         return this;
      }

      public override ICryptoTransform CreateDecryptor( byte[ ] rgbKey, byte[ ] rgbIV )
      {
         rgbKey.CopyTo( Key, 0 );
         rgbIV.CopyTo( IV, 0 );
         return this;
      }

      public override void GenerateIV()
      {
         // 16 bytes, matching the 128-bit block size that the IV setter checks against.
         var rgbiv = new byte[ 16 ];            // IV is currently hard coded to be 128bit input salt
         _randomGenerator.GetBytes( rgbiv );
         IV = rgbiv;
      }

      public override void GenerateKey()
      {
         // Key is currently hardcoded to be 128 bits 
         var rgbkey = new byte[ 16 ];
         // 16 bytes, the only legal key size set in the constructor.
         _randomGenerator.GetBytes( rgbkey );
         Key = rgbkey;
      }

      #region ICryptoTransform Members

      /// <summary>
      /// Byte i of each call is XORed with Key[IV[i % IV.Length] % Key.Length]. Example: with IV[0]
      /// = 20 and a 16-byte key, byte 0 uses Key[4]. The index restarts at 0 on every call, so the
      /// mask depends on the position within the call, not within the stream.
      /// </summary>
      public int TransformBlock( byte[ ] inputBuffer, int inputOffset, int inputCount, byte[ ] outputBuffer, int outputOffset )
      {
         int k = Key.Length;
         int saltLen = IV.Length;

         for ( int i = 0; i < inputCount; i++ )
         {
            int salt = IV[ i % saltLen ];
            outputBuffer[ outputOffset + i ] = ( byte )( inputBuffer[ inputOffset + i ] ^ Key[ salt % k ] );
         }

         return inputCount;
      }

      /// <summary>
      /// Uses the same mask as TransformBlock, so a short final block of 5 bytes is transformed
      /// with mask positions 0 to 4.
      /// </summary>
      public byte[ ] TransformFinalBlock( byte[ ] inputBuffer, int inputOffset, int inputCount )
      {
         var rv = new byte[ inputCount ];
         TransformBlock( inputBuffer, inputOffset, inputCount, rv, 0 );
         return rv;
      }

      /// <summary>
      /// Holds no per-stream state, so one instance can process several streams.
      /// </summary>
      public bool CanReuseTransform
      {
         get
         {
            return true;
         }
      }

      public bool CanTransformMultipleBlocks
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// With CanTransformMultipleBlocks true, a CryptoStream may pass any multiple of 16 bytes.
      /// The mask repeats every IV.Length bytes, so the output only lines up with the stream when
      /// the IV length divides 16.
      /// </summary>
      public int InputBlockSize
      {
         get
         {
            return 16; // this encryptor has a fixed block input size of 16 byte (128 bit)
         }
      }

      public int OutputBlockSize
      {
         get
         {
            return 16; // this encryptor has a fixed block output size of 16 byte (128 bit)
         }
      }

      #endregion

   }
}
