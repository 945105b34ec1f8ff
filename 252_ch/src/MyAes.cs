using System;
using System.Security.Cryptography;

/// <summary>
/// The transform is a keyed XOR where byte i becomes input ^ Key[IV[i % IV.Length] % Key.Length].
/// For example, IV[0] = 20 with a 16-byte key uses Key[4].
/// </summary>
sealed class MyAes : SymmetricAlgorithm, ICryptoTransform {
    public MyAes() {
        LegalBlockSizesValue = [new KeySizes(128, 128, 0)];
        BlockSize = 128;
        LegalKeySizesValue = [new KeySizes(128, 128, 0)];
        KeySize = 128;
    }
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        return this;
    }
    /// <summary>
    /// Both factories return this same instance, which is why it keeps no state between calls.
    /// </summary>
    public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        return this;
    }
    public override void GenerateIV() {
        var arr = new byte[16];
        RandomNumberGenerator.Create().GetBytes(arr);
        IV = arr;
    }
    public override void GenerateKey() {
        var arr = new byte[16];
        RandomNumberGenerator.Create().GetBytes(arr);
        Key = arr;
    }
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
        var keyLength = Key.Length;
        var ivLength = IV.Length;
        // i restarts at 0 on each call, so the mask pattern restarts with every block passed in.
        for (int i = 0; i < inputCount; ++i) {
            var ivByte = IV[i % ivLength];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % keyLength]);
        }
        return inputCount;
    }
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
        var result = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
        return result;
    }
    public bool CanReuseTransform => true;
    public bool CanTransformMultipleBlocks => true;
    public int InputBlockSize => 16;
    public int OutputBlockSize => 16;
}
