/*
 * Turns an embedded resource stream into a readable in-memory stream. Decrypt reads a
 * length-prefixed header and an IV, unmasks the header by XOR with the IV, and takes a flags byte,
 * an algorithm code and key material from it. The flags decide whether the rest of the stream is
 * decrypted, unpacked, both, or copied as is. CreateAlgorithm picks the cipher and CopyStream
 * moves the bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Reads an embedded stream whose header is scrambled and whose payload may be encrypted and compressed
/// </summary>
internal class ResourceDecryptor
{
    public static Stream Decrypt(Stream input)
    {
        var reader = new BinaryReader(input);

        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);

        // The IV is also the repeating XOR mask for the header, so an IV length of zero makes the
        // modulo below throw for any non-empty header.
        int ivLength = reader.ReadByte();
        byte[] iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);

        for (int index = 0; index < headerLength; index++)
        {
            // Example: with a 3-byte IV, header byte 4 is XORed with iv[1].
            header[index] = (byte)(header[index] ^ iv[index % ivLength]);
        }

        byte flags;
        SymmetricAlgorithm algorithm;
        using (var headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // Skips a leading length-prefixed string whose value is not used.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();

            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                // Otherwise the key is copied from the executing assembly's public key, starting
                // keyOffset + 12 bytes in; when no public key is returned the method throws.
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }

                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }

            algorithm = CreateAlgorithm(algorithmCode);
            algorithm.IV = iv;
            algorithm.Key = key;
        }

        var output = new MemoryStream();
        // Flag value 2 marks an encrypted payload, and if value 1 is also set the decrypted bytes
        // are unpacked afterwards. Without value 2, only flags equal to exactly 1 unpack; any
        // other value copies the payload unchanged.
        if ((flags & 2) != 0)
        {
            using (var cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }

            if ((flags & 1) != 0)
            {
                // Rewinds the decrypted buffer so that unpacking reads from its start.
                output.Position = 0L;
                var decompressed = new MemoryStream();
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

        // Rewinds so that callers read the result from the beginning.
        output.Position = 0L;
        return output;
    }

    /// <summary>
    /// Maps codes 1 to 6 to a cipher; any other code throws NotSupportedException.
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
                return new CustomSymmetricAlgorithm();
            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
        }
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero.
        byte[] buffer = new byte[4096];
        while (true)
        {
            int count = source.Read(buffer, 0, buffer.Length);
            if (count <= 0)
            {
                return;
            }

            destination.Write(buffer, 0, count);
        }
    }
}

internal struct ValuePair
{
    public int First;
    public int Second;
}
