/*
 * Implements a SymmetricAlgorithm whose encryptor and decryptor are the same object, so one XOR
 * transform serves both directions. Key size and block size are fixed at 128 bits, and GenerateKey
 * and GenerateIV fill 16 random bytes from a RandomNumberGenerator. Each output byte is the input
 * byte XORed with a key byte, and the IV byte at the same position picks which key byte is used.
 */
namespace ch.AlraBex.Lantaria.Vision.Winform.Tools
{
	#region Class - XorSymmetricAlgorithm

	internal sealed class XorSymmetricAlgorithm : System.Security.Cryptography.SymmetricAlgorithm, System.Security.Cryptography.ICryptoTransform
	{
		#region Fields - Private
		private System.Security.Cryptography.RandomNumberGenerator random;
		#endregion Fields - Private

		#region Constructors - Public
		public XorSymmetricAlgorithm()
		{
			this.random = System.Security.Cryptography.RandomNumberGenerator.Create();

			this.LegalKeySizesValue = new System.Security.Cryptography.KeySizes[] { new System.Security.Cryptography.KeySizes(128, 128, 0) };
			this.KeySize = 128;
			this.LegalBlockSizesValue = new System.Security.Cryptography.KeySizes[] { new System.Security.Cryptography.KeySizes(128, 128, 0) };
			this.BlockSize = 128;
		}
		#endregion Constructors - Public

		#region Methods - Public
		public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
		{
			// Copies into the existing Key and IV arrays instead of replacing them, so CopyTo
			// throws if an argument is longer than the current array. The returned transform is
			// this instance.
			key.CopyTo(this.Key, 0);
			iv.CopyTo(this.IV, 0);

			return this;
		}

		public override System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
		{
			key.CopyTo(this.Key, 0);
			iv.CopyTo(this.IV, 0);

			return this;
		}

		public override void GenerateIV()
		{
			byte[] bytes = new byte[16];
			this.random.GetBytes(bytes);
			this.IV = bytes;
		}

		public override void GenerateKey()
		{
			byte[] bytes = new byte[16];
			this.random.GetBytes(bytes);
			this.Key = bytes;
		}

		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			int keyLength = this.Key.Length;
			int ivLength = this.IV.Length;
			for (int i = 0; i < inputCount; i++)
			{
				// The IV byte picks the key index: with IV[0] = 20 and a 16-byte key, output byte
				// 0 uses Key[4]. Applying the transform twice with the same key and IV gives back
				// the input. Position i starts from zero on every call, so the IV cycle restarts
				// with each buffer passed in.
				int keyIndex = this.IV[i % ivLength];
				outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ this.Key[keyIndex % keyLength]);
			}

			return inputCount;
		}

		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			byte[] outputBuffer = new byte[inputCount];
			this.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);
			return outputBuffer;
		}
		#endregion Methods - Public

		#region Properties - Public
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
		#endregion Properties - Public
	}
	#endregion Class - XorSymmetricAlgorithm
}
