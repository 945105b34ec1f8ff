using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
/// <summary>
/// Symmetric algorithm that is also its own transform. Each output byte is the input byte XORed
/// with a key byte chosen by the IV byte at the same position, so encrypting and decrypting are the
/// same operation.
/// </summary>
sealed class XorCryptoAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
    private RandomNumberGenerator random;
    public XorCryptoAlgorithm()
    {
        random = RandomNumberGenerator.Create();
        // Block and key sizes are fixed at 128 bits to match the 16-byte arrays made by
        // GenerateKey and GenerateIV.
        LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        BlockSize = 128;

        LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        KeySize = 128;
    }
    public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
    {
        // Copies into the existing Key and IV arrays and returns this instance, so the arguments
        // must be no longer than those arrays.
        key.CopyTo(Key, 0);
        iv.CopyTo(IV, 0);
        return this;
    }
    public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
    {

        key.CopyTo(Key, 0);
        iv.CopyTo(IV, 0);
        return this;
    }
    public override void GenerateIV()
    {
        byte[] bytes = new byte[16];
        random.GetBytes(bytes);
        IV = bytes;
    }
    public override void GenerateKey()
    {
        byte[] bytes = new byte[16];
        random.GetBytes(bytes);
        Key = bytes;
    }
    /// <summary>
    /// The IV index wraps every IV.Length bytes, and the IV byte value wraps over Key.Length. For
    /// example, with a 16-byte key, an IV byte of 35 selects Key[3]. Returns inputCount, because
    /// output length always equals input length.
    /// </summary>
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int length = Key.Length;
        int length2 = IV.Length;
        for (int i = 0; i < inputCount; i++)
        {
            int ivByte = IV[i % length2];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % length]);
        }
        return inputCount;
    }
    /// <summary>
    /// A final block of zero bytes yields an empty array.
    /// </summary>
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        byte[] array = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, array, 0);
        return array;
    }
    /// <summary>
    /// There is no state between calls, so the transform can be reused and can take several blocks
    /// at once.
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
/// <summary>
/// Reads a header of length-prefixed bytes XORed with a repeating mask, then decrypts and/or
/// unpacks the rest of the stream according to header flags.
/// </summary>
class ResourceDecryptor
{
    public static Stream Decrypt(Stream input)
    {
        BinaryReader binaryReader = new BinaryReader(input);
        // The header length is a 2-byte prefix, so the header is at most 65535 bytes.
        int count = binaryReader.ReadUInt16();
        byte[] array = new byte[count];
        binaryReader.Read(array, 0, count);
        // The mask length is a 1-byte prefix. The mask also becomes the IV later, so its length
        // must suit the chosen algorithm. A zero-length mask makes the modulo below throw when the
        // header is not empty.
        byte[] array2 = new byte[(binaryReader.ReadByte())];
        binaryReader.Read(array2, 0, array2.Length);
        for (int i = 0; i < count; i++)
        {
            array[i] = (byte)(array[i] ^ array2[i % array2.Length]);
        }
        byte b = 0;
        SymmetricAlgorithm symmetricAlgorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(array, false)))
        {
            // The leading string in the header is skipped.
            headerReader.ReadString();
            b = headerReader.ReadByte();
            byte b2 = headerReader.ReadByte();
            byte b3 = headerReader.ReadByte();
            int count2 = headerReader.ReadByte();
            byte[] array3 = new byte[count2];
            headerReader.Read(array3, 0, count2);
            // When b3 is 64 or above, the key is taken from the assembly public key starting at
            // offset b3 + 12, so that key must be long enough to hold count2 bytes from there.
            if (b3 < 64)
            {
                headerReader.Read(array3, 0, count2);
            }
            else
            {
                byte[] array4 = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (array4 == null)
                {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(array4, b3 + 12, array3, 0, count2);
            }
            symmetricAlgorithm = CreateAlgorithm(b2);
            symmetricAlgorithm.Key = array3;
            symmetricAlgorithm.IV = array2;
        }
        MemoryStream result = new MemoryStream();
        // Flag bit 2 selects decryption, and bit 1 then adds unpacking of the decrypted data. If
        // bit 2 is clear, only a value of exactly 1 unpacks, and any other value copies the data
        // unchanged.
        if ((b & 2) != 0)
        {
            using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, result);
            }
            if ((b & 1) != 0)
            {
                // The stream is rewound before unpacking because CopyStream leaves it at the end.
                result.Position = 0;
                MemoryStream memoryStream = new MemoryStream();
                HiddenResourceStream.Unpack(result, memoryStream);
                result = memoryStream;
            }
        }
        else if (b == 1)
        {
            HiddenResourceStream.Unpack(binaryReader.BaseStream, result);
        }
        else
        {
            CopyStream(binaryReader.BaseStream, result);
        }
        // The returned stream is positioned at 0 so callers read from the start.
        result.Position = 0;
        return result;
    }
    /// <summary>
    /// Codes 1 to 6 map to algorithms. Any other code throws NotSupportedException.
    /// </summary>
    public static SymmetricAlgorithm CreateAlgorithm(byte code)
    {
        return code switch
        {
            1 => DES.Create(),
            2 => Aes.Create(),
            3 => TripleDES.Create(),
            4 => Rijndael.Create(),
            5 => RC2.Create(),
            6 => new XorCryptoAlgorithm(),
            _ => throw new NotSupportedException(string.Format("Not supported encryption code {0}", code)),
        };
    }
    /// <summary>
    /// Copies in 4096-byte chunks until Read returns 0.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        byte[] array = new byte[4096];
        while (true)
        {
            int num = source.Read(array, 0, array.Length);
            if (num <= 0)
            {
                break;
            }
            destination.Write(array, 0, num);
        }
    }
}
struct IntPair
{
    public int First;
    public int Second;
}
