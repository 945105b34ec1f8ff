/*
 * Turns a wrapped resource stream into a readable MemoryStream. Decrypt reads an XOR-masked header
 * and builds a symmetric algorithm from the codes in it through CreateAlgorithm. Depending on the
 * header's flag bits, it then decrypts, unpacks through HiddenResourceStream, or copies the rest
 * of the input. CopyStream moves the bytes in 4096-byte chunks, and the result is returned rewound
 * to position zero.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
	public static Stream Decrypt(Stream input)
	{
		var binaryReader = new BinaryReader(input);
		// The header length is a 16-bit prefix, so a header can be at most 65535 bytes long; a
		// mask with a one-byte length follows it.
		int num = binaryReader.ReadUInt16();
		byte[] array = new byte[num];
		binaryReader.Read(array, 0, num);
		int num2 = binaryReader.ReadByte();
		byte[] array2 = new byte[num2];
		binaryReader.Read(array2, 0, array2.Length);
		// The mask is applied cyclically: for a 5-byte header and a 2-byte mask, header bytes 0 to
		// 4 use mask bytes 0, 1, 0, 1, 0.
		for (var i = 0; i < num; i++)
		{
			array[i] ^= array2[i % num2];
		}

		byte flag = 0;
		SymmetricAlgorithm symmetricAlgorithm = null;
		using (var binaryReader2 = new BinaryReader(new MemoryStream(array, false)))
		{
			_ = binaryReader2.ReadString();
			flag = binaryReader2.ReadByte();
			byte b = binaryReader2.ReadByte();
			byte b2 = binaryReader2.ReadByte();
			int num3 = binaryReader2.ReadByte();
			var array3 = new byte[num3];
			binaryReader2.Read(array3, 0, num3);
			// When b2 is 64 or more, the key bytes come from the assembly's public key, starting
			// at offset b2 + 12; otherwise a second read overwrites the bytes read just above.
			if (b2 >= 64)
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}

				Buffer.BlockCopy(publicKey, b2 + 12, array3, 0, num3);
			}
			else
			{
				binaryReader2.Read(array3, 0, num3);
			}

			symmetricAlgorithm = CreateAlgorithm(b);
			// The mask also serves as the IV, so its length has to match the algorithm's block
			// size, or the IV setter throws.
			symmetricAlgorithm.IV = array2;
			symmetricAlgorithm.Key = array3;
		}

		var memoryStream = new MemoryStream();
		// Bit 2 marks an encrypted body, and bit 1 then marks the decrypted data as packed. A flag
		// of exactly 1 means packed only. Every other value, such as 0 or 5, is copied unchanged.
		if ((flag & 2) != 0)
		{
			using (var cryptoStream =
			       new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(),
				       CryptoStreamMode.Read))
			{
				CopyStream(cryptoStream, memoryStream);
			}

			if ((flag & 1) != 0)
			{
				// The decrypted copy ends with its position at the end, so it is rewound before
				// being unpacked.
				memoryStream.Position = 0L;
				var memoryStream2 = new MemoryStream();
				HiddenResourceStream.Unpack(memoryStream, memoryStream2);
				memoryStream = memoryStream2;
			}
		}
		else if (flag == 1)
		{
			HiddenResourceStream.Unpack(binaryReader.BaseStream, memoryStream);
		}
		else
		{
			CopyStream(binaryReader.BaseStream, memoryStream);
		}

		memoryStream.Position = 0L;
		return memoryStream;
	}

	/// <summary>
	/// Codes 1 to 6 each select one algorithm; any other code throws NotSupportedException.
	/// </summary>
	public static SymmetricAlgorithm CreateAlgorithm(byte code)
	{
		switch (code)
		{
			case 1: return DES.Create();
			case 2: return Aes.Create();
			case 3: return TripleDES.Create();
			case 4: return Rijndael.Create();
			case 5: return RC2.Create();
			case 6: return new XorSymmetricAlgorithm();
			default:
				throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
		}
	}

	/// <summary>
	/// Reads until Read returns zero or less; the source is neither rewound nor closed.
	/// </summary>
	public static void CopyStream(Stream source, Stream destination)
	{
		var array = new byte[4096];
		while (true)
		{
			int num;
			if ((num = source.Read(array, 0, array.Length)) <= 0)
			{
				break;
			}

			destination.Write(array, 0, num);
		}
	}
}
