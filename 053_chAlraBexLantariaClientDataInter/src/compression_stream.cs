/*
 * SymAlgo is a SymmetricAlgorithm that is also its own ICryptoTransform, so the encryptor and the
 * decryptor are the instance itself. Each byte is XORed with a key byte that the IV byte at the
 * same position selects, which makes encryption and decryption the same operation.
 */
using System;
using System.Security.Cryptography;

internal sealed class SymAlgo : SymmetricAlgorithm, ICryptoTransform {

	public SymAlgo ()
	{
		LegalBlockSizesValue = new KeySizes [1];
		LegalBlockSizesValue [0] = new KeySizes (128, 128, 0);

		BlockSize = 128;

		LegalKeySizesValue = new KeySizes [1];
		LegalKeySizesValue [0] = new KeySizes (128, 128, 0);

		KeySize = 128;
	}

	public override ICryptoTransform
	CreateEncryptor (byte[] rgbKey, byte[] rgbIV)
	{
		rgbKey.CopyTo (Key, 0);
		rgbIV.CopyTo (IV, 0);
		return this;
	}

	public override ICryptoTransform
	CreateDecryptor (byte[] rgbKey, byte[] rgbIV)
	{
		rgbKey.CopyTo (Key, 0);
		rgbIV.CopyTo (IV, 0);
		return this;
	}

	public override void GenerateIV ()
	{
		byte[] iv = new byte [16];

		RandomNumberGenerator.Create ().GetBytes (iv);

		// Save the IV in the class
		IV = iv;
	}

	public override void GenerateKey ()
	{
		byte[] k = new byte [16];

		RandomNumberGenerator.Create ().GetBytes (k);

		// Save the key in the class
		Key = k;
	}

	public int TransformBlock (byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		int keylen = Key.Length;
		int ivlen = IV.Length;
		for (int i = 0; i < inputCount; ++i) {
			int tmpiv = IV [i % ivlen];
			// With a 16-byte key and IV, input byte 20 uses IV[20 % 16] = IV[4]. If that byte is
			// 37, the input byte is XORed with Key[37 % 16] = Key[5].
			outputBuffer [i + outputOffset] = (byte) (inputBuffer [i + inputOffset] ^ Key [tmpiv % keylen]);
		}

		return inputCount;
	}

	public byte[] TransformFinalBlock (byte[] inputBuffer, int inputOffset, int inputCount)
	{
		byte[] output = new byte [inputCount];

		// The final block runs through TransformBlock into a new array of exactly inputCount
		// bytes, so a partial block needs no padding.
		TransformBlock (inputBuffer, inputOffset, inputCount, output, 0);

		return output;
	}

	public bool CanReuseTransform {
		get {
			return true;
		}
	}

	public bool CanTransformMultipleBlocks {
		get {
			return  true;
		}
	}

	public int InputBlockSize {
		get {
			return 16;
		}
	}

	public int OutputBlockSize {
		get {
			return 16;
		}
	}
}

internal struct LengthFrame
{
	public int ReadLength;
	public int ReadKeyLength;
}
