/*
 * Turns a stored resource stream back into a readable MemoryStream. The stream holds a 16-bit
 * header length, the header, a one-byte IV length, the IV, and then the payload. The header is
 * unmasked with the IV and then read for flags, an algorithm code and key material. The payload is
 * then decrypted and/or unpacked as the flags say, and the result is rewound to position 0.
 * XorCryptoAlgorithm is one of the algorithms CreateAlgorithm can return; it acts as its own
 * encryptor and decryptor.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
/// <summary>
/// Both Create methods return this same instance, so encrypting and decrypting are the same XOR and
/// share one Key and IV.
/// </summary>
internal sealed class XorCryptoAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
    private RandomNumberGenerator random;
    public XorCryptoAlgorithm()
    {
        random = RandomNumberGenerator.Create();
        LegalBlockSizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
        BlockSize = 128;
        LegalKeySizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
        KeySize = 128;
    }
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
    {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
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
        byte[] iv = new byte[16];
        random.GetBytes(iv);
        IV = iv;
    }
    public override void GenerateKey()
    {
        byte[] key = new byte[16];
        random.GetBytes(key);
        Key = key;
    }
    /// <summary>
    /// Each output byte is the input byte XOR Key[IV[i % ivLength] % keyLength], so the IV picks
    /// the key byte for each position. For example, with IV[0] = 21 and a 16-byte key, byte 0 is
    /// masked with Key[5]. Because i restarts at 0 on every call, the mask depends on the position
    /// within the block, not within the stream.
    /// </summary>
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int keyLength = Key.Length;
        int ivLength = IV.Length;
        for (int i = 0; i < inputCount; i++)
        {
            int ivByte = IV[i % ivLength];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % keyLength]);
        }
        return inputCount;
    }
    /// <summary>
    /// The output has exactly inputCount bytes with no padding, so a zero count gives an empty
    /// array.
    /// </summary>
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        byte[] output = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);
        return output;
    }
    /// <summary>
    /// No state changes between calls, which is why reuse and multi-block input are reported as
    /// allowed.
    /// </summary>
    public bool CanReuseTransform => true;
    public bool CanTransformMultipleBlocks => true;
    public int InputBlockSize => 16;
    public int OutputBlockSize => 16;
}
internal class ResourceDecryptor
{
    /// <summary>
    /// In flags, bit 2 means the payload is encrypted and bit 1 means it is packed.
    /// </summary>
    public static Stream DecryptStream(Stream input)
    {
        BinaryReader reader = new BinaryReader(input);
        ushort headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, header.Length);
        byte ivLength = reader.ReadByte();
        byte[] iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);
        int index = 0;
        // Unmasks the header: header byte i is XORed with iv[i % ivLength]. With an 8-byte IV,
        // header byte 10 uses iv[2]. An IV length of zero with a non-empty header makes the modulo
        // throw.
        while (index < headerLength)
        {
            header[index] = (byte)(header[index] ^ iv[index % ivLength]);
            index++;
        }
        byte flags = 0;
        SymmetricAlgorithm symmetricAlgorithm = null;
        BinaryReader headerReader = new BinaryReader(new MemoryStream(header, writable: false));
        try
        {
            // The header starts with a length-prefixed string, which is read and discarded.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            byte keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // An offset below 64 takes the key from the header. Otherwise the key is copied from
            // the executing assembly's public key, starting at keyOffset + 12. If the assembly has
            // no public key, an exception is thrown.
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            symmetricAlgorithm = CreateAlgorithm(algorithmCode);
            symmetricAlgorithm.Key = key;
            // The IV that masked the header is also the cipher IV.
            symmetricAlgorithm.IV = iv;
        }
        finally
        {
            if (headerReader != null)
            {
                ((IDisposable)headerReader).Dispose();
            }
        }
        MemoryStream memoryStream = new MemoryStream();
        if ((flags & 2) != 0)
        {
            // Decrypts straight from the underlying stream at its current position, which is just
            // past the IV.
            CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read);
            try
            {
                CopyStream(cryptoStream, memoryStream);
            }
            finally
            {
                if (cryptoStream != null)
                {
                    ((IDisposable)cryptoStream).Dispose();
                }
            }
            // When both bits are set, the decrypted bytes are rewound and unpacked into a new
            // stream that replaces the result.
            if ((flags & 1) != 0)
            {
                memoryStream.Position = 0L;
                MemoryStream decompressedStream = new MemoryStream();
                HiddenResourceStream.Unpack(memoryStream, decompressedStream);
                memoryStream = decompressedStream;
            }
        }
        else if (flags == 1)
        {
            // This compares the whole byte, so a value of exactly 1 means packed but not
            // encrypted. Any other value without bit 2 falls through to a plain copy.
            HiddenResourceStream.Unpack(reader.BaseStream, memoryStream);
        }
        else
        {
            CopyStream(reader.BaseStream, memoryStream);
        }
        // Rewinds so the caller reads from the start.
        memoryStream.Position = 0L;
        return memoryStream;
    }
    /// <summary>
    /// Codes 1 to 6 map to algorithms; any other code throws NotSupportedException.
    /// </summary>
    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmCode)
    {
        return algorithmCode switch
        {
            1 => DES.Create(),
            2 => Aes.Create(),
            3 => TripleDES.Create(),
            4 => Rijndael.Create(),
            5 => RC2.Create(),
            6 => new XorCryptoAlgorithm(),
            _ => throw new NotSupportedException($"Not supported encryption code {algorithmCode}"),
        };
    }
    /// <summary>
    /// Copies in 4096-byte chunks until Read returns 0. Neither stream is rewound or closed.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        byte[] buffer = new byte[4096];
        while (true)
        {
            int count = source.Read(buffer, 0, buffer.Length);
            if (count <= 0)
            {
                break;
            }
            destination.Write(buffer, 0, count);
        }
    }
}
internal partial struct IntPair
{
}
