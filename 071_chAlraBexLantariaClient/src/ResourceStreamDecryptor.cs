/*
 * Turns a stream with a header into a readable in-memory stream. Decrypt reads a length-prefixed
 * header and a byte block, XORs the header with that block, and reads from the result a mode byte,
 * an algorithm code and key bytes. CreateAlgorithm maps the code to a SymmetricAlgorithm, and
 * CopyStream moves the bytes. Depending on the mode bits, the rest of the input is decrypted,
 * decrypted and then unpacked through HiddenResourceStream, or copied unchanged, and the result is
 * rewound to position 0.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceStreamDecryptor
{
	static ResourceStreamDecryptor()
	{
	}
	
	public static Stream Decrypt(Stream input)
	{
		BinaryReader reader = new BinaryReader(input);
		// The first 16-bit value is the header length, and that many header bytes follow.
		int offset = reader.ReadUInt16();
		byte[] buffer = new byte[offset];
		reader.Read(buffer, 0, offset);
		
		// A length byte precedes a block that XORs the header cyclically and later becomes the IV;
		// with a 4-byte block, header byte 6 uses block byte 2.
		byte[] array = new byte[reader.ReadByte()];
		reader.Read(array, 0, array.Length);
		
		for (int i = 0; i < offset; i++)
			buffer[i] ^= array[i % array.Length];
		
		byte encryptionCode = 0;
		SymmetricAlgorithm symAlg = null;
		
		using (BinaryReader symReader = new BinaryReader(new MemoryStream(buffer, false)))
		{
			// The leading string of the header is read and discarded.
			symReader.ReadString();
			encryptionCode = symReader.ReadByte();
			
			byte codeParam = symReader.ReadByte();
			byte keyOffset = symReader.ReadByte();
			
			int keyLength = symReader.ReadByte();
			byte[] keyValue = new byte[keyLength];
			symReader.Read(keyValue, 0, keyLength);

			// Offsets below 64 take the key bytes from the header; otherwise they come from the
			// assembly's public key.
			if (keyOffset < 64)
			{
				symReader.Read(keyValue, 0, keyLength);
			}
			else
			{
				var key = Assembly.GetAssembly(typeof(ResourceStreamDecryptor)).GetName().GetPublicKey();
				if (!(key != null))
					throw new InvalidOperationException();
				
				// Copying starts at keyOffset + 12, so offset 64 with length 16 copies public-key
				// bytes 76 to 91.
				Buffer.BlockCopy(key, keyOffset + 12, keyValue, 0, keyLength);
			}
			
			symAlg = CreateAlgorithm(codeParam);
			symAlg.Key = keyValue;
			symAlg.IV = array;
		}
		
		MemoryStream stream = new MemoryStream();
		
		// With bit 2 clear, the rest of the input is decrypted; bit 1 then also asks for the
		// decrypted bytes to be unpacked.
		if ((encryptionCode & 2) == 0)
		{
			using (CryptoStream stream2 = new CryptoStream(reader.BaseStream, symAlg.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(stream2, stream);
			}

			if ((encryptionCode & 1) != 0)
			{
				// Rewound so that Unpack reads the decrypted bytes from their start.
				stream.Position = 0L;
				MemoryStream decompressedStream = new MemoryStream();
				HiddenResourceStream.Unpack(stream, decompressedStream);
				stream = decompressedStream;
			}
		}					
		else if (encryptionCode == 1)
		{
			HiddenResourceStream.Unpack(reader.BaseStream, stream);
		}
		else
			CopyStream(reader.BaseStream, stream);
			
		stream.Position = 0L;
		return stream;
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
				return new XorSymmetricAlgorithm();
		}
		// Any code outside 1 to 6 is rejected.
		throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
	}
	
	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] array = new byte[4096];
		while (true)
		{
			// Copies in chunks of up to 4096 bytes until Read returns zero at the end of the
			// source.
			int num = source.Read(array, 0, array.Length);
			if (num <= 0)
				break;
			
			destination.Write(array, 0, num);
		}
	}
}
