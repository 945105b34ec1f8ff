/*
 * Implements a SymmetricAlgorithm that is also its own ICryptoTransform and XORs each byte with a
 * key byte picked by the IV, so encrypting and decrypting are the same operation. Block and key
 * sizes are fixed at 128 bits, so Key and IV are 16 bytes. CreateEncryptor and CreateDecryptor
 * both return this same instance, so every transform taken from one object shares its Key and IV.
 */
using System;
using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Protection
{
    
    sealed class VMXMSXORCrypt : SymmetricAlgorithm, ICryptoTransform
    {
        private RandomNumberGenerator _rand = RandomNumberGenerator.Create();

        public VMXMSXORCrypt()
            : base()
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            BlockSize = 128;
            LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            KeySize = 128;
        }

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
            byte[] tmp = new byte[16];
            _rand.GetBytes(tmp);
            IV = tmp;
        }

        public override void GenerateKey()
        {
            byte[] tmp = new byte[16];
            _rand.GetBytes(tmp);
            Key = tmp;
        }

        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            int keyLength = Key.Length;
            int ivLength = IV.Length;

            for (int i = 0; i < inputCount; ++i)
            {
                // The IV byte at position i modulo the IV length picks the key byte; with IV[0] =
                // 20 and a 16-byte key, input byte 0 is XORed with Key[4].
                int keyIndex = IV[i % ivLength];
                outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[keyIndex % keyLength]);
            }
            return inputCount;
        }

        /// <summary>
        /// Allocates a result exactly inputCount bytes long, so a final block needs no padding.
        /// </summary>
        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            byte[] result = new byte[inputCount];
            TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
            return result;
        }

        public bool CanReuseTransform { get { return true; } }

        public bool CanTransformMultipleBlocks { get { return true; } }

        public int InputBlockSize { get { return 16; } }

        public int OutputBlockSize { get { return 16; } }

    }


}
