/*
 * Implements a SymmetricAlgorithm whose encryptor and decryptor are the instance itself, so one
 * XOR transform works in both directions. Each output byte is the input byte XORed with the key
 * byte selected by the IV byte at that position.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
	private readonly RandomNumberGenerator random;

	public XorSymmetricAlgorithm()
	{
		random = RandomNumberGenerator.Create();
		// Key and block size are fixed at 128 bits, which matches the 16 bytes that GenerateKey
		// and GenerateIV produce.
		LegalKeySizesValue = new[] { new KeySizes(128, 128, 0) };
		KeySize = 128;

		LegalBlockSizesValue = new[] { new KeySizes(128, 128, 0) };
		BlockSize = 128;
	}

	public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
	{
		// The copy goes into the existing Key and IV arrays: a longer array throws, and a shorter
		// one leaves the remaining bytes as they were.
		key.CopyTo(Key, 0);
		iv.CopyTo(IV, 0);
		return this;
	}

	public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
	{
		key.CopyTo(Key, 0);
		iv.CopyTo(IV, 0);
		return this;
	}

	public override void GenerateIV()
	{
		byte[] bytes = new byte[16];
		random.GetBytes(bytes);
		IV = bytes;
	}

	public override void GenerateKey()
	{
		byte[] bytes = new byte[16];
		random.GetBytes(bytes);
		Key = bytes;
	}

	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		int num = Key.Length;
		int num2 = IV.Length;
		for (var i = 0; i < inputCount; i++)
		{
			// Example: at i = 3, with IV[3] = 20 and a 16-byte key, Key[4] is used. Because i
			// starts at 0 in each call, the IV cycle restarts with every block.
			int num3 = IV[i % num2];
			outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[num3 % num]);
		}

		return inputCount;
	}

	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		byte[] array = new byte[inputCount];
		TransformBlock(inputBuffer, inputOffset, inputCount, array, 0);
		return array;
	}

	public bool CanReuseTransform => true;
	public bool CanTransformMultipleBlocks => true;
	public int InputBlockSize => 16;
	public int OutputBlockSize => 16;
}
