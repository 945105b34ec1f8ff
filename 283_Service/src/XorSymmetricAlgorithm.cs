/*
 * A SymmetricAlgorithm that is also its own ICryptoTransform, XORing each byte with a key byte
 * chosen by the IV. Encryptor and decryptor are the same instance doing the same operation, so
 * encrypting and decrypting are identical.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
	public XorSymmetricAlgorithm()
	{
		this.randomGenerator = RandomNumberGenerator.Create();
		this.LegalBlockSizesValue = new KeySizes[]
		{
			new KeySizes(128, 128, 0)
		};
		this.BlockSize = 128;
		this.LegalKeySizesValue = new KeySizes[]
		{
			new KeySizes(128, 128, 0)
		};
		this.KeySize = 128;
	}

	public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
	{
		// Copies into the existing Key and IV arrays, so the arguments must fit within their
		// lengths.
		rgbKey.CopyTo(this.Key, 0);
		rgbIV.CopyTo(this.IV, 0);
		return this;
	}

	public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
	{
		rgbKey.CopyTo(this.Key, 0);
		rgbIV.CopyTo(this.IV, 0);
		return this;
	}

	public override void GenerateIV()
	{
		byte[] array = new byte[16];
		this.randomGenerator.GetBytes(array);
		this.IV = array;
	}

	public override void GenerateKey()
	{
		byte[] array = new byte[16];
		this.randomGenerator.GetBytes(array);
		this.Key = array;
	}

	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		int num = this.IV.Length;
		int num2 = this.Key.Length;
		for (int i = 0; i < inputCount; i++)
		{
			// The IV byte at the cycled position picks the key byte: with IV[0] = 20 and a 16-byte
			// key, input byte 0 is XORed with Key[4].
			int num3 = this.IV[i % num];
			outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ this.Key[num3 % num2]);
		}
		return inputCount;
	}

	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		// No padding is applied, so the output length always equals inputCount.
		byte[] array = new byte[inputCount];
		this.TransformBlock(inputBuffer, inputOffset, inputCount, array, 0);
		return array;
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

	private RandomNumberGenerator randomGenerator;
}
