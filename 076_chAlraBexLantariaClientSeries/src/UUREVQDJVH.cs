/*
 * Turns an embedded stream into a memory stream positioned at zero. Decode reads a length-prefixed
 * header and a byte array, then XORs the header with that array over and over to recover a flag
 * byte, an algorithm code and a key. The key comes either from the header or from the executing
 * assembly's public key. CreateAlgorithm maps the code to a SymmetricAlgorithm. Depending on the
 * flag bits, the rest of the input is then decrypted, unpacked by HiddenResourceStream, both, or
 * copied as it is, with CopyStream moving the bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria.Client.Series
{
    internal class EmbeddedStreamDecoder
    {
        public static Stream Decode(Stream input)
        {
            var binaryReaderStream = new BinaryReader(input);

            // The header length is a 16-bit prefix, so the header holds at most 65535 bytes.
            ushort obfuscationArrayLength = binaryReaderStream.ReadUInt16();
            byte[] obfuscatedData = new byte[obfuscationArrayLength];

            binaryReaderStream.Read(obfuscatedData, 0, obfuscationArrayLength);

            // The array length is a single byte (0 to 255). The array unmasks the header and is
            // later set as the cipher IV, so its length must fit the chosen algorithm's block size
            // or the IV setter throws.
            byte xorArrayLength = binaryReaderStream.ReadByte();
            byte[] xorArray = new byte[xorArrayLength];

            binaryReaderStream.Read(xorArray, 0, xorArrayLength);

            // Header byte i is XORed with array entry i modulo the array length; with a length of
            // 3, byte 4 uses entry 1. A zero length throws DivideByZeroException here.
            for (int i = 0; i < obfuscationArrayLength; i++)
            {
                obfuscatedData[i] = (byte)(obfuscatedData[i] ^ xorArray[i % xorArrayLength]);
            }

            byte flags = 0;
            SymmetricAlgorithm encryptorDecryptorStream = null;

            using (var obfuscatedDataBinaryReader = new BinaryReader(new MemoryStream(obfuscatedData, false)))
            {
                // The leading length-prefixed string is read only to move past it.
                obfuscatedDataBinaryReader.ReadString();
                flags = obfuscatedDataBinaryReader.ReadByte();
                byte cryptographicServiceProviderCode = obfuscatedDataBinaryReader.ReadByte();
                byte keyCode = obfuscatedDataBinaryReader.ReadByte();
                int keyLength = obfuscatedDataBinaryReader.ReadByte();
                byte[] key = new byte[keyLength];

                obfuscatedDataBinaryReader.Read(key, 0, keyLength);

                // For codes of 64 or more, the key is taken from the assembly's public key
                // starting at offset keyCode + 12 instead of from the header. A null public key
                // raises InvalidOperationException.
                if (keyCode >= 64)
                {
                    byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();

                    if (publicKey == null)
                    {
                        throw new InvalidOperationException();
                    }

                    Buffer.BlockCopy(publicKey, keyCode + 12, key, 0, keyLength);
                }
                else
                {
                    obfuscatedDataBinaryReader.Read(key, 0, keyLength);
                }

                encryptorDecryptorStream = EmbeddedStreamDecoder.CreateAlgorithm(cryptographicServiceProviderCode);

                encryptorDecryptorStream.Key = key;
                encryptorDecryptorStream.IV = xorArray;
            }

            var decryptedOutputStream = new MemoryStream();

            // The flag value 2 makes the rest of the input be decrypted. If the value 1 is also
            // set, the decrypted bytes are rewound and unpacked by HiddenResourceStream into a new
            // stream that replaces the output.
            if ((flags & 2) != 0)
            {
                using (var cryptoDecryptorStream = new CryptoStream(binaryReaderStream.BaseStream, encryptorDecryptorStream.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    EmbeddedStreamDecoder.CopyStream(cryptoDecryptorStream, decryptedOutputStream);
                }

                if ((flags & 1) != 0)
                {
                    decryptedOutputStream.Position = 0L;
                    var memoryStream = new MemoryStream();
                    HiddenResourceStream.Unpack(decryptedOutputStream, memoryStream);
                    decryptedOutputStream = memoryStream;
                }
            }
            else
            {
                // Without decryption, unpacking runs only when flags equals exactly 1. Any other
                // value, including 1 combined with higher bits, gives a plain copy.
                if (flags == 1)
                {
                    HiddenResourceStream.Unpack(binaryReaderStream.BaseStream, decryptedOutputStream);
                }
                else
                {
                    EmbeddedStreamDecoder.CopyStream(binaryReaderStream.BaseStream, decryptedOutputStream);
                }
            }

            // The result is rewound so callers read it from the start.
            decryptedOutputStream.Position = 0L;

            return decryptedOutputStream;
        }

        /// <summary>
        /// Codes 1 to 6 each return a new algorithm instance; any other code throws
        /// NotSupportedException with the code in its message.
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
                    {
                        throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
                    }
            }
        }

        /// <summary>
        /// Copies in 4096-byte chunks until Read returns zero, writing only the bytes actually read
        /// on each pass. Neither stream is closed or rewound.
        /// </summary>
        public static void CopyStream(Stream source, Stream destination)
        {
            byte[] buffer = new byte[4096];
            int bytesRead;

            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, bytesRead);
            }
        }
    }

    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
