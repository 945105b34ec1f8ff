/*
 * Reads a framed header from a stream, builds a symmetric cipher from it, then decrypts and/or
 * decompresses the rest of the stream into a MemoryStream rewound to position 0. Decrypt reads a
 * length-prefixed header and a run of mask bytes, and unmasks the header with those bytes. It then
 * parses a type byte, an algorithm code, a flag and a key. CreateAlgorithm maps the code to a
 * cipher, and the type bits pick decryption, decompression, both, or a plain copy. CopyStream is
 * the shared 4096-byte copy loop. ResourceDecompressor buffers its input and unzips it. XorCipher
 * is a cipher that is also its own transform.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal struct FileHeader
{
    public int uComment;
    public int uRandom;
}

/// <summary>
/// Serves as both the algorithm and its transform, so CreateEncryptor and CreateDecryptor hand back
/// the same instance. Because XOR undoes itself, encrypting and decrypting are the same operation.
/// </summary>
internal sealed class XorCipher : SymmetricAlgorithm, ICryptoTransform
{
    private RandomNumberGenerator keyGenerator;
    public XorCipher()
    {
        keyGenerator = RandomNumberGenerator.Create();

        LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        BlockSize = 128;
        LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        KeySize = 128;
    }

    public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(Key, 0);
        iv.CopyTo(IV,  0);

        return this;
    }

    public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(Key, 0);
        iv.CopyTo(IV,  0);

        return this;
    }

    public override void GenerateIV()
    {
        var random = new byte[16];
        keyGenerator.GetBytes(random);

        IV = random;
    }

    public override void GenerateKey()
    {
        var random = new byte[16];
        keyGenerator.GetBytes(random);

        Key = random;
    }
	

    /// <summary>
    /// Each output byte is the input byte XOR Key[IV[i % ivLength] % keyLength]. For example, if
    /// IV[0] is 19 and the key is 16 bytes, byte 0 uses Key[3]. The index i restarts at 0 on every
    /// call, so the pattern follows the position within each call, not within the whole stream.
    /// </summary>
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int keyLength = Key.Length;
        int ivLength  = IV.Length;

        for (var i = 0; i < inputCount; i++)
        {
            var ivByte = IV[i % ivLength];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % keyLength]);
        }

        // Output length always equals input length; no padding is added or removed.
        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        var buffer = new byte[inputCount];

        TransformBlock(inputBuffer, inputOffset, inputCount, buffer, 0);

        return buffer;
    }

    public bool CanReuseTransform => true;

    public bool CanTransformMultipleBlocks => true;

    public int InputBlockSize => 16;

    public int OutputBlockSize => 16;
}

class ResourceDecryptor
{
    static ResourceDecryptor()
    {
    }

    /// <summary>
    /// Expected stream layout: a ushort header length, the header bytes, a byte count n, n mask
    /// bytes, then the payload, which is read from the stream's current position onward.
    /// </summary>
    public static Stream Decrypt(Stream stream)
    {
        var reader = new BinaryReader(stream);
        
        ushort size = reader.ReadUInt16();
        byte[] data = new byte[size];
        
        reader.Read(data, 0, data.Length);
            
        byte xor_count = reader.ReadByte();
        byte[] xor_data = new byte[xor_count];

        reader.Read(xor_data, 0, xor_data.Length);
        
        // The mask bytes repeat over the header. With 5 header bytes and 2 mask bytes, bytes 0, 2
        // and 4 use mask byte 0, and bytes 1 and 3 use mask byte 1.
        for (int i = 0; i < size; ++i)
        {
            data[i] = (byte)(data[i] ^ xor_data[i % xor_count]);
        }
        
        byte type = 0;
        SymmetricAlgorithm symmetricAlgorithm = null;
        
        // The unmasked header holds a length-prefixed string, which is skipped, then the type,
        // algorithm code, flag, key length s and s key bytes.
        using (var rd = new BinaryReader(new MemoryStream(data, false)))
        {
            rd.ReadString();

            type = rd.ReadByte();

            var alg = rd.ReadByte();
            var flg = rd.ReadByte();
            var s   = rd.ReadByte();

            var key = new byte[s];
            rd.Read(key, 0, s);

            // With a flag of 64 or more, the key is s bytes of the executing assembly's public
            // key, starting at offset flg + 12. A flag of 64 gives offset 76. An assembly without
            // a public key throws.
            if (flg < 64)
                rd.Read(key, 0, s);
            else
            {
                var pk = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (pk == null)
                    throw new InvalidOperationException();

                Buffer.BlockCopy(pk, flg + 12, key, 0, s);
            }

            symmetricAlgorithm = CreateAlgorithm(alg);
            symmetricAlgorithm.Key = key;
            // The mask bytes double as the IV, so their count must be a legal block size for the
            // chosen cipher, such as 16 for Aes; otherwise the IV setter throws.
            symmetricAlgorithm.IV  = xor_data;
        }
        
        MemoryStream result;
        
        // Type bit 2 decrypts the payload, and if bit 1 is also set the decrypted bytes are then
        // decompressed. Type 3 therefore decrypts then unzips, type 1 only unzips, and any other
        // value with bit 2 clear, such as 0 or 5, is copied unchanged.
        if ((type & 2) != 0)
        {
            result = new MemoryStream();
            
            using (var cryptoStream = new CryptoStream(reader.BaseStream, symmetricAlgorithm.CreateDecryptor(),
                       CryptoStreamMode.Read))
                CopyStream(cryptoStream, result);
            
            if ((type & 1) != 0)
            {
                // CopyStream left the position at the end, so it is rewound before decompression
                // reads the result.
                result.Position = 0;

                MemoryStream tempStream = new MemoryStream();
                
                ResourceDecompressor.Decompress(result, tempStream);

                result = tempStream;
            }
        }
        else if (type == 1)
            ResourceDecompressor.Decompress(reader.BaseStream, result = new MemoryStream());
        else
            CopyStream(reader.BaseStream, result = new MemoryStream());

        result.Position = 0;

        return result;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte code)
    {
        // Codes 1 to 6 are accepted; any other code throws NotSupportedException.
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
                return new XorCipher();
            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}",
                    code));
        }
    }

    /// <summary>
    /// Copies from the current position until Read returns 0 or less, and leaves both streams open
    /// and positioned at their ends.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        var buffer = new byte[4096];

        while (true)
        {
            var i = source.Read(buffer, 0, buffer.Length);
            if (i <= 0)
                break;
            destination.Write(buffer, 0, i);
        }
    }
}

internal static class ResourceDecompressor
{
    /// <summary>
    /// The whole source is buffered first because UnzipBytes takes a complete byte array.
    /// </summary>
    public static void Decompress(Stream source, Stream destination)
    {
        MemoryStream memoryStream = new MemoryStream();
        ResourceDecryptor.CopyStream(source, memoryStream);
        byte[] data = ch.AlraBex.Lantaria.Compression.CompressionUtil.UnzipBytes(memoryStream.ToArray());
        destination.Write(data, 0, data.Length);
    }
}
