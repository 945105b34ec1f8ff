/*
 * Supplies a keyed XOR cipher through the SymmetricAlgorithm API. The class is its own
 * ICryptoTransform, so both Create methods return this instance, and the transform reads the
 * current Key and IV on each call. The legal sizes set in the constructor fix the key and the IV
 * at 16 bytes.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform {
    private RandomNumberGenerator random;
    public XorSymmetricAlgorithm() {
        random = RandomNumberGenerator.Create();
        LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        BlockSize = 128;
        LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        KeySize = 128;
    }
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        return this;
    }
    public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
        rgbKey.CopyTo(Key, 0);
        rgbIV.CopyTo(IV, 0);
        return this;
    }
    public override void GenerateIV() {
        byte[] bytes = new byte[16];
        random.GetBytes(bytes);
        IV = bytes;
    }
    public override void GenerateKey() {
        byte[] bytes = new byte[16];
        random.GetBytes(bytes);
        Key = bytes;
    }
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
        int keyLength = Key.Length;
        int ivLength = IV.Length;
        // i restarts at zero on each call; CryptoStream passes whole 16-byte blocks, the same size
        // as the IV, so the IV pattern stays aligned across calls.
        for (int i = 0; i < inputCount; i++) {
            // Each byte is XORed with the key byte chosen by the matching IV byte: if IV[0] is 37
            // and the key has 16 bytes, byte 0 uses Key[5].
            int ivByte = IV[i % ivLength];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % keyLength]);
        }
        return inputCount;
    }
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
        byte[] outputBuffer = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);
        return outputBuffer;
    }
    public bool CanReuseTransform => true;
    public bool CanTransformMultipleBlocks => true;
    public int InputBlockSize => 16;
    public int OutputBlockSize => 16;
}
