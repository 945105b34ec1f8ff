/*
 * SymmetricAlgorithm that is its own encryptor and decryptor, XORing data with key bytes chosen
 * through the IV; CreateAlgorithm returns it for code 6.
 */
using ch.AlraBex.Lantaria;
using System;
using System.Security.Cryptography;
internal sealed class XorCipherAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
    /// <summary>
    /// Declares only 128-bit blocks and keys, so Key and IV are 16 bytes.
    /// </summary>
    public XorCipherAlgorithm()
    {
        base.LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        base.BlockSize = 128;
        base.LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        base.KeySize = 128;
    }

    /// <summary>
    /// Returns this instance, so encryption and decryption share one transform; XOR undoes itself.
    /// </summary>
    public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(base.Key, 0);
        iv.CopyTo(base.IV, 0);
        return this;
    }

    public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(base.Key, 0);
        iv.CopyTo(base.IV, 0);
        return this;
    }

    /// <summary>
    /// Fills a 16-byte IV from a cryptographic random generator; GenerateKey does the same for the
    /// key.
    /// </summary>
    public override void GenerateIV()
    {
        byte[] iv = new byte[16];
        using (RandomNumberGenerator randomNumberGenerator = RandomNumberGenerator.Create()) randomNumberGenerator.GetBytes(iv);
        base.IV = iv;
    }

    public override void GenerateKey()
    {
        byte[] key = new byte[16];
        using (RandomNumberGenerator randomNumberGenerator = RandomNumberGenerator.Create()) randomNumberGenerator.GetBytes(key);
        base.Key = key;
    }

    /// <summary>
    /// Byte i is XORed with Key[IV[i % ivLength] % keyLength]; with a 16-byte IV whose byte 2 is 35
    /// and a 16-byte key, output byte 2 uses Key[3]. The position restarts at 0 on each call, and
    /// all inputCount bytes are reported as written.
    /// </summary>
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int keyLength = base.Key.Length;
        int ivLength = base.IV.Length;
        int index;
        int keyIndex;
        for (index = 0; index < inputCount; index++)
        {
            keyIndex = base.IV[index % ivLength];
            outputBuffer[index + outputOffset] = (byte)(inputBuffer[index + inputOffset] ^ base.Key[keyIndex % keyLength]);
        }
        return inputCount;
    }

    /// <summary>
    /// Transforms the remaining bytes into a new array of the same length.
    /// </summary>
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        byte[] output = new byte[inputCount];
        this.TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);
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
}
