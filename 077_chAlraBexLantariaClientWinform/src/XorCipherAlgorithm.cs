/*
 * A SymmetricAlgorithm that is its own ICryptoTransform and XORs every byte with a key byte chosen
 * by the IV. Key and block sizes are fixed at 128 bits, so both Key and IV are 16 bytes.
 * CreateEncryptor and CreateDecryptor take the same steps and return this same instance, because
 * XOR undoes itself and encryption equals decryption.
 */
using System.Security.Cryptography;
using System;

internal sealed class XorCipherAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
    private RandomNumberGenerator random;

    public XorCipherAlgorithm()
    {
        random = RandomNumberGenerator.Create();
        // Only 128-bit keys and blocks are legal, which also fixes the IV at 16 bytes.
        LegalKeySizesValue = new KeySizes[]{ new System.Security.Cryptography.KeySizes(128, 128, 0) };
        KeySize = 128;
        LegalBlockSizesValue = new KeySizes[]{ new System.Security.Cryptography.KeySizes(128, 128, 0) };
        BlockSize = 128;
    }

    public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(System.Byte[] key, System.Byte[] iv)
    {
        key.CopyTo(Key, 0);
        iv.CopyTo(IV, 0);
        return this;
    }

    public override ICryptoTransform CreateDecryptor(System.Byte[] key, System.Byte[] iv)
    {
        key.CopyTo(Key, 0);
        iv.CopyTo(IV, 0);
        return this;
    }

    public override void GenerateKey()
    {
        System.Byte[] a = new System.Byte[16];
        random.GetBytes(a);
        Key = a;
    }

    public override void GenerateIV()
    {
        System.Byte[] a = new System.Byte[16];
        random.GetBytes(a);
        IV = a;
    }

    public System.Int32 TransformBlock(System.Byte[] inputBuffer, System.Int32 inputOffset, System.Int32 inputCount, System.Byte[] outputBuffer, System.Int32 outputOffset)
    {
        System.Int32 keyLength = Key.Length;
        System.Int32 ivLength = IV.Length;
        for (System.Int32 index = 0; index < inputCount; index++)
        {
            System.Int32 ivValue = IV[index % ivLength];
            // Worked example: at index 3 with IV[3] = 40 and a 16-byte key, the byte is XORed with
            // Key[40 % 16] = Key[8]; applying the same transform again restores the input.
            outputBuffer[index + outputOffset] = (System.Byte)(inputBuffer[index + inputOffset] ^ Key[ivValue % keyLength]);
        }
        return inputCount;
    }

    public System.Byte[] TransformFinalBlock(System.Byte[] inputBuffer, System.Int32 inputOffset, System.Int32 inputCount)
    {
        // The final block returns exactly inputCount bytes, so a partial block needs no padding.
        System.Byte[] a = new System.Byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, a, 0);
        return a;
    }

    /// <summary>
    /// Reuse is allowed because a transform call keeps no state between calls.
    /// </summary>
    public System.Boolean CanReuseTransform => true;

    public System.Boolean CanTransformMultipleBlocks => true;

    public System.Int32 InputBlockSize => 16;

    public System.Int32 OutputBlockSize => 16;
}
