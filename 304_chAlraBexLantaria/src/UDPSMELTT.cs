/*
 * Unpacks an embedded resource stream. It reads a masked header and unmasks it. The header yields
 * flags, an algorithm code and key material. The remaining payload is then decrypted,
 * decompressed, both, or copied as is into a MemoryStream that is rewound to position 0.
 * XorSymmetricAlgorithm is a SymmetricAlgorithm that serves as its own transform and is chosen
 * when the header's code is 6.
 */
using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// The encryptor and the decryptor are the same object. Each byte is XORed with a key byte selected
/// through the IV, so running the same bytes through twice at the same positions restores them.
/// </summary>
sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
    public XorSymmetricAlgorithm()
    {
        // Key and block size are fixed at 128 bits (16 bytes), and that is the only legal size.
        KeySizeValue = 128;
        BlockSizeValue = 128;
        LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
    }

    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
    {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        // Returns the algorithm itself as the transform, so encryption and decryption share one
        // object.
        return this;
    }

    public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
    {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        return this;
    }

    public override void GenerateIV()
    {
        // Draws 16 random bytes to match the 128-bit size.
        byte[] r = new byte[16];
        RandomNumberGenerator.Create().GetBytes(r);
        IV = r;
    }

    public override void GenerateKey()
    {
        byte[] r = new byte[16];
        RandomNumberGenerator.Create().GetBytes(r);
        Key = r;
    }

    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int keyLength = Key.Length;
        int ivLength = IV.Length;

        // Output byte s is input byte s XORed with Key[IV[s mod ivLength] mod keyLength]. For
        // example, with a 16-byte IV whose first byte is 20 and a 16-byte key, byte 0 uses Key[4].
        // The index s restarts at 0 on each call, so the pattern depends on the position within
        // the call.
        for (int s = 0; s < inputCount; s++)
        {
            int ivValue = IV[s % ivLength];
            outputBuffer[s + outputOffset] = (byte)(inputBuffer[s + inputOffset] ^ Key[ivValue % keyLength]);
        }

        // Reports all input bytes as written; nothing is buffered between calls.
        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        // The final block goes through the same per-byte path into a new array of exactly
        // inputCount bytes; an input count of zero yields an empty array.
        byte[] r = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, r, 0);
        return r;
    }

    /// <summary>
    /// Reading Key and IV does not change them, so one transform can be reused and given many
    /// blocks at once.
    /// </summary>
    public bool CanReuseTransform
    {
        get
        {
            return true;
        }
    }

    public bool CanTransformMultipleBlocks
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Input and output blocks are 16 bytes, matching the block size set in the constructor.
    /// </summary>
    public int InputBlockSize
    {
        get
        {
            return 16;
        }
    }

    public int OutputBlockSize
    {
        get
        {
            return 16;
        }
    }
}

class ResourceStreamDecoder
{
    /// <summary>
    /// Expects this layout: a UInt16 header length, the header, a one-byte mask length, the mask,
    /// then the payload up to the end of the input.
    /// </summary>
    public static Stream Decode(Stream input)
    {
        BinaryReader reader = new BinaryReader(input);

        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, header.Length);

        int maskLength = reader.ReadByte();
        byte[] mask = new byte[maskLength];
        reader.Read(mask, 0, mask.Length);

        // Unmasks the header by XORing each byte with the mask, repeating the mask cyclically; for
        // example, with a 3-byte mask, header byte 4 uses mask byte 1.
        for (int w = 0; w < headerLength; w++)
            header[w] ^= mask[w % maskLength];

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;

        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // Skips a leading length-prefixed string, then reads the flag byte, the algorithm
            // code, the key offset and the key length.
            headerReader.ReadString();
            flags = headerReader.ReadByte();

            byte algorithmCode = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);

            if (keyOffset < 64)
                headerReader.Read(key, 0, keyLength);
            else
            {
                // For a key offset of 64 or more, the key bytes come from the executing assembly's
                // public key, starting 12 bytes past the offset. An assembly without a public key
                // throws InvalidOperationException.
                byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                    throw new InvalidOperationException();

                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }

            algorithm = CreateAlgorithm(algorithmCode);

            // The mask also serves as the IV. Setting Key and IV throws if a length is not legal
            // for the chosen algorithm.
            algorithm.Key = key;
            algorithm.IV = mask;
        }

        Stream output = new MemoryStream();

        // Flag bit value 2 means encrypted: the payload is decrypted into memory, and flag bit
        // value 1 then decompresses the decrypted bytes. Without bit 2, only a flag byte of
        // exactly 1 decompresses; any other value copies the payload as is, so flags 5 gives a
        // plain copy.
        if ((flags & 2) != 0)
        {
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                CopyStream(cryptoStream, output);

            if ((flags & 1) != 0)
            {
                // Rewinds the decrypted buffer so that decompression reads it from the start.
                output.Position = 0;
                Stream decompressed = new MemoryStream();
                Decompress(output, decompressed);
                output = decompressed;
            }
        }
        else
        {
            if (flags == 1)
                Decompress(reader.BaseStream, output);
            else
                CopyStream(reader.BaseStream, output);
        }

        // Rewinds the result so the caller reads from the beginning.
        output.Position = 0;
        return output;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmCode)
    {
        // Maps the header's code to an algorithm: 1 DES, 2 AES, 3 TripleDES, 4 Rijndael, 5 RC2, 6
        // the XOR algorithm above. Any other code throws NotSupportedException with the code in
        // the message.
        switch (algorithmCode)
        {
            case 1: return DES.Create();
            case 2: return Aes.Create();
            case 3: return TripleDES.Create();
            case 4: return Rijndael.Create();
            case 5: return RC2.Create();
            case 6: return new XorSymmetricAlgorithm();
            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
        }
    }

    public static void Decompress(Stream source, Stream destination)
    {
        // Buffers the whole remaining source, unzips it in one call and writes the result, so
        // memory holds both the compressed and the uncompressed data at once.
        MemoryStream memoryStream = new MemoryStream();
        CopyStream(source, memoryStream);
        byte[] data = ch.AlraBex.Lantaria.Compression.CompressionUtil.UnzipBytes(memoryStream.ToArray());
        destination.Write(data, 0, data.Length);
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero, without rewinding either stream, so
        // both positions advance.
        byte[] data = new byte[4096];
        while (true)
        {
            int read = source.Read(data, 0, data.Length);
            if (read <= 0)
                break;

            destination.Write(data, 0, read);
        }
    }
};
