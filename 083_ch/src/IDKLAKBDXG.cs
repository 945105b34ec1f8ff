/*
 * Turns a packed resource stream into a readable MemoryStream positioned at zero. Decrypt unmasks
 * a header that holds the flags, the cipher code and the key source, and builds the cipher through
 * CreateAlgorithm. Then, by the flag bits, it decrypts the rest of the input, passes it to
 * HiddenResourceStream.Unpack, does both, or copies it unchanged with CopyStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;

internal struct IntPair {
    public int First;
    public int Second;
}
internal class ResourceDecryptor {
    public static Stream Decrypt(Stream input) {
        BinaryReader reader = new BinaryReader(input);
        // Input layout: a 16-bit header length, the masked header, one byte of IV length and the
        // IV; the payload after these is read later through reader.BaseStream.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int ivLength = reader.ReadByte();
        byte[] iv = new byte[ivLength];
        reader.Read(iv, 0, ivLength);
        // The header is unmasked by XOR with the IV repeated; with a 2-byte IV, header byte 4 is
        // XORed with iv[0].
        for (int i = 0; i < headerLength; i++) header[i] = (byte)(header[i] ^ iv[i % ivLength]);
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false))) {
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            if (keyOffset < 64) headerReader.Read(key, 0, keyLength);
            else {
                // An offset of 64 or more takes the key from the assembly's public key at
                // keyOffset + 12, so offset 64 with length 16 copies bytes 76 to 91.
                byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null) throw new InvalidOperationException();
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            algorithm = CreateAlgorithm(algorithmCode);
            // The Key and IV setters reject lengths the chosen algorithm does not allow.
            algorithm.Key = key;
            algorithm.IV = iv;
        }
        MemoryStream output = new MemoryStream();
        // Bit 2 decrypts and bit 1 then also unpacks; without bit 2, only flags of exactly 1
        // unpacks, so flags 3 decrypts and unpacks but flags 5 is copied raw.
        if ((flags & 2) != 0) {
            using CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read);
            CopyStream(cryptoStream, output);
            if ((flags & 1) != 0) {
                MemoryStream decompressed = new MemoryStream();
                output.Position = 0;
                HiddenResourceStream.Unpack(output, decompressed);
                output = decompressed;
            }
        }
        else if (flags == 1) {
            HiddenResourceStream.Unpack(reader.BaseStream, output);
        }
        else CopyStream(reader.BaseStream, output);
        output.Position = 0;
        return output;
    }
    public static SymmetricAlgorithm CreateAlgorithm(byte code) {
        switch (code) {
            case 1: return DES.Create();
            case 2: return Aes.Create();
            case 3: return TripleDES.Create();
            case 4: return Rijndael.Create();
            case 5: return RC2.Create();
            case 6: return new XorSymmetricAlgorithm();
        }
        throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
    }
    public static void CopyStream(Stream source, Stream destination) {
        byte[] buffer = new byte[4096];
        while (true) {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0) break;
            destination.Write(buffer, 0, read);
        }
    }
}
