/*
 * Provides a SymmetricAlgorithm that is also its own transform: each byte is XORed with a Key byte
 * chosen by the IV byte at the same position. Encrypting and decrypting are therefore the same
 * operation, and the stream decoder selects this class for algorithm code 6.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria.Client.Series
{
    internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
    {
        public XorSymmetricAlgorithm()
        {
            // Block and key sizes are fixed at 128 bits, so the base class rejects any Key or IV
            // that is not 16 bytes long.
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            BlockSize = 128;
            LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            KeySize = 128;

        }

        /// <summary>
        /// Both factory methods return this same object as the transform.
        /// </summary>
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            rgbKey.CopyTo(Key, 0);
            rgbIV.CopyTo(IV, 0);
            return this;
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            rgbKey.CopyTo(Key, 0);
            rgbIV.CopyTo(IV, 0);
            return this;
        }

        public override void GenerateIV()
        {
            byte[] iv = new byte[16];
            RandomNumberGenerator.Create().GetBytes(iv);
            IV = iv;
        }

        public override void GenerateKey()
        {
            byte[] key = new byte[16];
            RandomNumberGenerator.Create().GetBytes(key);
            Key = key;
        }

        /// <summary>
        /// Output byte i is input byte i XOR Key[IV[i mod ivLength] mod keyLength]; with IV[0] = 20
        /// and a 16-byte key, byte 0 uses Key[4]. Positions restart at zero on every call, and all
        /// of inputCount is processed.
        /// </summary>
        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            int ivLength = IV.Length;
            int keyLength = Key.Length;
            int i, j;
            for (i = 0; i < inputCount; i++)
            {
                j = IV[i % ivLength];
                outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[j % keyLength]);
            }
            return inputCount;
        }

        /// <summary>
        /// Returns a new array of the transformed bytes, so a final call with zero bytes returns an
        /// empty array.
        /// </summary>
        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            var result = new byte[inputCount];
            TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
            return result;
        }

        public bool CanReuseTransform => true;

        public bool CanTransformMultipleBlocks => true;

        public int InputBlockSize => 16;

        public int OutputBlockSize => BlockSize / 8;
    }
}
