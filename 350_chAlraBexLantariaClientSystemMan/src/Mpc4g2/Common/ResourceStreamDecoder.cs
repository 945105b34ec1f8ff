/*
 * Turns an embedded resource stream into a readable MemoryStream. Decode reads a masked header and
 * unmasks it. It then parses a flag byte, an algorithm code and a key source from the header,
 * builds the cipher through CreateAlgorithm, and decrypts and unpacks the remaining payload, or
 * copies it, as the flags select. CopyStream moves the bytes in each path, and the returned stream
 * is rewound to position zero.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    internal class ResourceStreamDecoder
    {
        public static Stream Decode(Stream input)
        {
            BinaryReader binaryReader = new BinaryReader(input);
            // The header length is an unsigned 16-bit value, so it is at most 65535 bytes.
            int count = binaryReader.ReadUInt16();
            byte[] array = new byte[count];
            binaryReader.Read(array, 0, count);
            int num = binaryReader.ReadByte();
            byte[] array2 = new byte[num];
            binaryReader.Read(array2, 0, array2.Length);
            // Each header byte is XORed with the mask, cycling through it; with a count of 5 and a
            // mask length of 3, byte 4 uses mask byte 1. The mask must be non-empty whenever the
            // header is.
            for (int i = 0; i < count; i++)
            {
                array[i] = (byte)(array[i] ^ array2[i % num]);
            }
            byte b = 0;
            SymmetricAlgorithm symmetricAlgorithm = null;
            using (BinaryReader binaryReader2 = new BinaryReader(new MemoryStream(array, false)))
            {
                // The leading length-prefixed string is read only to skip it.
                binaryReader2.ReadString();
                b = binaryReader2.ReadByte();
                byte alg = binaryReader2.ReadByte();
                byte b2 = binaryReader2.ReadByte();
                int num2 = binaryReader2.ReadByte();
                byte[] array3 = new byte[num2];
                binaryReader2.Read(array3, 0, num2);
                // A key-source byte of 64 or more takes the key from the executing assembly's
                // public key, starting at that byte value plus 12.
                if (b2 < 64)
                {
                    binaryReader2.Read(array3, 0, num2);
                }
                else
                {
                    byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                    if (publicKey == null)
                    {
                        throw new InvalidOperationException();
                    }
                    Buffer.BlockCopy(publicKey, b2 + 12, array3, 0, num2);
                }
                symmetricAlgorithm = ResourceStreamDecoder.CreateAlgorithm(alg);
                // The mask bytes that unmasked the header become the cipher's IV.
                symmetricAlgorithm.IV = array2;
                symmetricAlgorithm.Key = array3;
            }
            MemoryStream memoryStream = new MemoryStream();
            if ((b & 2) == 0)
            {
                // The payload after the header is decrypted. Disposing the CryptoStream also
                // closes the input stream.
                using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    ResourceStreamDecoder.CopyStream(cryptoStream, memoryStream);
                }
                // Flag value 1 means the decrypted bytes are also packed, so they are rewound and
                // unpacked into a fresh stream.
                if ((b & 1) != 0)
                {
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
                // With flag value 2 set, the payload is copied unchanged.
                ResourceStreamDecoder.CopyStream(binaryReader.BaseStream, memoryStream);
            }
            memoryStream.Position = 0L;
            return memoryStream;
        }

        /// <summary>
        /// Maps codes 1 to 6 onto cipher instances, and 6 gives the XOR cipher; any other code
        /// throws NotSupportedException.
        /// </summary>
        public static SymmetricAlgorithm CreateAlgorithm(byte alg)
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
                    return new XorSymmetricAlgorithm();
                default:
                    throw new NotSupportedException(string.Format("Not supported encryption code {0}", alg));
            }
        }

        /// <summary>
        /// Copies in 4096-byte chunks until Read returns zero. It neither rewinds nor flushes
        /// either stream.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                int num = input.Read(buffer, 0, buffer.Length);
                if (num <= 0)
                {
                    break;
                }
                output.Write(buffer, 0, num);
            }
        }
    }
}
