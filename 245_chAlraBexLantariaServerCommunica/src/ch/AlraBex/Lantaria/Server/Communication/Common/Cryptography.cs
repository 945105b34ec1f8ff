/*
 * Turns a packed input stream into a readable MemoryStream. CryptHelp.formatEncrtypt reads an
 * XOR-masked header, unmasks it, and takes from it a flags byte, an algorithm code and key
 * material, with the key coming from the stream or from the assembly's public key. Depending on
 * the flags, the rest of the input is then decrypted with the algorithm getAlg picks, unpacked
 * with HiddenResourceStream, both, or copied unchanged. CryptHelpNone is the SymmetricAlgorithm
 * returned for code 6; it acts as its own transform and combines the data with key bytes by XOR.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria.Server.Communication.Common
{
    internal struct StringHashPair
    {
        public int index;
        public int value;
    }

    internal class CryptHelp
    {
        /// <summary>
        /// Reads the header and then the body from one stream, so the input must be positioned at
        /// the header start; the returned stream is rewound to position 0.
        /// </summary>
        public static Stream formatEncrtypt(Stream param_inputstream)
        {
            BinaryReader binaryReader = new BinaryReader(param_inputstream);
            // Header layout: a UInt16 length, that many masked bytes, a one-byte pad length, then
            // the pad bytes.
            int num = binaryReader.ReadUInt16();
            byte[] array = new byte[num];
            binaryReader.Read(array, 0, num);
            int num2 = binaryReader.ReadByte();
            byte[] array2 = new byte[num2];
            binaryReader.Read(array2, 0, array2.Length);
            // Unmasks the header by cycling the pad; with num 5 and num2 2, bytes 0, 2 and 4 are
            // XORed with pad[0] and bytes 1 and 3 with pad[1]. A zero-length pad with a non-empty
            // header throws DivideByZeroException.
            for (int i = 0; i < num; i++)
            {
                array[i] = (byte)(array[i] ^ array2[i % num2]);
            }
            byte b = 0;
            SymmetricAlgorithm symmetricAlgorithm = null;
            using (BinaryReader binaryReader2 = new BinaryReader(new MemoryStream(array, false)))
            {
                // The leading string of the unmasked header is read only to move past it; the
                // flags byte that follows decides how the body is handled.
                binaryReader2.ReadString();
                b = binaryReader2.ReadByte();
                byte alg = binaryReader2.ReadByte();
                byte b2 = binaryReader2.ReadByte();
                int num4 = binaryReader2.ReadByte();
                byte[] array4 = new byte[num4];
                // These num4 bytes are consumed in both branches, but each branch then replaces
                // them as the key.
                binaryReader2.Read(array4, 0, num4);
                // When b2 is 64 or more, the key is copied from the assembly's public key starting
                // at offset b2 + 12; for example, b2 70 and num4 16 take public-key bytes 82 to
                // 97. A public key too short for that range makes BlockCopy throw.
                if (b2 >= 64)
                {
                    byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                    if (publicKey == null)
                    {
                        throw new InvalidOperationException();
                    }
                    Buffer.BlockCopy(publicKey, b2 + 12, array4, 0, num4);
                }
                else
                {
                    // Reads the next num4 bytes over the previous ones, so the second block
                    // becomes the key.
                    binaryReader2.Read(array4, 0, num4);
                }
                symmetricAlgorithm = CryptHelp.getAlg(alg);
                symmetricAlgorithm.Key = array4;
                // The pad that masked the header is also used as the IV, so its length has to suit
                // the block size of the chosen algorithm.
                symmetricAlgorithm.IV = array2;
            }
            MemoryStream memoryStream = new MemoryStream();
            // Flag handling: bit value 2 decrypts the rest of the input, and with bit value 1 also
            // set the decrypted bytes are then unpacked. A flags byte of exactly 1 only unpacks.
            // Any other value copies the body unchanged, so 5 is copied raw even though bit value
            // 1 is set.
            if ((b & 2) != 0)
            {
                using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    CryptHelp.copyStream(cryptoStream, memoryStream);
                }
                if ((b & 1) != 0)
                {
                    // Rewinds the decrypted buffer so Unpack reads it from its start, then swaps
                    // in the unpacked result.
                    memoryStream.Position = 0L;
                    MemoryStream memoryStream2 = new MemoryStream();
                    HiddenResourceStream.Unpack(memoryStream, memoryStream2);
                    memoryStream = memoryStream2;
                }
            }
            else if (b == 1)
            {
                HiddenResourceStream.Unpack(binaryReader.BaseStream, memoryStream);
            }
            else
            {
                CryptHelp.copyStream(binaryReader.BaseStream, memoryStream);
            }
            // copyStream and Unpack leave the output at its end, so this rewind is what lets
            // callers read from the first byte.
            memoryStream.Position = 0L;
            return memoryStream;
        }

        /// <summary>
        /// Maps the header's algorithm code to a SymmetricAlgorithm instance; codes 1 to 6 are
        /// accepted and any other throws NotSupportedException naming the code.
        /// </summary>
        public static SymmetricAlgorithm getAlg(byte alg)
        {
            switch (alg)
            {
            case 1:
                return DES.Create();
            case 2:
                return Aes.Create();
            case 3:
                return TripleDES.Create();
            case 4:
                return Rijndael.Create();
            case 5:
                return RC2.Create();
            case 6:
                return new CryptHelpNone();
            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}", alg));
            }
        }

        /// <summary>
        /// Copies in 4096-byte chunks until Read returns 0; it neither rewinds nor flushes either
        /// stream.
        /// </summary>
        public static void copyStream(Stream fromStream, Stream toStream)
        {
            byte[] array = new byte[4096];
            int num;
            while ((num = fromStream.Read(array, 0, array.Length)) > 0)
            {
                toStream.Write(array, 0, num);
            }
        }
    }

    /// <summary>
    /// Algorithm for code 6, which serves as its own ICryptoTransform: both factory methods return
    /// this instance, so encrypting and decrypting are the same XOR step.
    /// </summary>
    internal sealed class CryptHelpNone : SymmetricAlgorithm, ICryptoTransform
    {
        public CryptHelpNone()
        {
            // Block and key sizes are each limited to 128 bits only, so the Key and IV assigned to
            // this class must be 16 bytes.
            LegalBlockSizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
            BlockSize = 128;
            LegalKeySizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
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

        /// <summary>
        /// Generates 16 random bytes, matching the single legal 128-bit size set in the
        /// constructor.
        /// </summary>
        public override void GenerateIV()
        {
            byte[] array = new byte[16];
            RandomNumberGenerator.Create().GetBytes(array);
            IV = array;
        }

        public override void GenerateKey()
        {
            byte[] array = new byte[16];
            RandomNumberGenerator.Create().GetBytes(array);
            Key = array;
        }

        /// <summary>
        /// Each output byte is the input byte XORed with Key[IV[i % ivLength] % keyLength]; for
        /// example, with i 3, IV[3] 200 and a 16-byte key, the key byte used is Key[8]. The index
        /// restarts at 0 on every call, so the pattern stays aligned with the stream only while
        /// each call starts at a multiple of the IV length.
        /// </summary>
        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            int num = Key.Length;
            int num2 = IV.Length;
            int num3 = 0;
            while (true)
            {
                if (num3 < inputCount)
                {
                    int num4 = IV[num3 % num2];
                    outputBuffer[num3 + outputOffset] = (byte)(inputBuffer[num3 + inputOffset] ^ Key[num4 % num]);
                    num3++;
                    continue;
                }
                break;
            }
            return inputCount;
        }

        /// <summary>
        /// Returns a new array of exactly inputCount bytes, empty when inputCount is 0, transformed
        /// in the same way as TransformBlock.
        /// </summary>
        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            byte[] array = new byte[inputCount];
            TransformBlock(inputBuffer, inputOffset, inputCount, array, 0);
            return array;
        }

        public bool CanReuseTransform => true;

        public bool CanTransformMultipleBlocks => true;

        /// <summary>
        /// Reports 16-byte blocks, so CryptoStream passes input in multiples of 16 except for the
        /// final block.
        /// </summary>
        public int InputBlockSize => 16;

        public int OutputBlockSize => 16;
    }
}
