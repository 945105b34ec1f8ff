/*
 * Restores a stored resource stream whose header is XOR-masked and whose payload may be encrypted,
 * compressed or both. DecodeStream reads and unmasks the header, gets a cipher by code from
 * CreateAlgorithm, and takes the key from the header or from the executing assembly's public key.
 * The remaining input is then decrypted, unpacked or copied into a MemoryStream, which is rewound
 * before it is returned. XorSymmetricAlgorithm is one of the ciphers CreateAlgorithm can return,
 * and it serves as both the algorithm and its transform.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

internal struct IntPair
{
    public int First;

    public int Second;
}

/// <summary>
/// Simple XOR cipher exposed as a symmetric algorithm.
/// </summary>
internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
    public XorSymmetricAlgorithm()
    {
        random = RandomNumberGenerator.Create();

        // Key and block sizes are fixed at 128 bits, so any Key or IV assigned must be 16 bytes.
        LegalKeySizesValue = [new KeySizes(128, 128, 0)];
        KeySize = 128;
        LegalBlockSizesValue = [new KeySizes(128, 128, 0)];
        BlockSize = 128;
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
    } // GenerateIV

    public override void GenerateKey()
    {
        byte[] key = new byte[16];
        random.GetBytes(key);
        Key = key;
    } // GenerateKey

    /// <summary>
    /// Each output byte is the input byte XORed with a key byte picked by the IV. With IV[0] = 20
    /// and a 16-byte key, byte 0 uses Key[4]. The index restarts at zero on every call, so the IV
    /// pattern restarts with each block passed in.
    /// </summary>
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int keyLength = Key.Length;
        int ivLength = IV.Length;

        for (int index = 0; index < inputCount; ++index)
        {
            int ivValue = IV[index % ivLength];

            outputBuffer[index + outputOffset] = (byte)(inputBuffer[index + inputOffset] ^ Key[ivValue % keyLength]);
        }

        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        var output = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);

        return output;
    }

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

    private readonly RandomNumberGenerator random;
}

internal class ResourceStreamDecoder
{
    private const byte CompressFlag = 1;

    private const byte EncryptFlag = 2;

    public static Stream DecodeStream(Stream input)
    {
        int headerLength, maskLength, index;
        byte[] header;
        byte[] mask;

        var reader = new BinaryReader(input);

        // Input layout: a UInt16 header length, the header bytes, one byte of mask length, the
        // mask bytes, then the payload.
        headerLength = reader.ReadUInt16();
        header = new byte[headerLength];

        reader.Read(header, 0, headerLength);

        maskLength = reader.ReadByte();
        mask = new byte[maskLength];

        reader.Read(mask, 0, mask.Length);

        // Repeats the mask across the header; a mask length of zero throws DivideByZeroException
        // here.
        for (index = 0; index < headerLength; ++index)
        {
            header[index] = (byte)(header[index] ^ mask[index % maskLength]);
        }

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;

        byte keyOffset = 0;
        int keyLength = 0;
        byte[] key = null;

        using (var headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The header begins with a length-prefixed string, which is read and discarded before
            // the flags.
            headerReader.ReadString();

            flags = headerReader.ReadByte();
            byte algorithmCode = headerReader.ReadByte();
            keyOffset = headerReader.ReadByte();
            keyLength = headerReader.ReadByte();
            key = new byte[keyLength];

            headerReader.Read(key, 0, keyLength);

            // Offsets below 64 take the key from header bytes. Larger offsets copy keyLength bytes
            // of the public key starting at keyOffset + 12, so offset 64 with length 16 copies
            // bytes 76 to 91. A null public key throws InvalidOperationException.
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                if (Assembly.GetExecutingAssembly().GetName().GetPublicKey() is not byte[] publicKey)
                {
                    throw new InvalidOperationException();
                }

                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }

            algorithm = CreateAlgorithm(algorithmCode);
            algorithm.Key = key;
            // The mask also serves as the IV, so its length must be a valid IV size for the chosen
            // algorithm.
            algorithm.IV = mask;
        }

        MemoryStream output = new MemoryStream();

        // When the encrypt bit is set, the payload is decrypted first and then unpacked if the
        // compress bit is also set, as with flags 3. Without encryption, only flags exactly 1
        // unpacks; any other value, such as 0 or 5, copies the payload unchanged.
        if ((flags & EncryptFlag) != 0)
        {
            using (var cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }

            if ((flags & CompressFlag) != 0)
            {
                var decompressed = new MemoryStream();
                output.Position = 0;

                HiddenResourceStream.Unpack(output, decompressed);
                output = decompressed;
            }
        }
        else
        {
            if (flags == CompressFlag)
            {
                HiddenResourceStream.Unpack(reader.BaseStream, output);
            }
            else
            {
                CopyStream(reader.BaseStream, output);
            }
        }

        output.Position = 0;
        return output;
    }

    #region Cryptographic support
    /// <summary>
    /// Gets a symmetric algorithm from its arcaik id
    /// </summary>
    /// <param name="code">Cryptographic algorithm</param>
    /// <returns>A symmetric cryptographic algorithm</returns>
    /// <exception cref="NotSupportedException"></exception>
    public static SymmetricAlgorithm CreateAlgorithm(byte code)
    {
        // Codes 1 to 6 map to the listed algorithms; any other code throws NotSupportedException.
        switch (code)
        {
            case 1: return DES.Create();
            case 2: return Aes.Create();
            case 3: return TripleDES.Create();
            case 4: return Rijndael.Create();
            case 5: return RC2.Create();
            case 6: return new XorSymmetricAlgorithm();
            default:
                throw new NotSupportedException
                (
                    string.Format("Not supported encryption code {0}", code)
                );
        }
    } // CreateAlgorithm

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns zero or less; neither stream is rewound or
    /// closed.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        var buffer = new byte[4096];
        while (true)
        {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                break;
            }

            destination.Write(buffer, 0, read);
        }
    } // CopyStream
    #endregion
}
