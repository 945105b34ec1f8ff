/*
 * Turns a packed resource stream into a readable, rewound memory stream. DecryptStream reads an
 * XOR-masked header and unmasks it with a byte sequence that is also used as the IV. It then takes
 * flags, an algorithm code and a key from the header, and CreateAlgorithm maps the code to a
 * cipher. Depending on the flags, the body is decrypted, unpacked, both, or copied unchanged.
 * CopyStream does the buffered copies.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
	static ResourceDecryptor()
	{
	}

	public static Stream DecryptStream(Stream source)
	{
		BinaryReader binaryReader = new BinaryReader(source);
		// Layout: a 16-bit header length, the header bytes, a one-byte mask length and the mask
		// bytes; the body follows in the same stream.
		int num = binaryReader.ReadUInt16();
		byte[] array = new byte[num];
		binaryReader.Read(array, 0, num);
		int num2 = binaryReader.ReadByte();
		byte[] array2 = new byte[num2];
		binaryReader.Read(array2, 0, array2.Length);
		int num3 = 0;
		// Each header byte is XORed with the mask cycled by index, e.g. with a 3-byte mask, header
		// byte 4 uses mask byte 1.
		while (num3 < num)
		{
			array[num3] ^= array2[num3 % num2];
			num3++;
		}
		byte b = 0;
		byte encType;
		SymmetricAlgorithm symmetricAlgorithm;
		using (BinaryReader binaryReader2 = new BinaryReader(new MemoryStream(array, false)))
		{
			binaryReader2.ReadString();
			b = binaryReader2.ReadByte();
			encType = binaryReader2.ReadByte();
			byte b2 = binaryReader2.ReadByte();
			byte b3 = binaryReader2.ReadByte();
			byte[] array3 = new byte[b3];
			binaryReader2.Read(array3, 0, b3);
			// At 64 or above, the key is copied from the assembly's public key starting at this
			// byte plus 12, so an assembly without a public key throws here.
			if (b2 >= 64)
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, b2 + 12, array3, 0, b3);
			}
			else
			{
				binaryReader2.Read(array3, 0, b3);
			}
			symmetricAlgorithm = ResourceDecryptor.CreateAlgorithm(encType);
			symmetricAlgorithm.IV = array2;
			symmetricAlgorithm.Key = array3;
		}
		MemoryStream memoryStream = new MemoryStream();
		// Flag bit 2 marks an encrypted body, and bit 1 alongside it means the decrypted data is
		// unpacked afterwards; a flag value of exactly 1 means unpacking only.
		if ((b & 2) != 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				ResourceDecryptor.CopyStream(cryptoStream, memoryStream);
			}
			if ((b & 1) != 0)
			{
				// Rewound because the copy left the position at the end, and Unpack must read from
				// the start.
				memoryStream.Position = 0L;
				MemoryStream memoryStream2 = new MemoryStream();
				HiddenResourceStream.Unpack(memoryStream, memoryStream2);
				memoryStream = memoryStream2;
			}
		}
		else if (b == 1)
		{
			HiddenResourceStream.Unpack(binaryReader.BaseStream, memoryStream);
		}
		else
		{
			ResourceDecryptor.CopyStream(binaryReader.BaseStream, memoryStream);
		}
		memoryStream.Position = 0L;
		return memoryStream;
	}

	public static SymmetricAlgorithm CreateAlgorithm(byte encryptionCode)
	{
		switch (encryptionCode)
		{
		case 1:
			return DES.Create();
		case 2:
			return Aes.Create();
		case 3:
			return TripleDES.Create();
		case 4:
			return Rijndael.Create();
		case 5:
			return RC2.Create();
		case 6:
			return new XorSymmetricAlgorithm();
		default:
			throw new NotSupportedException(string.Format("Not supported encryption code {0}", encryptionCode));
		}
	}

	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] array = new byte[4096];
		for (;;)
		{
			int num = source.Read(array, 0, array.Length);
			if (num <= 0)
			{
				break;
			}
			destination.Write(array, 0, num);
		}
	}
}
