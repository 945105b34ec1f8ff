/*
 * Reads a 16-bit header length, that many header bytes, a one-byte key length and the key, then
 * XORs the header with the repeating key and parses it for an options byte, an algorithm code and
 * key material. The key material comes from header bytes or from the executing assembly's public
 * key. Option bits choose whether the remaining input is decrypted, passed to
 * HiddenResourceStream.Unpack, both, or copied unchanged, and the result is a MemoryStream rewound
 * to 0.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceStreamDecryptor
{
	public static Stream DecryptStream(Stream inputStream)
	{
		var reader = new BinaryReader(inputStream);
		int dataOffset = reader.ReadUInt16();
		byte[] encrypted = new byte[dataOffset];
		reader.Read(encrypted, 0, dataOffset);
		int xorKeyLength = reader.ReadByte();
		byte[] xorKey = new byte[xorKeyLength];
		reader.Read(xorKey, 0, xorKey.Length);
		for(int i = 0, i1 = dataOffset; i < i1; i++)
		{
			// The key repeats over the header: with a 3-byte key, header byte 4 is XORed with
			// xorKey[1].
			encrypted[i] = (byte)(encrypted[i] ^ xorKey[i % xorKeyLength]);
		}
		byte options = 0;
		SymmetricAlgorithm symmetric = null;
		var headerReader = new BinaryReader(new MemoryStream(encrypted, false));
		try
		{
			string asm = headerReader.ReadString();
			options = headerReader.ReadByte();
			byte cryptCode = headerReader.ReadByte();
			byte publicKeyLocation = headerReader.ReadByte();
			int publicLength = headerReader.ReadByte();
			var publicKey = new byte[publicLength];
			headerReader.Read(publicKey, 0, publicLength);
			// Values of 64 and above read key bytes from the assembly public key at
			// publicKeyLocation + 12, so 64 starts at index 76.
			if(publicKeyLocation < 64)
			{
				headerReader.Read(publicKey, 0, publicLength);
			}
			else
			{
				byte[] asmPublicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if(asmPublicKey == null) throw new InvalidOperationException();
				Buffer.BlockCopy(asmPublicKey, publicKeyLocation + 12, publicKey, 0, publicLength);
			}
			symmetric = CreateAlgorithm(cryptCode);
			// The IV setter rejects arrays that do not match the block size, so the key read from
			// the stream must have that length.
			symmetric.IV = xorKey;
			symmetric.Key = publicKey;
		}
		finally
		{
			if(headerReader != null) headerReader.Dispose();
		}
		var outputStream = new MemoryStream();
		// Bit value 2 means decrypt, and bit 1 additionally unpacks the decrypted output.
		if((options & 2) != 0)
		{
			using(var stream1 = new CryptoStream(reader.BaseStream, symmetric.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(stream1, outputStream);
			}
			if((options & 1) != 0)
			{
				outputStream.Position = 0;
				var ms = new MemoryStream();
				HiddenResourceStream.Unpack(outputStream, ms);
				outputStream = ms;
			}
		}
		else if(options == 1)
		{
			HiddenResourceStream.Unpack(reader.BaseStream, outputStream);
		}
		else
		{
			CopyStream(reader.BaseStream, outputStream);
		}
		outputStream.Position = 0;
		return outputStream;
	}

	/// <summary>
	/// Codes 1 to 6 each return a new algorithm instance, and any other code throws
	/// NotSupportedException.
	/// </summary>
	public static SymmetricAlgorithm CreateAlgorithm(byte cryptCode)
	{
		switch(cryptCode)
		{
			default:
				throw new NotSupportedException(string.Format("Not supported encryption code {0}", cryptCode));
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
				return new XorCipherAlgorithm();
		}
	}

	/// <summary>
	/// Copies in 4096-byte chunks until Read returns zero or less, without resetting either
	/// stream's position.
	/// </summary>
	public static void CopyStream(Stream fromStream, Stream toStream)
	{
		var data = new byte[4096];
		while(true)
		{
			int len = fromStream.Read(data, 0, data.Length);
			if(len <= 0) return;
			toStream.Write(data, 0, len);
		}
	}
}
