/*
 * Turns a protected stream into its plain content, returned as a MemoryStream at position zero. A
 * header prefixed by a 16-bit length is XORed with a key stored right after it; once decoded, it
 * gives the flags, an algorithm code and the place the algorithm key comes from. The rest of the
 * stream is then decrypted through CreateAlgorithm and a CryptoStream, unpacked with
 * HiddenResourceStream, or copied as is, depending on the flags.
 */
using System;
using System.IO;
using System.IO.Compression;
using BinaryReader = System.IO.BinaryReader;
using BinaryWriter = System.IO.BinaryWriter;
using System.Security.Cryptography;
using Buffer = System.Buffer;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Protection
{
    class BELREMEXProtector
    {
        /// <summary>
        /// Algorithm codes and flag bits share one enum, so Compressed equals DES and Encrypted
        /// equals AES by value; which meaning applies depends on the byte being tested.
        /// </summary>
        enum ProtectionCode
        {
            DES = 1,
            AES = 2,
            TripleDES = 3,
            Rijndael = 4,
            RC2 = 5,
            XOR = 6,
            Compressed = 1,
            Encrypted = 2
        }

        static BELREMEXProtector()
        {
        }

        public static Stream Unprotect(Stream input)
        {
            BinaryReader fileReader = new BinaryReader(input);

            uint encryptedContentLength = fileReader.ReadUInt16(); ;
            byte[] encryptedContent = new byte[encryptedContentLength];
            fileReader.Read(encryptedContent, 0, encryptedContent.Length);
            uint rsCopyLockKeyLength = fileReader.ReadByte();

            byte[] copyLockKey = new byte[rsCopyLockKeyLength];
            fileReader.Read(copyLockKey, 0, copyLockKey.Length);
            // Each header byte is XORed with the key byte at its index modulo the key length; with
            // a 3-byte key, header byte 7 uses key byte 1.
            for (int i = 0; i < encryptedContentLength; ++i)
            {
                encryptedContent[i] = (byte)(encryptedContent[i] ^ copyLockKey[i % rsCopyLockKeyLength]);
            }

            byte flags = 0;
            SymmetricAlgorithm algorithm = null;
            using (BinaryReader reader = new BinaryReader(new MemoryStream(encryptedContent, false)))
            {
                reader.ReadString();
                flags = reader.ReadByte();
                byte algorithmCode = reader.ReadByte();
                byte keyPosition = reader.ReadByte();
                int keyLength = reader.ReadByte();
                byte[] key = new byte[keyLength];
                reader.Read(key, 0, keyLength);
                // Below 64 the key bytes are read from the header itself; otherwise they are
                // copied from this assembly's public key, starting keyPosition + 12 bytes in.
                if (keyPosition < 64)
                {
                    reader.Read(key, 0, keyLength);
                }
                else
                {
                    byte[] alraBexDllPublicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                    if (alraBexDllPublicKey == null)
                    {
                        throw new InvalidOperationException();
                    }
                    Buffer.BlockCopy(alraBexDllPublicKey, keyPosition + 12, key, 0, keyLength);
                }
                algorithm = CreateAlgorithm(algorithmCode);
                // The header XOR key also serves as the algorithm's IV, so its length has to match
                // the chosen algorithm's block size or the setter rejects it.
                algorithm.IV = copyLockKey;
                algorithm.Key = key;
            }

            MemoryStream outStream = new MemoryStream();
            // Encrypted content is decrypted from the remainder of the input and then unpacked if
            // the Compressed bit is also set.
            if ((flags & (byte)ProtectionCode.Encrypted) != 0)
            {
                using (CryptoStream cs = new CryptoStream(fileReader.BaseStream, algorithm.CreateDecryptor(),
                    CryptoStreamMode.Read))
                {
                    CopyStream(cs, outStream);
                }
                if ((flags & (byte)ProtectionCode.Compressed) != 0)
                {
                    outStream.Position = 0;
                    MemoryStream uncompressStream = new MemoryStream();
                    HiddenResourceStream.Unpack(outStream, uncompressStream);
                    outStream = uncompressStream;
                }
            }
            else
            {
                // Without encryption, the content is unpacked only when the flags equal exactly
                // the Compressed value; any other value copies the rest as is.
                if(flags == (byte)ProtectionCode.Compressed)
                {
                    HiddenResourceStream.Unpack(fileReader.BaseStream, outStream);
                }
                else
                {
                    CopyStream(fileReader.BaseStream, outStream);
                }
            }
                    
            outStream.Position = 0;
            return outStream;
        } 

        /// <summary>
        /// Maps an algorithm code from the header to a new algorithm instance; code 6 selects the
        /// XOR transform and unknown codes throw NotSupportedException.
        /// </summary>
        public static SymmetricAlgorithm CreateAlgorithm(byte code)
        {
            switch (code)
            {
                case (byte)ProtectionCode.DES:
                    return DES.Create();
                case (byte)ProtectionCode.AES:
                    return Aes.Create();
                case (byte)ProtectionCode.TripleDES:
                    return TripleDES.Create();
                case (byte)ProtectionCode.Rijndael:
                    return Rijndael.Create();
                case (byte)ProtectionCode.RC2:
                    return RC2.Create();
                case (byte)ProtectionCode.XOR:
                    return new VMXMSXORCrypt();
                default:
                    throw new NotSupportedException(String.Format("Not supported encryption code {0}", code));
            }
        }

        /// <summary>
        /// Copies in 4096-byte chunks until Read returns zero or less; neither stream is closed or
        /// rewound.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                int count = input.Read(buffer, 0, buffer.Length);
                if (count <= 0) return;
                output.Write(buffer, 0, count);
            }
        }


    }

}
