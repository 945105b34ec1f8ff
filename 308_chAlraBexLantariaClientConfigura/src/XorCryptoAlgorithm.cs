/*
 * Implements a symmetric algorithm whose transform serves as both encryptor and decryptor: each
 * output byte is the input byte XORed with a key byte chosen through the IV. Key and block sizes
 * are fixed at 128 bits. Both factory methods return this same instance, so every transform shares
 * its Key and IV.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

internal sealed class XorCryptoAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
	public XorCryptoAlgorithm()
	{
		this.random = RandomNumberGenerator.Create();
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
		this.random.GetBytes(array);
		this.IV = array;
	}

	public override void GenerateKey()
	{
		byte[] key = new byte[16];
		this.random.GetBytes(key);
		this.Key = key;
	}

	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		int num = this.Key.Length;
		int num2 = this.IV.Length;
		int num3 = 0;
		while (num3 < inputCount)
		{
			// The position selects an IV byte, and that byte's value modulo the key length selects
			// the key byte; IV byte value 20 with a 16-byte key uses key byte 4.
			int num4 = this.IV[num3 % num2];
			outputBuffer[num3 + outputOffset] = (byte)(inputBuffer[num3 + inputOffset] ^ this.Key[num4 % num]);
			num3++;
		}
		// Every input byte is transformed, so the returned count always equals inputCount.
		return inputCount;
	}

	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		byte[] array = new byte[inputCount];
		// The final block uses the same byte-wise XOR, so no padding is added or removed.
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

	private RandomNumberGenerator random;
}
