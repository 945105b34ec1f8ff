/*
 * Reads a stream that starts with a masked header describing how the remaining bytes are stored,
 * and returns a rewound MemoryStream holding the plain content. ConfigStreamDecryptor.Decrypt
 * unmasks the header and reads the flags, algorithm code and key from it. It builds the algorithm
 * through CreateAlgorithm and uses the mask bytes as its IV. Depending on the flags, the rest of
 * the input is decrypted and optionally unpacked, only unpacked, or copied unchanged with
 * CopyStream. XorSymmetricAlgorithm is one of the selectable algorithms and acts as its own
 * transform.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// CreateEncryptor and CreateDecryptor return the instance itself, so encrypting and decrypting
    /// are the same XOR step and share this object's Key and IV.
    /// </summary>
    internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
    {
        private readonly RandomNumberGenerator random;

        public XorSymmetricAlgorithm()
        {
            random = RandomNumberGenerator.Create();
            // The legal sizes are assigned before BlockSize and KeySize because those setters
            // check against them. Both sizes are fixed at 128 bits, which is 16 bytes.
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            BlockSize = 128;
            LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            KeySize = 128;
        }

        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
        {
            key.CopyTo(Key, 0);
            iv.CopyTo(IV, 0);

            return this;
        }

        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
        {
            key.CopyTo(Key, 0);
            iv.CopyTo(IV, 0);
            return this;
        }

        public override void GenerateIV()
        {
            byte[] bytes = new byte[16];
            random.GetBytes(bytes);
            IV = bytes;
        }

        public override void GenerateKey()
        {
            byte[] bytes = new byte[16];
            random.GetBytes(bytes);
            Key = bytes;
        }

        /// <summary>
        /// Each output byte is the input byte XORed with a key byte that the IV selects: the IV
        /// byte at index mod IV length, taken mod key length, is the key index. Example: if IV[0]
        /// is 20 and the key is 16 bytes, output[0] = input[0] ^ Key[4]. The index restarts at 0 on
        /// every call, and applying the transform twice restores the input.
        /// </summary>
        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            int index;
            int keyIndex;
            int keyLength = Key.Length;
            int ivLength = IV.Length;

            for (index = 0; index < inputCount; index++)
            {
                keyIndex = IV[index % ivLength];
                outputBuffer[index + outputOffset] = (byte)(inputBuffer[index + inputOffset] ^ Key[keyIndex % keyLength]);
            }

            return inputCount;
        }

        /// <summary>
        /// The output array is exactly inputCount long, so an empty final block gives an empty
        /// array.
        /// </summary>
        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            byte[] outputBuffer = new byte[inputCount];
            TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);
            return outputBuffer;
        }

        public bool CanReuseTransform => true;

        public bool CanTransformMultipleBlocks => true;

        /// <summary>
        /// 16 bytes matches the 128-bit block size.
        /// </summary>
        public int InputBlockSize => 16;

        public int OutputBlockSize => 16;
    }

    internal class ConfigStreamDecryptor
    {
        private const byte CompressedFlag = 1;
        private const byte EncryptedFlag = 2;

        /// <summary>
        /// Input layout: a UInt16 header length, the masked header, a one-byte mask length, the
        /// mask bytes, then the payload.
        /// </summary>
        public static Stream Decrypt(Stream input)
        {
            Stream result;
            byte[] header;
            byte[] mask;
            int headerLength;
            int index;

            BinaryReader reader = new BinaryReader(input);

            headerLength = reader.ReadUInt16();
            header = new byte[headerLength];
            reader.Read(header, 0, headerLength);
            mask = new byte[reader.ReadByte()];
            reader.Read(mask, 0, mask.Length);

            // Example: with a 3-byte mask, header byte 4 is XORed with mask[1].
            for (index = 0; index < headerLength; index++)
            {
                header[index] = (byte)(header[index] ^ mask[index % mask.Length]);
            }

            byte flags = 0;
            SymmetricAlgorithm algorithm = null;
            // The header holds a length-prefixed string that is skipped, then the flags, algorithm
            // code, key offset, key length and key bytes.
            using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
            {
                headerReader.ReadString();
                flags = headerReader.ReadByte();
                byte algorithmCode = headerReader.ReadByte();
                byte keyOffset = headerReader.ReadByte();
                int keyLength = headerReader.ReadByte();
                byte[] key = new byte[keyLength];

                headerReader.Read(key, 0, keyLength);

                // An offset of 64 or more takes the key from the executing assembly's public key
                // starting at keyOffset + 12. This throws InvalidOperationException if the
                // assembly has no public key.
                if (keyOffset < 64)
                {
                    headerReader.Read(key, 0, keyLength);
                }
                else
                {
                    var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();

                    if (publicKey == null)
                    {
                        throw new InvalidOperationException();
                    }

                    Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
                }

                algorithm = CreateAlgorithm(algorithmCode);
                algorithm.Key = key;
                // The mask becomes the IV, so its length must suit the chosen algorithm, for
                // example 16 bytes for Aes.
                algorithm.IV = mask;
            }

            result = new MemoryStream();

            if ((flags & EncryptedFlag) != 0)
            {
                // Disposing the CryptoStream also closes the input stream.
                using (CryptoStream cryptoStream =
                    new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    CopyStream(cryptoStream, result);
                }

                if ((flags & CompressedFlag) != 0)
                {
                    result.Position = 0;

                    var decompressed = new MemoryStream();
                    HiddenResourceStream.Unpack(result, decompressed);
                    result = decompressed;
                }
            }
            else if (flags == CompressedFlag)
            {
                HiddenResourceStream.Unpack(reader.BaseStream, result);
            }
            else
            {
                CopyStream(reader.BaseStream, result);
            }

            // Rewinds the result so callers read from its start.
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// Codes 1 to 6 select an algorithm. Any other code, including 0, throws
        /// NotSupportedException.
        /// </summary>
        public static SymmetricAlgorithm CreateAlgorithm(byte algorithmCode)
        {
            switch (algorithmCode)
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
                    return new XorSymmetricAlgorithm();
                default:
                    throw new NotSupportedException($"Not supported encryption code {algorithmCode}");
            }
        }

        /// <summary>
        /// Copies in 4096-byte chunks until Read returns 0. Neither stream is rewound or closed.
        /// </summary>
        public static void CopyStream(Stream source, Stream destination)
        {
            byte[] buffer = new byte[4096];

            while (true)
            {
                int bytesRead = source.Read(buffer, 0, buffer.Length);

                if (bytesRead <= 0)
                {
                    break;
                }

                destination.Write(buffer, 0, bytesRead);
            }
        }
    }
}
