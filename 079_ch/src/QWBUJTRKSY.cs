/*
 * Reads a length-prefixed header and an IV from the input, then unmasks the header by XOR with the
 * IV to get a flags byte, an algorithm code and key bytes. The cipher is built through
 * CreateAlgorithm, and the flags decide whether the rest of the input is decrypted, passed to
 * HiddenResourceStream.Unpack, or copied as-is with CopyStream. The result is a new MemoryStream
 * rewound to position 0.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

internal class EmbeddedResourceDecoder {

    public static Stream DecodeStream(Stream input) {
        byte flags = 0;
        SymmetricAlgorithm symmetricAlgorithm = null;
        BinaryReader binaryReader = new BinaryReader(input);
        ushort headerLength = binaryReader.ReadUInt16();
        byte[] header = new byte[headerLength];
        binaryReader.Read(header, 0, headerLength);
        byte ivLength = binaryReader.ReadByte();
        byte[] iv = new byte[ivLength];
        binaryReader.Read(iv, 0, ivLength);
        // The IV repeats over the header: with a 16-byte IV, header byte 17 is XORed with iv[1].
        for (int i = 0; i < headerLength; i++) {
            header[i] = (byte)(header[i] ^ iv[i % ivLength]);
        }
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false))) {
            // The leading string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            byte keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            if (keyOffset < 0x40) {
                headerReader.Read(key, 0, keyLength);
            } else {
                // Key bytes are taken from the executing assembly's public key, starting 12 bytes
                // past keyOffset, so an assembly with no public key throws here.
                var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null) {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(publicKey, keyOffset + 0xc, key, 0, keyLength);
            }
            symmetricAlgorithm = CreateAlgorithm(algorithmCode);
            symmetricAlgorithm.Key = key;
            symmetricAlgorithm.IV = iv;
        }
        MemoryStream memoryStream = new MemoryStream();
        // Bit 2 decrypts the remaining input, and bit 1 then also unpacks it, so flags 3 does
        // both. Without bit 2, only a value of exactly 1 unpacks; any other value, such as 0 or 5,
        // is copied unchanged.
        if ((flags & 2) != 0) {
            using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read)) {
                CopyStream(cryptoStream, memoryStream);
            }
            if ((flags & 1) != 0) {
                memoryStream.Position = 0L;
                MemoryStream decompressedStream = new MemoryStream();
                HiddenResourceStream.Unpack(memoryStream, decompressedStream);
                memoryStream = decompressedStream;
            }
        } else if (flags == 1) {
            HiddenResourceStream.Unpack(binaryReader.BaseStream, memoryStream);
        } else {
            CopyStream(binaryReader.BaseStream, memoryStream);
        }
        memoryStream.Position = 0L;
        return memoryStream;
    }

    /// <summary>
    /// Codes 1 to 6 each map to a cipher; any other code throws NotSupportedException.
    /// </summary>
    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmCode) {
        byte code = algorithmCode;
        switch (code) {
            case 1: return DES.Create();
            case 2: return Aes.Create();
            case 3: return TripleDES.Create();
            case 4: return Rijndael.Create();
            case 5: return RC2.Create();
            case 6: return new XorCryptoAlgorithm();
            default: throw new NotSupportedException(String.Format("Not supported encryption code {0}", algorithmCode));
        }
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns zero or less; neither stream is rewound or
    /// closed.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination) {
        byte[] buffer = new byte[4096];
        while (true) {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0) {
                return;
            }
            destination.Write(buffer, 0, read);
        }
    }
}

internal struct ResourceMarker {
    public int First;
    public int Second;
}
