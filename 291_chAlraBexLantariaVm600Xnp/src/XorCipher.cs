using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

internal sealed class XorCipher : SymmetricAlgorithm, ICryptoTransform
{
    private RandomNumberGenerator random = null;

    public XorCipher()
    {
        this.random = RandomNumberGenerator.Create();
        LegalBlockSizesValue = new KeySizes[1] {
            new KeySizes(128,128,0)
        };
        BlockSize = 128;
        LegalKeySizesValue = new KeySizes[1] {
            new KeySizes(128, 128, 0)
        };
        KeySize = 128;
    }

    public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(this.Key,0);
        iv.CopyTo(this.IV,0);
        return this;
    }
    public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(this.Key, 0);
        iv.CopyTo(this.IV, 0);
        return this;
    }

    public override void GenerateIV()
    {
        byte[] bytes = new byte[16];
        this.random.GetBytes(bytes);
        this.IV = bytes;
    }        

    public override void GenerateKey()
    {
        byte[] bytes = new byte[16];
        this.random.GetBytes(bytes);
        this.Key = bytes;
    }

    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int keyLength = Key.Length;
        int ivLength = IV.Length;
        int index = 0;
        int ivByte = 0;
        for (index = 0; index < inputCount; index++)
        {
            ivByte = IV[index % ivLength];
            outputBuffer[index + outputOffset] = (byte)(inputBuffer[index + inputOffset] ^ Key[ivByte % keyLength]);
        }
        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        byte[] buffbytes = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, buffbytes, 0);
        return buffbytes;
    }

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
