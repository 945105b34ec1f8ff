/*
 * Provides a SymmetricAlgorithm whose encryptor and decryptor are the same object. It XORs each
 * byte with a key byte selected through the IV, so applying it twice restores the data. Key and
 * block sizes are fixed at 128 bits, and CreateEncryptor and CreateDecryptor both return the
 * instance itself.
 */
using System;
using System.Security.Cryptography;
internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
public XorSymmetricAlgorithm()
{
LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
BlockSize = 128;
LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
KeySize = 128;
random = RandomNumberGenerator.Create();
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
byte[] buffer = new byte[16];
random.GetBytes(buffer);
IV = buffer;
}
public override void GenerateKey()
{
byte[] buffer = new byte[16];
random.GetBytes(buffer);
Key = buffer;
}
public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
{
int ivLength = IV.Length;
int keyLength = Key.Length;
for (int operationLength = 0; operationLength < inputCount; operationLength++)
{
// Each IV byte, read cyclically, indexes into the key. With IV[0] = 20 and a 16-byte key, input
// byte 0 is XOR-ed with Key[4].
int keyIndex = IV[operationLength % ivLength];
outputBuffer[operationLength + outputOffset] = (byte)(inputBuffer[operationLength + inputOffset] ^ Key[keyIndex % keyLength]);
}
return inputCount;
}
/// <summary>
/// The final block needs no padding, because the output always has exactly inputCount bytes.
/// </summary>
public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
{
var result = new byte[inputCount];
TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
return result;
}
public bool CanReuseTransform
{
// Reuse works because the transform keeps no state between calls.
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
private RandomNumberGenerator random;
}
