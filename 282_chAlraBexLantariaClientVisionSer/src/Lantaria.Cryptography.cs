using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Reflection;

// Supports multiple encryption algorithms:
// DES(1), AES(2), Triple DES(3), Rijndael(4), RC2(5), and a simple XOR transform by using XorCrypto (6).
internal sealed class XorCrypto : SymmetricAlgorithm, ICryptoTransform
{
    private RandomNumberGenerator _random;

    /// <summary>
    /// This one object is both the algorithm and its transform, so encryption and decryption share
    /// one state. XOR makes the two directions the same operation.
    /// </summary>
    public XorCrypto()
    {
        this._random = RandomNumberGenerator.Create();
        // Key and block are fixed at 128 bits, so Key and IV hold 16 bytes, matching GenerateKey
        // and GenerateIV.
        base.LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        base.KeySize = 128;
        base.LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        base.BlockSize = 128;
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
        var tempArray = new byte[16];
        this._random.GetBytes(tempArray);
        IV = tempArray;
    }

    public override void GenerateKey()
    {
        var tempArray = new byte[16];
        this._random.GetBytes(tempArray);
        Key = tempArray;
    }

    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int lenK = this.Key.Length;
        int lenI = this.IV.Length;
        for (int inputIdx = 0; inputIdx < inputCount; inputIdx++)
        {
            // The IV byte at each position picks the key byte. For example, IV byte 37 selects
            // Key[37 % 16] = Key[5].
            var r = this.IV[inputIdx % lenI];
            outputBuffer[inputIdx + outputOffset] = (byte)(inputBuffer[inputIdx + inputOffset] ^ this.Key[r % lenK]);
        }

        // No padding, so output length always equals input length.
        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        var result = new byte[inputCount];
        this.TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
        return result;
    }

    /// <summary>
    /// No state is kept between calls, so reuse is allowed.
    /// </summary>
    public bool CanReuseTransform
    {
        get { return true; }
    }

    public bool CanTransformMultipleBlocks
    {
        get { return true; }
    }

    public int InputBlockSize
    {
        get { return 16; }
    }

    public int OutputBlockSize
    {
        get { return 16; }
    }
}

internal struct DecryptInfo
{
    public int DataOffet;
    public int DataLength;
}

internal class LantariaCrypto
{
    public static Stream DecryptData(Stream dataStream)
    {
        int dataLength, keyLength, i = 0;
        byte[] data;
        byte[] key;
        var reader = new BinaryReader(dataStream);

        // Read the length of data (actually unsigned int16)
        dataLength = reader.ReadUInt16();

        // Create data array and read data bytes
        data = new byte[dataLength];

        // Read data from stream
        reader.Read(data, 0, dataLength);

        // Create the array used to contain key
        keyLength = reader.ReadByte();

        // Create data array and read data bytes 
        key = new byte[keyLength];

        // Read key from stream
        reader.Read(key, 0, keyLength);

        // Decrypt data with obfuscated key
        for (i = 0; i < dataLength; i++)
        {
            // The key repeats over the data. With a 4-byte key, byte 9 uses key[1].
            data[i] = (byte)(data[i] ^ key[i % keyLength]);
        }

        // Encryption flag
        var flag = (byte)0;
        SymmetricAlgorithm symmetric;

        // Read decryption info
        using (var reader1 = new BinaryReader(new MemoryStream(data, false)))
        {
            // Must still be consumed so the flag bytes are read at the right offset.
            reader1.ReadString(); // not used

            flag = reader1.ReadByte(); // 2: encrypted, 1: compressed
            var flag2 = reader1.ReadByte(); // Algorithm. 1:DES, 2:AES, 3:Triple DES, 4:Rijndael, 5:RC2 and 6:XOR
            var keyPosition = reader1.ReadByte(); // the place of extracted key
            keyLength = reader1.ReadByte(); // Length of decrypting key

            // Create the array used to contain key
            var cryptoKey = new byte[keyLength];

            // Read key from stream
            reader1.Read(cryptoKey, 0, keyLength);

            // Extract key from the public key
            if (keyPosition < 64)
                reader1.Read(cryptoKey, 0, keyLength); // Key follows decryption info
            else
            {
                var currentAssembly = Assembly.GetExecutingAssembly();
                var publicKey = currentAssembly.GetName().GetPublicKey();
                if (publicKey == null) throw new InvalidOperationException();

                // Skip the 12-byte header of the public key.
                Buffer.BlockCopy(src: publicKey, srcOffset: 12 + keyPosition, dst: cryptoKey, dstOffset: 0, count: keyLength);
            }

            // Get crypto provider
            symmetric = GetCryptoObject(flag2);

            // Set decrypting key
            symmetric.Key = cryptoKey;

            // The obfuscation key serves as IV
            symmetric.IV = key;
        }

        // Create memory stream to contain clear data
        var clearStream = new MemoryStream();

        // Is the data encrypted?
        if ((flag & 2) != 0)
        {
            // Decrypt data        
            using (var cStream = new CryptoStream(dataStream, symmetric.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cStream, clearStream);
            }

            // Decompress data
            if ((flag & 1) != 0)
            {
                // CopyStream leaves the position at the end, so rewind before unpacking.
                clearStream.Position = 0;
                Stream compressedStream = clearStream;
                clearStream = new MemoryStream();
                HiddenResourceStream.Unpack(compressedStream, clearStream);
            }
            else
            {
                clearStream.Position = 0;
            }
        }
        else // Only compressed (without encryption)
        {
            // An exact comparison: any flag other than 1 with bit 2 clear is copied as is.
            if (flag == 1)
            {
                // Decompress data
                HiddenResourceStream.Unpack(dataStream, clearStream);
            } // Neither compressed nor encrypted
            else
            {
                // Just copy the data
                CopyStream(dataStream, clearStream);
            }
        }

        // Rewound so the caller reads from the start.
        clearStream.Position = 0;

        return clearStream;
    }

    // Get object by coding
    public static SymmetricAlgorithm GetCryptoObject(byte flag)
    {
        switch (flag)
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
                return new XorCrypto();
            default:
                throw new NotSupportedException($"Not supported encryption code {flag}");
        }
    }

    // Copy one stream to another
    public static void CopyStream(Stream sourcestream, Stream destinationstream)
    {
        const int bufferLength = 4 * 1024;
        // Buffer for read
        var buffer = new byte[bufferLength];
        int count;

        // A read of 0 marks the end. Partial reads are written with their actual count.
        while ((count = sourcestream.Read(buffer, 0, bufferLength)) > 0)
        {
            destinationstream.Write(buffer, 0, count);
        }
    }
}
