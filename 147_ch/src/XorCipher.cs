/*
 * Provides a SymmetricAlgorithm whose transform XORs each byte with a key byte chosen by the IV,
 * so one instance serves as both its own encryptor and decryptor.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorCipher : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
    public XorCipher()
    {
        // Only 128-bit keys and blocks are legal, so Key and IV must each be 16 bytes.
        LegalKeySizesValue = new[] { new KeySizes(128, 128, 0) };
        KeySize = 128;
        LegalBlockSizesValue = new[] { new KeySizes(128, 128, 0) };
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
        var iv = new byte[16];
        RandomNumberGenerator.Create().GetBytes(iv);
        IV = iv;
    }

    public override void GenerateKey()
    {
        var key = new byte[16];
        RandomNumberGenerator.Create().GetBytes(key);
        Key = key;
    }

    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        // Key and IV are read once into locals because the base getters return copies.
        var key = Key;
        var iv = IV;
        int keyLength = key.Length;
        int ivLength = iv.Length;
        for (int i = 0; i < inputCount; i++)
        {
            // Each IV byte selects a key byte, e.g. IV byte 20 with a 16-byte key picks key[4]; i
            // restarts at zero on every call.
            int ivByte = iv[i % ivLength];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ key[ivByte % keyLength]);
        }
        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        var result = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
        return result;
    }

    /// <summary>
    /// No state carries over between calls, so the transform can be reused.
    /// </summary>
    public bool CanReuseTransform => true;

    public bool CanTransformMultipleBlocks => true;

    public int InputBlockSize => 16;

    public int OutputBlockSize => 16;
}
