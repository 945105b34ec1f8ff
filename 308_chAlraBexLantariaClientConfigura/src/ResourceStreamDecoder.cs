/*
 * Turns an encoded resource stream into a readable in-memory stream. Decode reads a
 * length-prefixed header and an IV, unmasks the header with the IV, and takes from it flags, an
 * algorithm code and key material. It then decrypts and/or unpacks the remaining source bytes
 * according to the flags. CreateAlgorithm maps the code to a symmetric algorithm, and CopyStream
 * moves bytes in 4096-byte chunks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceStreamDecoder
{
	public static Stream Decode(Stream source)
	{
		BinaryReader binaryReader = new BinaryReader(source);
		// The header length is read as a 16-bit count, so the header holds at most 65535 bytes.
		int num = binaryReader.ReadUInt16();
		byte[] array = new byte[num];
		binaryReader.Read(array, 0, num);
		int num2 = binaryReader.ReadByte();
		byte[] iv = new byte[num2];
		binaryReader.Read(iv, 0, iv.Length);
		int i = 0;
		while (i < num)
		{
			// Each header byte is XORed with the IV byte at its position modulo the IV length;
			// with a 3-byte IV, header byte 4 uses IV byte 1.
			array[i] ^= iv[i % num2];
			i++;
		}
		byte b = 0;
		SymmetricAlgorithm symmetricAlgorithm = null;
		using (BinaryReader binaryReader2 = new BinaryReader(new MemoryStream(array, false)))
		{
			// The leading string is read and discarded only to move past it.
			binaryReader2.ReadString();
			b = binaryReader2.ReadByte();
			byte b2 = binaryReader2.ReadByte();
			byte b3 = binaryReader2.ReadByte();
			int num3 = binaryReader2.ReadByte();
			byte[] array2 = new byte[num3];
			binaryReader2.Read(array2, 0, num3);
			// Below 64 the key bytes are read from the header; otherwise they are copied from the
			// executing assembly's public key, starting at this byte plus 12.
			if (b3 < 64)
			{
				binaryReader2.Read(array2, 0, num3);
			}
			else
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					// Without a public key there is nothing to copy the key from, so decoding
					// stops.
					throw new InvalidOperationException();
				}
				System.Buffer.BlockCopy(publicKey, b3 + 12, array2, 0, num3);
			}
			symmetricAlgorithm = ResourceStreamDecoder.CreateAlgorithm(b2);
			symmetricAlgorithm.Key = array2;
			symmetricAlgorithm.IV = iv;
		}
		MemoryStream memoryStream = new MemoryStream();
		// Bit 2 clear means the remaining bytes are decrypted, and bit 1 then also unpacks them.
		// Bit 2 set skips decryption: bit 1 unpacks straight from the source, otherwise bytes are
		// copied unchanged.
		if ((b & 2) == 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				ResourceStreamDecoder.CopyStream(cryptoStream, memoryStream);
			}
			if ((b & 1) != 0)
			{
				memoryStream.Position = 0L;
				MemoryStream memoryStream2 = new MemoryStream();
				HiddenResourceStream.Unpack(memoryStream, memoryStream2);
				memoryStream = memoryStream2;
			}
		}
		else if ((b & 1) != 0)
		{
			HiddenResourceStream.Unpack(binaryReader.BaseStream, memoryStream);
		}
		else
		{
			ResourceStreamDecoder.CopyStream(binaryReader.BaseStream, memoryStream);
		}
		// Rewound so the caller reads the result from the start.
		memoryStream.Position = 0L;
		return memoryStream;
	}

	public static SymmetricAlgorithm CreateAlgorithm(byte code)
	{
		switch (code)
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
			return new XorCryptoAlgorithm();
		}
		// Any code outside 1 to 6 is rejected.
		throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
	}

	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] array = new byte[4096];
		for (;;)
		{
			int num = source.Read(array, 0, array.Length);
			// A read of zero bytes marks the end of the source.
			if (num <= 0)
			{
				break;
			}
			destination.Write(array, 0, num);
		}
	}
}
