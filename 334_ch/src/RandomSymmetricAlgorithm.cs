using global::System;
using global::System.IO;
using global::System.Text;
using global::System.Diagnostics;
using System.Security.Cryptography;

/// <summary>
/// Implements Random Symmetric Encryption Algorithm
/// </summary>
internal sealed class RandomSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
    /// <summary>
    /// One generator is created per instance and is used only by GenerateKey and GenerateIV.
    /// </summary>
    private RandomNumberGenerator random;

    /// <summary>
    /// Constructs a random symmetric encryption algorithm object
    /// </summary>
    public RandomSymmetricAlgorithm()
    {
        random = RandomNumberGenerator.Create();
        // Block and key sizes are each limited to 128 bits, so Key and IV each hold 16 bytes.
        this.LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        this.BlockSize = 128;
        this.LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        this.KeySize = 128;
    }

    /// <summary>
    /// Creates an encryptor object
    /// </summary>
    /// <param name="rgbKey">The Key to be used for the symmetric algorithm</param>
    /// <param name="rgbIV">The IV to be used for the symmetric algorithm</param>
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
    {
        // Copies into the existing Key and IV arrays, so each argument may be no longer than 16
        // bytes. The same instance is returned as the transform.
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        return this;
    }

    /// <summary>
    /// Creates a Decryptor object
    /// </summary>
    /// <param name="rgbKey">The Key to be used for the symmetric algorithm</param>
    /// <param name="rgbIV">The IV to be used for the symmetric algorithm</param>
    public override ICryptoTransform CreateDecryptor (byte[] rgbKey, byte[] rgbIV)
    {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        return this;
    }

    /// <summary>
    /// Generates the IV to be used for symmetric algorithm
    /// </summary>
    public override void GenerateIV()
    {
        // 16 bytes matches the 128-bit block size set in the constructor.
        byte[] nIV = new byte[16];
        random.GetBytes(nIV);
        IV = nIV;
    }

    public override void GenerateKey()
    {
        byte[] nKey = new byte[16];
        random.GetBytes(nKey);
        Key = nKey;
    }

    /// <summary>
    /// Each output byte is the input byte XORed with a key byte chosen by the IV byte at the same
    /// position. With a 16-byte IV and key, IV[i % 16] = 20 selects Key[20 % 16] = Key[4].
    /// </summary>
    public int TransformBlock(
        byte[] inputBuffer,
        int inputOffset,
        int inputCount,
        byte[] outputBuffer,
        int outputOffset)
    {
        int lengthIV = IV.Length;
        int lengthKey = Key.Length;
        byte tmp;
        // The IV index restarts at zero on every call, so results depend on how callers split the
        // data into calls.
        for (int i = 0; i < inputCount; ++i)
        {
            tmp = IV[i % lengthIV];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[tmp % lengthKey]);
        }
        return inputCount;
    }

    /// <summary>
    /// Transform Final Block with array input and do the encryption
    /// </summary>
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        // The output has exactly inputCount bytes. With no padding, a zero count gives an empty
        // array.
        byte[] makeup = new byte[inputCount];
        this.TransformBlock(inputBuffer, inputOffset, inputCount, makeup, 0);
        return (makeup);
    }

    /// <summary>
    /// Gets a value indicating whether the current transformation can be reused
    /// </summary>
    public bool CanReuseTransform
    {
        get
        {
            // No state is kept between calls, so the transform can be reused.
            return (true);
        }
    }

    /// <summary>
    /// Gets a value indicating whether multiple blocks can be transformed
    /// </summary>
    public bool CanTransformMultipleBlocks
    {
        get
        {
            return (true);
        }
    }

    /// <summary>
    /// Gets the input block size
    /// </summary>
    public int InputBlockSize
    {
        get
        {
            return 16;
        }
    }

    /// <summary>
    /// Gets the output block size
    /// </summary>
    public int OutputBlockSize
    {
        get
        {
            return 16;
        }
    }
}
