/*
 * Reads a stream laid out as a 16-bit header length, an XOR-masked header, an IV length byte, the
 * IV and then a payload, and returns the payload as a MemoryStream rewound to the start. The
 * header carries a string, a flag byte, an algorithm code, a key source byte and a key, which may
 * instead be taken from the executing assembly's public key. Flag bit 2 decrypts the payload with
 * the algorithm picked by CreateAlgorithm and bit 1 then unpacks it through HiddenResourceStream.
 * A flag value of exactly 1 only unpacks, and any other value copies the bytes unchanged.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
    public static Stream Decrypt(System.IO.Stream input)
    {
        int headerLength, ivLength;
        byte[] header, iv;
        System.IO.BinaryReader reader = new System.IO.BinaryReader(input);
        // The length is an unsigned 16-bit prefix, so the header holds at most 65535 bytes.
        headerLength = reader.ReadUInt16();
        header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        ivLength = reader.ReadByte();
        iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);
        for (int index = 0; index < headerLength; index++)
        {
            // Each header byte is XORed with the IV byte at its index modulo the IV length; with a
            // 16-byte IV, header byte 17 uses IV byte 1, and an empty IV makes the modulo throw
            // DivideByZeroException.
            header[index] = (byte)(header[index] ^ iv[index % ivLength]);
        }
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            byte keySource;
            int keyLength;
            byte[] key;
            keySource = headerReader.ReadByte();
            keyLength = headerReader.ReadByte();
            key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // A key source of 64 or more is an offset into the public key: the key is copied from
            // byte keySource + 12, so a source of 64 copies from byte 76.
            if (keySource >= 64)
            {
                byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }
                System.Buffer.BlockCopy(publicKey, keySource + 12, key, 0, keyLength);
            }
            else
            {
                headerReader.Read(key, 0, keyLength);
            }
            algorithm = CreateAlgorithm(algorithmCode);
            // The setters throw if the IV or key length is not legal for the chosen algorithm.
            algorithm.IV = iv;
            algorithm.Key = key;
        }
        MemoryStream output = new MemoryStream();
        if ((flags & 2) != 0)
        {
            // The reader is positioned right after the IV, so decryption reads the rest of the
            // input directly.
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }
            if ((flags & 1) != 0)
            {
                // The decrypted buffer must be rewound before it can be unpacked.
                output.Position = 0;
                MemoryStream decompressed = new System.IO.MemoryStream();
                HiddenResourceStream.Unpack(output, decompressed);
                output = decompressed;
            }
        }
        else if (flags == 1)
        {
            HiddenResourceStream.Unpack(reader.BaseStream, output);
        }
        else
        {
            CopyStream(reader.BaseStream, output);
        }
        output.Position = 0;
        return output;
    }

    /// <summary>
    /// Maps codes 1 to 6 to an algorithm instance; any other code throws NotSupportedException.
    /// </summary>
    public static SymmetricAlgorithm CreateAlgorithm(byte code)
    {
        switch (code)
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
                return new XorCipherAlgorithm();
            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
        }
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero.
        byte[] buffer = new byte[4096];
        while (true)
        {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                return;
            }
            destination.Write(buffer, 0, read);
        }
    }
}

internal struct IntPair
{
    public int First;
    public int Second;
}
