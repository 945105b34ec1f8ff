/*
 * Recovers plain content from a stream that starts with a masked header. Decrypt reads a
 * length-prefixed header and an IV, unmasks the header with the IV, and reads flags, an algorithm
 * code and a key from it. CreateSymmetricAlgorithm turns that code into a cipher. The remaining
 * bytes are then decrypted, decompressed or copied into a MemoryStream that is rewound to zero.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Acts as both the algorithm and its own transform: CreateEncryptor and CreateDecryptor return
/// this instance, so encrypting and decrypting run the same XOR.
/// </summary>
internal sealed class AesSimpleEncryption : SymmetricAlgorithm, ICryptoTransform
{
	private RandomNumberGenerator _rand;
	public AesSimpleEncryption()
	{
		_rand = RandomNumberGenerator.Create();
		base.LegalBlockSizesValue = [new KeySizes(128, 128, 0)];
		BlockSize = 128;
		base.LegalKeySizesValue = [new KeySizes(128, 128, 0)];
		KeySize = 128;
	}
	public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
	{
		rgbKey.CopyTo(base.Key, 0);
		rgbIV.CopyTo(base.IV, 0);
		return this;
	}
	public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
	{
		rgbKey.CopyTo(base.Key, 0);
		rgbIV.CopyTo(base.IV, 0);
		return this;
	}
	public override void GenerateIV()
	{
		byte[] array = new byte[16];
		_rand.GetBytes(array);
		base.IV = array;
	}
	public override void GenerateKey()
	{
		byte[] array = new byte[16];
		_rand.GetBytes(array);
		base.Key = array;
	}
	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		int num = Key.Length;
		int num2 = IV.Length;
		// Each byte is XORed with a key byte chosen by the IV. With a 16-byte key and IV[0] = 20,
		// byte 0 uses Key[20 % 16] = Key[4]. Applying the transform twice gives back the input.
		for (int i = 0; i < inputCount; i++)
		{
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
internal class MonoInitializationVector
{
	public static Stream Decrypt(Stream file)
	{
		BinaryReader reader = new BinaryReader(file);
		int headerLength = reader.ReadUInt16();
		byte[] array = new byte[headerLength];
		reader.Read(array, 0, headerLength);
		int ivLength = reader.ReadByte();
		byte[] iv = new byte[ivLength];
		reader.Read(iv, 0, iv.Length);
		// Undoes the header's cyclic XOR with the IV; an empty IV with a non-empty header throws
		// DivideByZeroException.
		for (int i = 0; i < headerLength; i++)
		{
			array[i] = (byte)(array[i] ^ iv[i % ivLength]);
		}
		byte b = 0;
		SymmetricAlgorithm symmetricAlgorithm = null;
		using (BinaryReader reader2 = new BinaryReader(new MemoryStream(array, writable: false)))
		{
			reader2.ReadString();
			b = reader2.ReadByte();
			byte b3 = reader2.ReadByte();
			byte b4 = reader2.ReadByte();
			int count = reader2.ReadByte();
			byte[] array2 = new byte[count];
			reader2.Read(array2, 0, count);
			// A value of 64 or more means the key bytes come from the executing assembly's public
			// key, starting at offset b4 + 12.
			if (b4 >= 64)
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, b4 + 12, array2, 0, count);
			}
			else
			{
				reader2.Read(array2, 0, count);
			}
			symmetricAlgorithm = CreateSymmetricAlgorithm(b3);
			symmetricAlgorithm.IV = iv;
			symmetricAlgorithm.Key = array2;
		}
		MemoryStream target = new MemoryStream();
		// Flag bit 2 marks encrypted content and bit 1 marks compressed content; compression is
		// undone after decryption.
		if ((b & 2) != 0)
		{
			using (CryptoStream stream = new CryptoStream(reader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				Copy(stream, target);
			}
			if ((b & 1) != 0)
			{
				target.Position = 0L;
				MemoryStream source = new MemoryStream();
				StreamCompression.Decompress(target, source);
				target = source;
			}
		}
		else if (b == 1)
		{
			StreamCompression.Decompress(reader.BaseStream, target);
		}
		else
		{
			Copy(reader.BaseStream, target);
		}
		target.Position = 0L;
		return target;
	}
	public static SymmetricAlgorithm CreateSymmetricAlgorithm(byte algorithmCode)
	{
		return algorithmCode switch
		{
			1 => DES.Create(),
			2 => Aes.Create(),
			3 => TripleDES.Create(),
			4 => Rijndael.Create(),
			5 => RC2.Create(),
			6 => new AesSimpleEncryption(),
			_ => throw new NotSupportedException($"Not supported encryption code {algorithmCode}"),
		};
	}
	/// <summary>
	/// Copies in 4096-byte chunks until Read returns zero, and leaves both streams open.
	/// </summary>
	public static void Copy(Stream s, Stream target)
	{
		byte[] array = new byte[4096];
		while (true)
		{
			int num = s.Read(array, 0, array.Length);
			if (num <= 0)
			{
				break;
			}
			target.Write(array, 0, num);
		}
	}
}
