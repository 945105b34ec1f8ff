using System.Security.Cryptography;

/// <summary>
/// A symmetric algorithm that uses a simple XOR cipher.
/// Much faster than AES, but NOT secure.
/// </summary>
internal sealed class RapidAesSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
    /// <summary>
    /// The random number generator
    /// </summary>
    private readonly RandomNumberGenerator _rnd;

    /// <summary>
    /// Initializes a new instance of the <see cref="RapidAesSymmetricAlgorithm"/> class.
    /// </summary>
    public RapidAesSymmetricAlgorithm()
    {
        this._rnd = RandomNumberGenerator.Create();

        // The legal sizes must be set before BlockSize and KeySize, because those setters check
        // the value against the legal sizes.
        this.LegalBlockSizesValue = new[] { new KeySizes(128, 128, 0) };
        this.BlockSize = 128;

        this.LegalKeySizesValue = new[] { new KeySizes(128, 128, 0) };
        this.KeySize = 128;
    }

    /// <summary>
    /// Returns a symmetric encryptor object.
    /// </summary>
    /// <param name="rgbKey">
    /// The secret key to be used for the symmetric algorithm. 
    /// </param>
    /// <param name="rgbIV">
    /// The initialization vector to be used for the symmetric algorithm. 
    /// </param>
    /// <returns>
    /// A symmetric encryptor object.
    /// </returns>
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
    {
        // Key returns a copy, so the copy is patched and assigned back. An rgbKey longer than 16
        // bytes makes CopyTo throw. A shorter one keeps the remaining bytes of the current key.
        var key = Key;
        rgbKey.CopyTo(key, 0);
        Key = key;
        var iv = IV;
        rgbIV.CopyTo(iv, 0);
        IV = iv;
        // Encryptor and decryptor are this same instance, so a later Create call changes the key
        // and IV of every transform handed out earlier.
        return this;
    }

    /// <summary>
    /// Returns a symmetric decryptor object.
    /// </summary>
    /// <param name="rgbKey">
    /// The secret key to be used for the symmetric algorithm. 
    /// </param>
    /// <param name="rgbIV">
    /// The initialization vector to be used for the symmetric algorithm. 
    /// </param>
    /// <returns>
    /// A symmetric decryptor object.
    /// </returns>
    public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
    {
        var key = Key;
        rgbKey.CopyTo(key, 0);
        Key = key;
        var iv = IV;
        rgbIV.CopyTo(iv, 0);
        IV = iv;
        return this;
    }

    /// <summary>
    /// Generates a random initialization vector (IV) to be used for the algorithm.
    /// </summary>
    public override void GenerateIV()
    {
        var iv = new byte[16];
        this._rnd.GetBytes(iv);
        this.IV = iv;
    }

    /// <summary>
    /// Generates a random symmetric key to be used for the algorithm.
    /// </summary>
    public override void GenerateKey()
    {
        var randomKey = new byte[16];
        this._rnd.GetBytes(randomKey);
        this.Key = randomKey;
    }

    /// <summary>
    /// Transforms the specified region of the specified byte array.
    /// </summary>
    /// <param name="inputBuffer">The input for which to compute the transform.</param>
    /// <param name="inputOffset">The offset into the byte array from which to begin using data.</param>
    /// <param name="inputCount">The number of bytes in the byte array to use as data.</param>
    /// <param name="outputBuffer">The output to which to write the transform.</param>
    /// <param name="outputOffset">The offset into the output byte array from which to begin writing data.</param>
    /// <returns>
    /// The number of bytes written.
    /// </returns>
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        // Each output byte is input XOR Key[IV[i % ivL] % keyL]. Example: i = 17 with a 16-byte IV
        // reads IV[1]; if IV[1] is 37 with a 16-byte key, Key[5] is used. XOR twice restores the
        // input, so one transform serves both directions.
        var keyL = Key.Length;
        var ivL = IV.Length;
        // i restarts at 0 on every call, so each call repeats the same pattern from the first IV
        // byte.
        for (var i = 0; i < inputCount; i++)
        {
            var iv = IV[i % ivL];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[iv % keyL]);
        }

        // Nothing is buffered, so the output count always equals the input count.
        return inputCount;
    }

    /// <summary>
    /// Transforms the specified region of the input byte array and copies the resulting transform to the specified region of the output byte array.
    /// </summary>
    /// <param name="inputBuffer">The input for which to compute the transform.</param>
    /// <param name="inputOffset">The offset into the input byte array from which to begin using data.</param>
    /// <param name="inputCount">The number of bytes in the input byte array to use as data.</param>
    /// <returns>
    /// The computed transform.
    /// </returns>
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        // An inputCount of zero yields an empty array.
        var result = new byte[inputCount];
        this.TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
        return result;
    }

    /// <summary>
    /// Gets a value indicating whether the current transform can be reused.
    /// </summary>
    /// <returns>
    /// true if the current transform can be reused; otherwise, false.
    /// </returns>
    public bool CanReuseTransform => true;

    /// <summary>
    /// Gets a value indicating whether multiple blocks can be transformed.
    /// </summary>
    /// <returns>
    /// true if multiple blocks can be transformed; otherwise, false.
    /// </returns>
    public bool CanTransformMultipleBlocks => true;

    /// <summary>
    /// Gets the input block size.
    /// </summary>
    /// <returns>
    /// The size of the input data blocks in bytes.
    /// </returns>
    public int InputBlockSize => 16;

    /// <summary>
    /// Gets the output block size.
    /// </summary>
    /// <returns>
    /// The size of the output data blocks in bytes.
    /// </returns>
    public int OutputBlockSize => 16;
}
