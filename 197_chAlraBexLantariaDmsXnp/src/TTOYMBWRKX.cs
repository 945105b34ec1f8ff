using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Simple XOR encryption algorithm
/// </summary>
internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
    private RandomNumberGenerator random;

    /// <summary>
    /// Ctor
    /// </summary>
    public XorSymmetricAlgorithm()
    {
        // Only 128-bit keys and blocks are legal, matching the 16-byte arrays made by GenerateKey
        // and GenerateIV.
        LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        KeySize = 128;
        LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        BlockSize = 128;

        random = RandomNumberGenerator.Create();
    }

    /// <summary>
    /// Creates encryptor
    /// </summary>
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
    {
        rgbKey.CopyTo(this.Key, 0);
        rgbIV.CopyTo(this.IV, 0);
        // The same instance serves as encryptor and decryptor.
        return this;
    }

    /// <summary>
    /// Creates decryptor
    /// </summary>
    public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
    {
        rgbKey.CopyTo(this.Key, 0);
        rgbIV.CopyTo(this.IV, 0);
        return this;
    }

    /// <summary>
    /// Generates random initvec
    /// </summary>
    public override void GenerateIV()
    {
        byte[] iv = new byte[16];

        random.GetBytes(iv);

        this.IV = iv;
    }

    /// <summary>
    /// Generates random key
    /// </summary>
    public override void GenerateKey()
    {
        byte[] key = new byte[16];

        random.GetBytes(key);

        this.Key = key;
    }

    /// <summary>
    /// Transforms block
    /// </summary>
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int ivLength = IV.Length;
        int keyLength = Key.Length;
        int i = 0;
        while (i < inputCount)
        {
            int b = IV[i % ivLength];
            // Each output byte is input XOR Key[IV[i % ivLength] % keyLength], with i restarting
            // at zero on every call; a 16-byte key and IV byte 0x13 select Key[3]. XOR undoes
            // itself, so one transform serves both directions.
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[b % keyLength]);
            i++;
        }
        // Every input byte is written at once, so output length always equals inputCount.
        return inputCount;
    }

    /// <summary>
    /// Transforms final block
    /// </summary>
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        byte[] dst = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, dst, 0);
        return dst;
    }

    /// <summary>
    /// Allow reuse
    /// </summary>
    public bool CanReuseTransform => true;

    /// <summary>
    /// Allow multiple blocks
    /// </summary>
    public bool CanTransformMultipleBlocks => true;

    /// <summary>
    /// Input block size
    /// </summary>
    public int InputBlockSize => 16;

    /// <summary>
    /// Output block size
    /// </summary>
    public int OutputBlockSize => 16;
}

/// <summary>
/// Encapsulates the encryption that matches the configuration packages.
/// </summary>
internal class ConfigurationPackageDecryptor
{
    /// <summary>
    /// Decrypts the stream originating from a XNP configuration package.
    /// </summary>
    /// <param name="cipherStream">The input stream of cipher data.</param>
    /// <returns>A stream in plaintext with the content.</returns>
    public static Stream Decrypt(Stream cipherStream)
    {
        byte[] header;
        byte[] iv;
        int i;
        BinaryReader reader = new BinaryReader(cipherStream);
        // Layout: a UInt16 header length, the header, a one-byte IV length, then the IV; the
        // payload follows.
        int headerLength = reader.ReadUInt16();
        header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int ivLength = reader.ReadByte();
        iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);
        for (i = 0; i < headerLength; i++)
        {
            // The header is XORed with the repeated IV: with 16 IV bytes, header byte 20 uses
            // iv[4]. A zero IV length throws on a non-empty header.
            header[i] = (byte)(header[i] ^ iv[i % ivLength]);
        }

        // Read the decoded header
        byte flags = 0;
        byte[] key;
        int keyOffset;
        System.Security.Cryptography.SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // Skips a length-prefixed string that nothing here uses.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);

            // Offsets of 64 and above take the key from the assembly's public key
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else if (Assembly.GetExecutingAssembly().GetName().GetPublicKey() is
                { } publicKey)
            {
                // The +12 skips the 12-byte header of the strong-name public key blob; keyOffset +
                // 12 + keyLength must fit inside the blob.
                Buffer.BlockCopy(publicKey, keyOffset + 12, key,
                    0, keyLength);
            }
            else
            {
                throw new InvalidOperationException();
            }

            algorithm = GetAlgorithm(algorithmCode);
            algorithm.Key = key;
            algorithm.IV = iv;
        }

        MemoryStream output = new MemoryStream();

        // Decrypt/decompress the file?
        if ((flags & 0x02) != 0)
        {
            // Flag 0x02 marks encrypted content and 0x01 compressed; decryption must run before
            // unpacking. The CryptoStream continues right after the IV, and disposing it also
            // closes cipherStream.
            using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(
                       reader.BaseStream, algorithm.CreateDecryptor(),
                       System.Security.Cryptography.CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }

            if ((flags & 0x01) != 0)
            {
                // CopyStream left the position at the end; Unpack must read from the start.
                output.Position = 0;
                MemoryStream
                    decompressed = new MemoryStream();
                HiddenResourceStream.Unpack(output,
                    decompressed);
                output = decompressed;
            }
        }

        // Or just pass it through?
        else if (flags == 0x01)
        {
            // Without 0x02, only a flags value of exactly 0x01 unpacks; any other value is copied
            // through unchanged.
            HiddenResourceStream.Unpack(reader.BaseStream,
                output);
        }
        else
        {
            CopyStream(reader.BaseStream, output);
        }

        // Rewound so the caller reads the plaintext from its first byte.
        output.Position = 0;
        return output;
    }

    /// <summary>
    /// Obtains the algorithm used for encrypting the content.
    /// </summary>
    /// <param name="algorithmCode">The encryption byte identifier in the packed header.</param>
    /// <returns>A <see cref="System.Security.Cryptography.SymmetricAlgorithm"/>.</returns>
    /// <exception cref="NotSupportedException">Occurs when an unknown encryption algorithm is requested.</exception>
    public static System.Security.Cryptography.SymmetricAlgorithm GetAlgorithm(byte algorithmCode)
    {
        switch (algorithmCode)
        {
            case 0x01:
                return DES.Create();

            case 0x02:
                return Aes.Create();

            case 0x03:
                return TripleDES.Create();

            case 0x04:
                return Rijndael.Create();

            case 0x05:
                return RC2.Create();

            case 0x06:
                return new XorSymmetricAlgorithm();

            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
        }
    }

    /// <summary>
    /// Copies one input to a stream
    /// </summary>
    /// <param name="input"></param>
    /// <param name="output"></param>
    public static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[4096];
        while (true)
        {
            int cnt = input.Read(buffer, 0, buffer.Length);
            if (cnt <= 0)
                return;
            output.Write(buffer, 0, cnt);
        }
    }
}
