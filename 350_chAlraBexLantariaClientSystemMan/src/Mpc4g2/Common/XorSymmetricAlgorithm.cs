/*
 * A symmetric cipher that acts as its own transform. Each byte is XORed with a key byte, and that
 * key byte is chosen by the IV byte at the same position. XOR undoes itself, so encryptor and
 * decryptor are this same object, and applying it twice restores the input.
 */
using System;
using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
    {
        /// <summary>
        /// Only 128-bit keys and blocks are legal, so Key and IV must be 16 bytes.
        /// </summary>
        public XorSymmetricAlgorithm()
        {
            this.LegalKeySizesValue = new KeySizes[]
            {
                new KeySizes(128, 128, 0)
            };
            this.KeySize = 128;
            this.LegalBlockSizesValue = new KeySizes[]
            {
                new KeySizes(128, 128, 0)
            };
            this.BlockSize = 128;
        }

        /// <summary>
        /// Returns this instance, so every transform shares this object's Key and IV.
        /// </summary>
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            rgbKey.CopyTo(this.Key, 0);
            rgbIV.CopyTo(this.IV, 0);
            return this;
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            rgbKey.CopyTo(this.Key, 0);
            rgbIV.CopyTo(this.IV, 0);
            return this;
        }

        /// <summary>
        /// Generates 16 random bytes, which matches the single legal 128-bit size.
        /// </summary>
        public override void GenerateIV()
        {
            byte[] array = new byte[16];
            RandomNumberGenerator.Create().GetBytes(array);
            this.IV = array;
        }

        public override void GenerateKey()
        {
            byte[] array = new byte[16];
            RandomNumberGenerator.Create().GetBytes(array);
            this.Key = array;
        }

        /// <summary>
        /// The IV byte value, taken modulo the key length, picks the key byte; with a 16-byte key
        /// and an IV byte of 35, index 3 is used. The IV index restarts at zero on every call, and
        /// the output length equals the input length.
        /// </summary>
        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            int num = this.Key.Length;
            int num2 = this.IV.Length;
            for (int i = 0; i < inputCount; i++)
            {
                int num3 = this.IV[i % num2];
                outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ this.Key[num3 % num]);
            }
            return inputCount;
        }

        /// <summary>
        /// Returns a new array of inputCount bytes, which is empty for a count of zero.
        /// </summary>
        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            byte[] array = new byte[inputCount];
            this.TransformBlock(inputBuffer, inputOffset, inputCount, array, 0);
            return array;
        }

        public bool CanReuseTransform
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// True lets a CryptoStream pass many 16-byte blocks in a single call.
        /// </summary>
        public bool CanTransformMultipleBlocks
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Matches the 128-bit block size; no padding is added.
        /// </summary>
        public int InputBlockSize
        {
            get
            {
                return 16;
            }
        }

        public int OutputBlockSize
        {
            get
            {
                return 16;
            }
        }
    }
}
