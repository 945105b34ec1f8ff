/*
 * Turns a resource stream into a MemoryStream positioned at 0. It reads a masked header, unmasks
 * it and takes flags, a cipher code and a key from it; the rest of the stream is then decrypted
 * with the chosen SymmetricAlgorithm, unpacked by HiddenResourceStream, both, or copied as is,
 * depending on the flags.
 */
using ch.AlraBex.Lantaria;
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceStreamDecoder
{
    public static Stream Decode(Stream input)
    {
        BinaryReader reader = new BinaryReader(input);
        // Input layout: a UInt16 header length, the header bytes, a one-byte mask length, then the
        // mask.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int maskLength = reader.ReadByte();
        byte[] mask = new byte[maskLength];
        reader.Read(mask, 0, maskLength);
        // The mask repeats over the header; with a 4-byte mask, header byte 5 is XORed with
        // mask[1].
        for (int index = 0; index < headerLength; ++index)
            header[index] = (byte)(header[index] ^ mask[index % maskLength]);
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading string is read and discarded; flags, cipher code, key source and key
            // length follow, one byte each.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            byte keySource = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] buffer = new byte[keyLength];
            headerReader.Read(buffer, 0, keyLength);
            // Below 64 the key bytes come from the header; otherwise they are copied from the
            // executing assembly's public key starting at keySource + 12, and a missing public key
            // throws.
            if (keySource < 64)
            {
                headerReader.Read(buffer, 0, keyLength);
            }
            else
            {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                    throw new InvalidOperationException();
                Buffer.BlockCopy(publicKey, keySource + 12, buffer, 0, keyLength);
            }
            algorithm = ResourceStreamDecoder.CreateAlgorithm(algorithmCode);
            algorithm.Key = buffer;
            // The same mask that unmasked the header is used as the IV.
            algorithm.IV = mask;
        }
        MemoryStream output = new MemoryStream();
        // Flag bit 2 means decrypt, and bit 1 then also unpacks the decrypted bytes; without bit 2
        // only a flags value of exactly 1 unpacks, and any other value copies the bytes unchanged.
        if ((flags & 2) != 0)
        {
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                ResourceStreamDecoder.CopyStream(cryptoStream, output);
            if ((flags & 1) != 0)
            {
                output.Position = 0L;
                MemoryStream decompressed = new MemoryStream();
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
            ResourceStreamDecoder.CopyStream(reader.BaseStream, output);
        }
        output.Position = 0L;
        return output;
    }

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
                return new XorCipherAlgorithm();
            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
        }
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns 0.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        byte[] buffer = new byte[4096];
        while (true)
        {
            int count = source.Read(buffer, 0, buffer.Length);
            if (count > 0)
                destination.Write(buffer, 0, count);
            else
                break;
        }
    }
}
