/// <summary>
/// A 128-bit XOR cipher that serves as its own transform: both factory methods return this same
/// instance, and TransformBlock combines each byte with a key byte chosen by the IV, so encrypting
/// and decrypting are the same operation.
/// </summary>
internal sealed class XorSymmetricAlgorithm : System.Security.Cryptography.SymmetricAlgorithm, System.Security.Cryptography.ICryptoTransform
{
	private readonly System.Security.Cryptography.RandomNumberGenerator random;

	public XorSymmetricAlgorithm()
	{
		// The generator supplies the 16 random bytes used by GenerateKey and GenerateIV.
		random = System.Security.Cryptography.RandomNumberGenerator.Create();
		LegalKeySizesValue = new[] { new System.Security.Cryptography.KeySizes(128, 128, 0) };
		KeySize = 128;
		LegalBlockSizesValue = new[] { new System.Security.Cryptography.KeySizes(128, 128, 0) };
		BlockSize = 128;
	}

	public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
	{
		rgbKey.CopyTo(Key, 0);
		rgbIV.CopyTo(IV, 0);
		return this;
	}

	public override System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
	{
		rgbKey.CopyTo(Key, 0);
		rgbIV.CopyTo(IV, 0);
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
		int keyLength = Key.Length;
		int ivLength = IV.Length;
		for (int index = 0; index < inputCount; index++)
		{
			// The IV byte at this position picks the key byte: IV byte 20 with a 16-byte key
			// selects Key[4]. The index restarts at zero for each buffer passed in.
			int keyIndex = IV[index % ivLength];
			outputBuffer[index + outputOffset] = (byte)(inputBuffer[index + inputOffset] ^ Key[keyIndex % keyLength]);
		}
		return inputCount;
	}

	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		// No padding is added or removed, so the result has exactly inputCount bytes.
		byte[] output = new byte[inputCount];
		TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);
		return output;
	}

	public bool CanReuseTransform => true;
	public bool CanTransformMultipleBlocks => true;
	public int InputBlockSize => 16;
	public int OutputBlockSize => 16;
}
