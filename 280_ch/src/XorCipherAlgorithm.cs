/*
 * A symmetric algorithm that acts as its own transform, so both factory methods return the same
 * instance. Each output byte is the input byte XORed with a Key byte, chosen by the IV byte at
 * that position within the call. Key and block sizes are fixed at 128 bits, and the transform
 * reports 16-byte blocks to match.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorCipherAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
	public XorCipherAlgorithm()
	{
		LegalKeySizesValue = (new[] { new KeySizes(128, 128, 0) });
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
		// Sixteen random bytes match the fixed 128-bit block size that the IV setter checks.
		var bytes = new byte[16];
		RandomNumberGenerator.Create().GetBytes(bytes);
		IV = bytes;
	}

	public override void GenerateKey()
	{
		var bytes = new byte[16];
		RandomNumberGenerator.Create().GetBytes(bytes);
		Key = bytes;
	}

	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		int keyLength = Key.Length;
		int keyIVLength = IV.Length;
		for(int i = 0; i < inputCount; i++)
		{
			int index = i + inputOffset;
			// The position restarts at 0 on each call. With a 16-byte IV, i = 17 reads IV[1]; if
			// that is 200 and the key is 16 bytes, Key[8] is used.
			int keyOffset = IV[i % keyIVLength];
			outputBuffer[i + outputOffset] = (byte)(inputBuffer[index] ^ Key[keyOffset % keyLength]);
		}
		return inputCount;
	}

	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		// The output has the same length as the input, because no padding is added or removed.
		var outputBuffer = new byte[inputCount];
		TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);

		return outputBuffer;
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
