// Stand-in for the missing cipher of the resource decryption of the assemblies that link this file: the key is not in the sources, and nothing is decoded.
using System.Security.Cryptography;

internal sealed class CustomSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform
{
	public CustomSymmetricAlgorithm()
	{
		LegalKeySizesValue = new[] { new KeySizes(128, 128, 0) };
		KeySize = 128;
		LegalBlockSizesValue = new[] { new KeySizes(128, 128, 0) };
		BlockSize = 128;
	}

	public int InputBlockSize => 1;

	public int OutputBlockSize => 1;

	public bool CanTransformMultipleBlocks => true;

	public bool CanReuseTransform => true;

	public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
	{
		return this;
	}

	public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
	{
		return this;
	}

	public override void GenerateKey()
	{
		KeyValue = new byte[16];
	}

	public override void GenerateIV()
	{
		IVValue = new byte[16];
	}

	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		System.Buffer.BlockCopy(inputBuffer, inputOffset, outputBuffer, outputOffset, inputCount);
		return inputCount;
	}

	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		byte[] array = new byte[inputCount];
		System.Buffer.BlockCopy(inputBuffer, inputOffset, array, 0, inputCount);
		return array;
	}
}
