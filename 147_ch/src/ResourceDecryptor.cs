/*
 * Turns a header-prefixed stream into a MemoryStream of its payload, rewound to the start. Decrypt
 * unmasks a metadata block with the IV that follows it, then reads flags, a cipher code for
 * CreateAlgorithm, and a key from either the metadata or the assembly's public key. It then
 * decrypts, unpacks, does both, or just copies the rest.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
    public static Stream Decrypt(Stream input)
    {
        //read header
        var reader = new BinaryReader(input);
        var metadataLength = reader.ReadUInt16();
        var metadata = new byte[metadataLength];
        reader.Read(metadata, 0, metadata.Length);
        // The unmasking loop repeats the IV across the metadata, e.g. with 16 IV bytes, metadata
        // byte 17 uses IV byte 1; an empty IV with non-empty metadata divides by zero.
        var ivLength = reader.ReadByte();
        var iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);

        //decrypt metadata
        for (int i = 0; i < metadataLength; i++) metadata[i] ^= iv[i % ivLength];
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (var metadataReader = new BinaryReader(new MemoryStream(metadata, false)))
        {
            metadataReader.ReadString(); //signature
            flags = metadataReader.ReadByte(); //flags
            var algorithmCode = metadataReader.ReadByte();
            var keySource = metadataReader.ReadByte();
            var keyLength = metadataReader.ReadByte();
            var key = new byte[keyLength];
            metadataReader.Read(key, 0, keyLength);

            //Read SymmetricAlgorithm
            if (keySource < 64)
                metadataReader.Read(key, 0, keyLength);
            else
            {
                //a protected algorithm,
                //read key from public key source
                var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }
                // Key bytes come from the public key blob at offset keySource + 12, e.g. keySource
                // 64 and keyLength 16 copy blob bytes 76 through 91.
                Buffer.BlockCopy(publicKey, keySource + 12, key, 0, keyLength);
            }
            algorithm = CreateAlgorithm(algorithmCode);
            // The base setter requires the IV length to match the algorithm's block size, e.g. 8
            // bytes for DES and 16 for Aes.
            algorithm.IV = iv;
            algorithm.Key = key;
        }

        //Decrypt
        var output = new MemoryStream();
        // Bit value 2 means the remainder of the stream is encrypted, and value 1 additionally
        // asks for unpacking, e.g. flags 3 decrypts and then unpacks.
        if ((flags & 2) != 0)
        {
            using (var cryptoStream = new CryptoStream(reader.BaseStream,
                algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }
            
            if ((flags & 1) != 0)
            {
                // Decryption leaves the position at the end, so without rewinding, Unpack would
                // read nothing.
                output.Position = 0;
                var decompressed = new MemoryStream();
                HiddenResourceStream.Unpack(output, decompressed);
                output = decompressed;
            }
        }
        else
        {
            // Without encryption, only flags exactly 1 unpacks, e.g. flags 5 falls through to a
            // plain copy.
            if (flags == 1)
                HiddenResourceStream.Unpack(reader.BaseStream, output);
            else
                CopyStream(reader.BaseStream, output);
        }
        output.Position = 0;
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
                return new XorCipher();
            default:
                throw new NotSupportedException($"Not supported encryption code {algorithmCode}");
        }
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        var buffer = new byte[4096];
        while (true)
        {
            var read = source.Read(buffer, 0, buffer.Length);
            // Copies from the source's current position until Read returns zero.
            if (read <= 0) break;
            destination.Write(buffer, 0, read);
        }
    }
}
