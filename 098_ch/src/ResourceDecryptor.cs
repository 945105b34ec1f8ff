/*
 * Turns a resource stream into a MemoryStream positioned at zero. Decrypt reads a length-prefixed
 * header and an IV, XORs the header with the IV, and parses flag bits, an algorithm code and key
 * material from it. CreateAlgorithm maps the code to a cipher, and CopyStream moves the bytes.
 * Depending on the flag bits, the rest of the input is decrypted and optionally unpacked, or
 * copied unchanged.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

internal class ResourceDecryptor
{
	public static Stream Decrypt(Stream input)
	{
		BinaryReader inputReader = new BinaryReader(input);
		// The header length is a 16-bit prefix, so the header holds 0 to 65535 bytes; a one-byte
		// IV length follows the header bytes.
		int headerLength = inputReader.ReadUInt16();
		byte[] header = new byte[headerLength];
		inputReader.Read(header, 0, headerLength);
		byte ivLength = inputReader.ReadByte();
		byte[] iv = new byte[ivLength];
		inputReader.Read(iv, 0, iv.Length);
		int index = 0;
		while (index < headerLength)
		{
			// Cycling the IV over the header unmasks it: with a 16-byte IV, header index 16 is
			// XORed with IV index 0 (16 % 16). An IV length of zero with a non-empty header makes
			// the modulo throw.
			header[index] ^= iv[index % ivLength];
			index++;
		}
		byte flags = 0;
		SymmetricAlgorithm algorithm = null;
		BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false));
		try
		{
			headerReader.ReadString();
			flags = headerReader.ReadByte();
			byte algorithmCode = headerReader.ReadByte();
			byte keyOffset = headerReader.ReadByte();
			byte keyLength = headerReader.ReadByte();
			byte[] key = new byte[keyLength];
			headerReader.Read(key, 0, keyLength);
			if (keyOffset < 64)
			{
				headerReader.Read(key, 0, keyLength);
			}
			else
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				// Key bytes are copied from the assembly public key starting 12 bytes past
				// keyOffset, so an offset of 64 reads from index 76.
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			algorithm = ResourceDecryptor.CreateAlgorithm(algorithmCode);
			algorithm.IV = iv;
			algorithm.Key = key;
		}
		finally
		{
			if (headerReader != null)
			{
				((IDisposable)headerReader).Dispose();
			}
		}
		MemoryStream result = new MemoryStream();
		if ((flags & 2) == 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(inputReader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				ResourceDecryptor.CopyStream(cryptoStream, result);
			}
			if ((flags & 1) != 0)
			{
				result.Position = 0L;
				MemoryStream decompressed = new MemoryStream();
				HiddenResourceStream.Unpack(result, decompressed);
				result = decompressed;
			}
		}
		else if (flags == 1)
		{
			HiddenResourceStream.Unpack(inputReader.BaseStream, result);
		}
		else
		{
			ResourceDecryptor.CopyStream(inputReader.BaseStream, result);
		}
		result.Position = 0L;
		return result;
	}

	public static SymmetricAlgorithm CreateAlgorithm(byte algorithmCode)
	{
		if (algorithmCode == 1)
		{
			return DES.Create();
		}
		if (algorithmCode == 2)
		{
			return Aes.Create();
		}
		if (algorithmCode == 3)
		{
			return TripleDES.Create();
		}
		if (algorithmCode == 4)
		{
			return Rijndael.Create();
		}
		if (algorithmCode == 5)
		{
			return RC2.Create();
		}
		if (algorithmCode != 6)
		{
			throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
		}
		return new CustomSymmetricAlgorithm();
	}

	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer = new byte[4096];
		for (;;)
		{
			int count = source.Read(buffer, 0, buffer.Length);
			if (count <= 0)
			{
				break;
			}
			destination.Write(buffer, 0, count);
		}
	}
}
