/*
 * A symmetric algorithm that is also its own transform: each output byte is the input byte XORed
 * with a key byte chosen through the IV. Encrypting and decrypting are the same operation, so both
 * factory methods return this instance.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorCryptoAlgorithm : SymmetricAlgorithm, ICryptoTransform {

        /// <summary>
        /// Only 128-bit blocks and keys are legal, which matches the 16 bytes made by GenerateKey
        /// and GenerateIV.
        /// </summary>
        public XorCryptoAlgorithm() {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            BlockSize = 128;
            LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            KeySize = 128;
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
            rgbKey.CopyTo(this.Key, 0);
            rgbIV.CopyTo(this.IV, 0);
            return this;
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
            rgbKey.CopyTo(this.Key, 0);
            rgbIV.CopyTo(this.IV, 0);
            return this;
        }

        public override void GenerateIV() {
            byte[] wIV = new byte[16];
            RandomNumberGenerator.Create().GetBytes(wIV);
            this.IV = wIV;
        }

        public override void GenerateKey() {
            byte[] wKey = new byte[16];
            RandomNumberGenerator.Create().GetBytes(wKey);
            Key = wKey;
        }

        /// <summary>
        /// For byte i, IV[i % IV length] picks the key index modulo the key length: if IV[0] is 20
        /// and the key has 16 bytes, byte 0 uses Key[4]. Because i restarts at 0 on each call, the
        /// pattern follows the position within the call, not within the whole stream.
        /// </summary>
        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
            int numKey = Key.Length;
            int numIv = IV.Length;
            int i = 0;
            while (i < inputCount) {
                int ivByte = IV[i % numIv];
                outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % numKey]);
                i++;
            }
            return inputCount;
        }

        /// <summary>
        /// Transforms the remaining bytes into a new array of the same length; no padding is added
        /// or removed.
        /// </summary>
        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
            byte[] result = new byte[inputCount];
            this.TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
            return result;
        }

        public bool CanReuseTransform {
            get { return true; }
        }

        public bool CanTransformMultipleBlocks {
            get { return true; }
        }

        public int InputBlockSize {
            get { return 16; }
        }

        public int OutputBlockSize {
            get { return 16; }
        }
    }
